using System;
using System.Collections.Generic;
using System.Reflection;
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene, the variables and the menus are static, as in the game: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts on an empty scene with cleared variables, as a level loads, and
/// builds its objects the way a level holds them.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Clear();
        GlobalVariables.Clear();
        LocalVariables.Clear();
        PlayerMenus.menus.Clear();
        KickStarter.runtimeLanguages.translations.Clear();
        Options.SetLanguage(0);
        UnityEngine.Random.InitState(7);
    }

    protected static GameObject Obj(string name, params Type[] components) => new GameObject(name, components);

    protected static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>A component on an inactive object, to be set up before SetActive runs Awake and OnEnable.</summary>
    protected static T Inactive<T>(string name) where T : Component
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj.AddComponent<T>();
    }

    protected static Text Label(string name, GameObject parent = null)
    {
        GameObject obj = Obj(name, typeof(RectTransform), typeof(Text));
        obj.transform.parent = parent?.transform;
        return obj.GetComponent<Text>();
    }

    /// <summary>A dialogue option whose first action speaks the line.</summary>
    protected static void Line(string name, string text, int lineID = 0) =>
        Add<DialogueOption>(name).actions.Add(new ActionSpeech { messageText = text, lineID = lineID });

    protected static GameObject Clickable(string name, List<string> clicks)
    {
        GameObject obj = Obj(name, typeof(Button));
        obj.GetComponent<Button>().onClick.AddListener(() => clicks.Add(name));
        return obj;
    }

    /// <summary>Gives each action list field of the component its own action list, named after the field.</summary>
    protected static T WithActionLists<T>(T component) where T : Component
    {
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (typeof(ActionList).IsAssignableFrom(field.FieldType)) field.SetValue(component, Obj(field.Name).AddComponent(field.FieldType));
        }
        return component;
    }

    protected static Color Rgb(byte r, byte g, byte b) => new Color32(r, g, b, 255);
}
