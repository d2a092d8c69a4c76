using System;
using AC;
using UnityEngine;
using Xunit;

// The scene, the variables and the menus are static, as in the game: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts on an empty scene with cleared variables, as a level loads.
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
}
