/*
 * Builds the game's scene graph in code. Each root is created inactive and given its components,
 * and its private serialized fields are filled through Set, which finds them by reflection. Only
 * when every root is listed are they activated, in list order, so the references each component
 * reads on waking are already set. MakePrefab takes the game prefab out of the scene, and it is
 * handed to GameController as its template.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.InternetReachabilityVerifier;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the game's scene holds, as Unity would load it: every object is built inactive,
/// its serialized fields are set, then the roots are activated (Awake runs then).
/// </summary>
public static class Scene
{
    /// <summary>The address the verifier checks: the config stand-in.</summary>
    public const string CheckUrl = "http://127.0.0.1:8765/";

    public static void Build(string resourcesFolder, string prefsFile, string checkUrl = CheckUrl)
    {
        // This clears any scene from an earlier Build and resets time, keys, the log and a
        // 1080x1920 screen, so Build can be called again for a fresh start.
        Host.Reset();
        // Both paths are set before the roots are activated below, so they are in place for the
        // first Awake and Start.
        Resources.Folder = resourcesFolder;
        PlayerPrefs.FilePath = prefsFile;
        List<GameObject> roots = new List<GameObject>();

        GameObject lobby = Ui("Lobby", null);
        roots.Add(lobby);
        GameController controller = lobby.AddComponent<GameController>();
        GameObject background = Ui("background", lobby);
        Ui("front", background).AddComponent<Image>();
        GameObject coins = Ui("CoinsView", lobby);
        CoinsView coinsView = coins.AddComponent<CoinsView>();
        Set(coinsView, "tf_coins", Ui("coins", coins).AddComponent<Text>());
        Set(coinsView, "btn_buy", Ui("buy", coins).AddComponent<Button>());
        GameObject scroll = Ui("ScrollView", lobby);
        scroll.AddComponent<ScrollRect>();
        controller.scrollPanel = Ui("panel", scroll).GetComponent<RectTransform>();
        controller.PrefabGame = GamePrefab();
        Set(controller, "backs", new List<Sprite> { new Sprite { name = "back_landscape" }, new Sprite { name = "back_portrait" } });
        Set(controller, "lockedMaterial", new Material { name = "locked" });

        GameObject core = Inactive("GameCore");
        roots.Add(core);
        Set(core.AddComponent<GameCore>(), "gameController", controller);

        GameObject loader = Ui("LoaderView", null);
        roots.Add(loader);
        LoaderView loaderView = loader.AddComponent<LoaderView>();
        Set(loaderView, "tf_loader", Ui("label", loader).AddComponent<Text>());
        Set(loaderView, "img_progress", Ui("progress", loader).AddComponent<Image>());

        GameObject error = Ui("ServerError", null);
        roots.Add(error);
        ServerError serverError = error.AddComponent<ServerError>();
        serverError.gamesL = Ui("landscape", error);
        serverError.gamesP = Ui("portrait", error);

        GameObject verifier = Inactive("InternetReachabilityVerifier");
        roots.Add(verifier);
        // The URL is set before activation, so the verifier's first request, sent when it starts,
        // goes to checkUrl.
        verifier.AddComponent<InternetReachabilityVerifier>().customMethodURL = checkUrl;
        verifier.AddComponent<InternetChecker>();
        verifier.AddComponent<SkeletonIRVExample>();

        GameObject cube = Inactive("UniWebViewCube");
        roots.Add(cube);
        cube.AddComponent<UniWebViewCube>().webViewDemo = cube.AddComponent<UniWebDemo>();
        roots.Add(Inactive("Target"));

        GameObject deleteSave = Inactive("DeleteSave");
        roots.Add(deleteSave);
        deleteSave.AddComponent<DeleteSave>();

        // Order matters: Lobby wakes first, then GameCore, LoaderView, ServerError, the verifier,
        // the cube, Target and DeleteSave.
        foreach (GameObject root in roots) root.SetActive(true);
    }

    /// <summary>The game prefab: GameView with its Button, icon, cost and lock badge.</summary>
    private static GameObject GamePrefab()
    {
        // Unlike Ui, this root stays active; MakePrefab keeps it from running, and clones take its
        // active state.
        GameObject game = new GameObject("Game", typeof(RectTransform));
        GameView view = game.AddComponent<GameView>();
        Set(view, "_buttonGame", game.AddComponent<Button>());
        Set(view, "_icoGame", Ui("icon", game).AddComponent<Image>());
        Set(view, "_costField", Ui("cost", game).AddComponent<Text>());
        Set(view, "_lockerInfo", Ui("lock", game));
        // MakePrefab is called last because it takes out of the scene only the children attached
        // at that moment.
        Host.MakePrefab(game);
        return game;
    }

    private static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    private static GameObject Ui(string name, GameObject parent)
    {
        GameObject go = Inactive(name);
        go.AddComponent<RectTransform>();
        if (parent != null)
        {
            // A child is activated at once but stays inactive in the hierarchy until its root is
            // activated; a root stays inactive for Build to activate.
            go.transform.parent = parent.transform;
            go.SetActive(true);
        }
        return go;
    }

    /// <summary>Sets a serialized field, as the scene file would.</summary>
    public static void Set(object target, string field, object value)
    {
        FieldInfo info = null;
        // The loop walks up the base types because GetField with NonPublic does not return private
        // fields declared in a base class.
        for (Type t = target.GetType(); info == null && t != null; t = t.BaseType)
        {
            info = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        // A name that no class in the chain declares leaves info null, so this throws
        // NullReferenceException.
        info.SetValue(target, value);
    }
}
