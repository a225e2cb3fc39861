using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The level's jobs, each run through LevelManager in the example's scene.</summary>
public class LevelTests
{
    /// <summary>Launches the level in a new scene and runs its first frame, which runs Start.</summary>
    static LevelManager Launch()
    {
        var level = Scene.Build();
        Host.RunFrame(Scene.FrameSeconds);
        return level;
    }

    /// <summary>Launches at a saved mission with a saved total, or at a first launch when mission is null.</summary>
    static LevelManager LaunchAt(string mission, int total = 0)
    {
        // PlayerPrefs lives in a file on disk, so without this a mission or total saved by an
        // earlier test would carry into this launch.
        PlayerPrefs.DeleteAll();
        if (mission != null)
            PlayerPrefs.SetString("Missionrs", mission);
        PlayerPrefs.SetInt("TotalScore", total);
        return Launch();
    }

    /// <summary>A script clears the flag; the next frame counts it and the one after shows the count.</summary>
    static void Catch(LevelManager level, string animal)
    {
        typeof(LevelManager).GetField(animal).SetValue(level, false);
        // In Scene.Run, 2 * FrameSeconds divided by FrameSeconds rounds to exactly two frames.
        Scene.Run(2 * Scene.FrameSeconds);
    }

    static void Enter(LevelManager level, int layer)
    {
        Scene.Enter(level, layer);
        Scene.Run(2 * Scene.FrameSeconds);
    }

    /// <summary>
    /// Gives the indices of the active objects; for example, objects active at 0 and 44 give {0,
    /// 44}, matching the expected lists below.
    /// </summary>
    static int[] Active(GameObject[] objects) =>
        Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();

    static int[] Shown(Canvas[] canvases) =>
        Enumerable.Range(0, canvases.Length).Where(i => canvases[i].enabled).ToArray();

    [Fact]
    public void FirstLaunchStartsM1AndASavedMissionResumesWithItsTotal()
    {
        var level = LaunchAt(null);
        Assert.Equal("M1", PlayerPrefs.GetString("Missionrs"));
        Assert.Equal(new[] { 12, 13, 14, 18, 19, 20 }, Active(level.gameplayobj));
        Assert.Equal(new[] { 0 }, Active(level.Images));
        Assert.Equal(new[] { 0 }, Active(level.StartImages));
        Assert.Equal(new[] { 3, 4 }, Shown(level.Canvases));

        // There is no DeleteAll here: Launch makes a new scene but keeps PlayerPrefs, so this
        // second launch is expected to resume at M7 with a total of 500.
        PlayerPrefs.SetString("Missionrs", "M7");
        PlayerPrefs.SetInt("TotalScore", 500);
        level = Launch();
        Assert.Equal("M7", level.curMissions);
        Assert.Equal(new[] { 3, 4, 5, 21, 22, 23, 24, 25, 26 }, Active(level.gameplayobj));
        Assert.Equal(new[] { 6 }, Active(level.Images));
        Assert.All(level.WildAnimal, animal => Assert.True(animal.activeSelf));
        Assert.Equal((0, 0, 0), (level.targets, level.targets1, level.targets2));
        Assert.Equal(1f, level.fuel.size, 2);
        Assert.Equal("500", level.Screentext.text);
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void M1IsWonByItsCatchesAndM2IsSetUpInTheSameSession()
    {
        var level = LaunchAt(null);
        // At 30 frames a second, 140 seconds is 4200 frames before the first catch.
        Scene.Run(140f);
        Catch(level, "fox");
        Assert.Equal("1", level.targettext[0].text);
        Assert.Equal("M1", level.curMissions);

        // The second catch is expected to complete M1 and to save and set up M2 at once, without a
        // new launch.
        Catch(level, "deer");
        Assert.Equal("M2", PlayerPrefs.GetString("Missionrs"));
        Assert.Equal("M2", level.curMissions);
        Assert.Equal("win", level.audio.clip.name);
        Assert.Equal(new[] { 6, 7, 8, 27, 28, 29 }, Active(level.gameplayobj));
        Assert.Equal(new[] { 1 }, Active(level.Images));
        Assert.Equal((0, 0), (level.targets, level.targets1));
        Assert.Equal(1f, level.fuel.size, 2);
    }

    [Fact]
    public void M3RhinoPlaceSwapsObjectsAndTheOfficeWins()
    {
        var level = LaunchAt("M3");
        Assert.Equal(new[] { 0, 44 }, Active(level.gameplayobj));

        Enter(level, 25);
        Assert.Equal(new[] { 1, 2, 46 }, Active(level.gameplayobj));
        Assert.True(level.Canvases[6].enabled);
        // 5.1 seconds rounds to 153 frames, after which canvas 6 is expected to be hidden again.
        Scene.Run(5.1f);
        Assert.False(level.Canvases[6].enabled);

        Enter(level, 26);
        Assert.Equal("M4", PlayerPrefs.GetString("Missionrs"));
    }

    [Fact]
    public void M4AndM5TripsWinAndM6IsSetUp()
    {
        var level = LaunchAt("M4");
        Enter(level, 24);
        Assert.Equal(new[] { 2, 43, 46, 47, 48, 49 }, Active(level.gameplayobj));
        Assert.True(level.Canvases[6].enabled);
        // Entering layer 24 and then layer 26 is one trip; after this first trip the count text is
        // expected to read 1.
        Enter(level, 26);
        Assert.True(level.Canvases[8].enabled);
        Assert.Equal("1", level.targettext[4].text);
        // The second trip is expected to finish M4.
        Enter(level, 24);
        Enter(level, 26);
        Assert.Equal("M5", level.curMissions);

        // Four more trips are expected to finish M5 and set up M6, whose active objects are 9
        // through 17.
        for (var trip = 0; trip < 4; trip++)
        {
            Enter(level, 24);
            Enter(level, 26);
        }
        Assert.Equal("M6", PlayerPrefs.GetString("Missionrs"));
        Assert.Equal("M6", level.curMissions);
        Assert.Equal(Enumerable.Range(9, 9), Active(level.gameplayobj));
        Assert.Equal("0", level.targettext[6].text);
    }

    [Fact]
    public void FromM9TheMissionsRunOnToFreePlayInM11()
    {
        var level = LaunchAt("M9");
        Assert.Equal(new[] { 2, 46 }, Active(level.gameplayobj));

        Enter(level, 25);
        Assert.Equal("M10", level.curMissions);
        Assert.Empty(Active(level.gameplayobj));
        Catch(level, "bear");
        Assert.Equal("1", level.targettext[15].text);
        // Three bear catches are expected to finish M10 and save M11.
        Catch(level, "bear");
        Catch(level, "bear");
        Assert.Equal("M11", PlayerPrefs.GetString("Missionrs"));
        Assert.True(level.Canvases[7].enabled);

        Scene.Run(3.1f);
        Assert.False(level.Canvases[7].enabled);
        // In M11, a further catch is expected to change neither the mission nor the save.
        Catch(level, "bear");
        Assert.Equal("M11", level.curMissions);
        Assert.Equal("M11", PlayerPrefs.GetString("Missionrs"));
    }

    [Fact]
    public void HealthWarnsAndDeathFailsTheLevel()
    {
        var level = LaunchAt("M1");
        // Scene.Build starts health at 100, so 82 damage leaves 18 and the bar is expected at
        // 0.18, with warning canvas 5 shown.
        level.Updatehealth(82);
        Host.RunFrame(Scene.FrameSeconds);
        Assert.Equal(0.18f, level.bar.size, 3);
        Assert.True(level.Canvases[5].enabled);

        // Healing 10 brings health to 28, and the warning is expected to be gone.
        level.Updatehealthrs(10);
        Host.RunFrame(Scene.FrameSeconds);
        Assert.False(level.Canvases[5].enabled);

        // 28 damage takes health to 0; the level is expected to send Die, which makes
        // PlayerController disable itself.
        level.Updatehealth(28);
        Scene.Run(2 * Scene.FrameSeconds);
        Assert.False(level.GetComponent<PlayerController>().enabled);
        Assert.Equal(0, level.levelDecsion);
        Assert.Equal("fail", level.audio.clip.name);
        Scene.Run(3.1f);
        Assert.True(level.Canvases[0].enabled);
    }

    [Fact]
    public void RunningOutOfTimeShowsTheFailScreen()
    {
        var level = LaunchAt("M1");
        // Taking 137 seconds off is expected to leave about 13 of 150, so fuel is near 13/150 and
        // the warning is shown.
        level.Updatehealths(-137f);
        Host.RunFrame(Scene.FrameSeconds);
        Assert.Equal(13f / 150f, level.fuel.size, 2);
        Assert.True(level.Canvases[5].enabled);

        Scene.Run(13.1f);
        Assert.Equal(0, level.levelDecsion);
        Assert.True(level.Cam2.enabled);
        Assert.False(level.Cam1.enabled);
        Assert.Equal("fail", level.audio.clip.name);
        // The fail screen is expected to appear between 2.8 and 3.1 seconds after time runs out,
        // with timeScale then at 0.
        Scene.Run(2.8f);
        Assert.False(level.Canvases[0].enabled);
        Scene.Run(0.3f);
        Assert.True(level.Canvases[0].enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void AWinShowsTheWinScreenAndMarksTheLevelCompleted()
    {
        var level = LaunchAt("M1");
        // Setting levelDecsion to 1 wins the level; the win canvas is expected about a second
        // later.
        level.levelDecsion = 1;
        Host.RunFrame(Scene.FrameSeconds);
        Assert.True(level.Cam2.enabled);
        Assert.False(level.Canvases[1].enabled);
        Scene.Run(1.1f);
        Assert.True(level.Canvases[1].enabled);
        Assert.Equal(0f, Time.timeScale);
        // The completed flag is kept in PlayerPrefs under the level name that Scene.Build sets.
        Assert.True(MadLevelProfile.IsCompleted(MadLevel.currentLevelName));
    }

    [Fact]
    public void ScoreIsShownAndTheTotalIsSavedAcrossLaunches()
    {
        var level = LaunchAt("M1", 100);
        // Two scores of 15 make a level score of 30; added to the saved 100, they give a total of
        // 130 in all four total texts.
        level.UpdateScr(15);
        level.UpdateScr(15);
        Host.RunFrame(Scene.FrameSeconds);
        Assert.Equal(new[] { "30", "30", "30" }, new[] { level.LevelscorePause.text, level.CongLevelscore.text, level.faillevelscoretext.text });
        Assert.Equal(new[] { "130", "130", "130", "130" },
            new[] { level.Screentext.text, level.pauseTotalscoretext.text, level.CongTotalscore.text, level.Failtotalscore.text });

        Catch(level, "fox");
        Catch(level, "deer");
        // Winning M1 is expected to save the total, still 130, which the relaunch then shows.
        Assert.Equal(130, PlayerPrefs.GetInt("TotalScore"));
        level = Launch();
        Assert.Equal("130", level.Screentext.text);
        Assert.Equal(130, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void ABonusPlaysItsSound()
    {
        var level = LaunchAt("M1");
        level.BonusCollected();
        // This is checked with no frame run, so the clip is expected to be set and playing within
        // the BonusCollected call itself.
        Assert.Equal("bonus", level.audio.clip.name);
        Assert.True(level.audio.isPlaying);
    }
}
