using System;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level's scene as the Unity scene holds it, with the values its Inspector sets, and runs
/// its frames. The example and the tests both start the level here.
/// </summary>
public static class Scene
{
    public const float FrameSeconds = 1f / 30f;

    public static LevelManager Build()
    {
        Host.NewScene();
        MadLevel.currentLevelName = "Hunting";
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<AudioSource>();
        player.AddComponent<PlayerController>();
        var level = player.AddComponent<LevelManager>();
        level.OurPlayer = player;
        level.Cam1 = Make<Camera>("Cam1");
        level.Cam2 = Make<Camera>("Cam2");
        level.Cam2.transform.position = new Vector3(0f, 5f, -10f);
        level.Screentext = Make<Text>("Screentext");
        level.CongLevelscore = Make<Text>("CongLevelscore");
        level.LevelscorePause = Make<Text>("LevelscorePause");
        level.pauseTotalscoretext = Make<Text>("pauseTotalscoretext");
        level.faillevelscoretext = Make<Text>("faillevelscoretext");
        level.CongTotalscore = Make<Text>("CongTotalscore");
        level.Failtotalscore = Make<Text>("Failtotalscore");
        level.fuel = Make<Scrollbar>("fuel");
        level.bar = Make<Scrollbar>("bar");
        level.Canvases = Many<Canvas>("Canvas", 9);
        level.targettext = Many<Text>("targettext", 16);
        level.Images = Objects("Image", 10);
        level.StartImages = Objects("StartImage", 10);
        level.gameplayobj = Objects("gameplayobj", 50);
        level.WildAnimal = Objects("WildAnimal", 39);
        level.eatbar = new GameObject("eatbar");
        level.questSystem = new GameObject("questSystem");
        level.cfpp = new GameObject("cfpp");
        level.soundwin = new AudioClip { name = "win" };
        level.soundfail = new AudioClip { name = "fail" };
        level.CollectingBonusSound = new AudioClip { name = "bonus" };
        level.PlayerHealth = 100;
        return level;
    }

    /// <summary>Runs frames of FrameSeconds for about that many real seconds.</summary>
    public static void Run(float seconds)
    {
        for (var i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--)
            Host.RunFrame(FrameSeconds);
    }

    /// <summary>The player enters a place on that trigger layer, and the engine tells the player's scripts.</summary>
    public static void Enter(LevelManager level, int layer)
    {
        var place = new GameObject("place") { layer = layer };
        level.gameObject.SendMessage("OnTriggerEnter", place.AddComponent<Collider>());
    }

    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static T[] Many<T>(string name, int count) where T : Component, new() =>
        Enumerable.Range(0, count).Select(i => Make<T>(name + i)).ToArray();

    static GameObject[] Objects(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();
}
