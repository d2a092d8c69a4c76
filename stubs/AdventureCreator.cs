// Stand-in for Adventure Creator, the adventure framework the scripts run on: variables kept by
// id, action lists that print their name and count their runs instead of playing actions, the
// menus and translations the host gives it, and the hotspot, dialogue and player components.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
    internal class VariableStore
    {
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();

        public T Get<T>(int id) => values.TryGetValue(id, out object value) ? (T)value : default;
        public void Set(int id, object value) => values[id] = value;
        public void Clear() => values.Clear();
    }

    public static class GlobalVariables
    {
        private static readonly VariableStore store = new VariableStore();

        public static void Clear() => store.Clear();
        public static bool GetBooleanValue(int id, bool synchronise = true) => store.Get<bool>(id);
        public static void SetBooleanValue(int id, bool value) => store.Set(id, value);
        public static int GetIntegerValue(int id) => store.Get<int>(id);
        public static void SetIntegerValue(int id, int value) => store.Set(id, value);
    }

    public static class LocalVariables
    {
        private static readonly VariableStore store = new VariableStore();

        public static void Clear() => store.Clear();
        public static bool GetBooleanValue(int id) => store.Get<bool>(id);
        public static void SetBooleanValue(int id, bool value) => store.Set(id, value);
        public static int GetIntegerValue(int id) => store.Get<int>(id);
        public static void SetIntegerValue(int id, int value) => store.Set(id, value);
        public static float GetFloatValue(int id) => store.Get<float>(id);
        public static void SetFloatValue(int id, float value) => store.Set(id, value);
        public static string GetStringValue(int id) => store.Get<string>(id);
        public static void SetStringValue(int id, string value) => store.Set(id, value);
    }

    public class ActionList : MonoBehaviour
    {
        public int timesRun { get; private set; }

        /// <summary>
        /// Only logs the list's name and counts the run in this stub; in Adventure Creator,
        /// Interact runs the list's actions.
        /// </summary>
        public void Interact()
        {
            Debug.Log("Action list runs: " + name);
            timesRun++;
        }

        /// <summary>
        /// True from the first run on in this stub, even when nothing is running now; Adventure
        /// Creator reports whether the list is running at the moment.
        /// </summary>
        public bool AreActionsRunning() => timesRun > 0;
    }

    public class Cutscene : ActionList { }

    public class Interaction : ActionList { }

    public class DialogueOption : ActionList
    {
        public List<Action> actions = new List<Action>();

        public List<Action> GetActions() => actions;
    }

    public class ActionListAsset : ScriptableObject
    {
        public int timesRun { get; private set; }

        public void Interact()
        {
            Debug.Log("Action list asset runs: " + name);
            timesRun++;
        }
    }

    public static class AdvGame
    {
        public static void RunActionListAsset(ActionListAsset actionListAsset) => actionListAsset.Interact();
    }

    [Serializable]
    public class Action { }

    [Serializable]
    public class ActionSpeech : Action
    {
        public string messageText;
        public int lineID;

        public string GetTranslatableString(int index) => messageText;
    }

    public enum MovementMethod { PointAndClick, Direct }

    public class SettingsManager
    {
        public MovementMethod movementMethod;
    }

    public class RuntimeLanguages
    {
        public readonly Dictionary<(int lineID, int language), string> translations = new Dictionary<(int, int), string>();

        public string GetTranslation(string originalText, int lineID, int language) =>
            translations.TryGetValue((lineID, language), out string translation) ? translation : originalText;
    }

    public static class KickStarter
    {
        public static Player player;
        public static SettingsManager settingsManager = new SettingsManager();
        public static RuntimeLanguages runtimeLanguages = new RuntimeLanguages();
    }

    public static class Options
    {
        private static int language;

        public static int GetLanguage() => language;
        public static void SetLanguage(int index) => language = index;
    }

    public class MenuElement
    {
        public string title;
        public bool isVisible = true;
    }

    public class Menu
    {
        public string title;
        public List<MenuElement> elements = new List<MenuElement>();

        public MenuElement GetElementWithName(string elementName) => elements.Find(e => e.title == elementName);
    }

    public static class PlayerMenus
    {
        public static readonly List<Menu> menus = new List<Menu>();

        public static Menu GetMenuWithName(string menuName) => menus.Find(m => m.title == menuName);
    }

    public class Player : MonoBehaviour
    {
        public float walkSpeedScale = 1f;
        public float runSpeedScale = 1f;
    }

    public class Sound : MonoBehaviour
    {
        private bool playing;

        public void Play()
        {
            // Only logs and sets a flag that never clears, so IsPlaying stays true after the first
            // Play; Adventure Creator's Sound plays its audio, and IsPlaying turns false when it
            // stops.
            Debug.Log("Sound plays: " + name);
            playing = true;
        }

        public bool IsPlaying() => playing;
    }

    [Serializable]
    public class HotspotButton
    {
        public Interaction interaction;
    }

    public class Hotspot : MonoBehaviour
    {
        public List<HotspotButton> useButtons = new List<HotspotButton>();
        private bool on = true;

        public void TurnOn() => on = true;
        public void TurnOff() => on = false;
        public bool IsOn() => on;
    }
}
