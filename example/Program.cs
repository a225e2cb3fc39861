/*
 * Drives the level from a console: Main builds the scene, runs one frame so the scripts' Start
 * runs, and prints the state. It then reads standard input a line at a time until input ends. A
 * line that Act rejects prints Usage and runs no frame, so the level stays as it was. A line that
 * Act accepts is followed by one more frame and a fresh State line.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using static System.FormattableString;

/// <summary>
/// The start: does the host's part for the level. It builds the scene, runs its first frame, then takes
/// one action a line from standard input, runs a frame and prints the level's state.
/// </summary>
static class Program
{
    const string Usage = "usage: catch ANIMAL | enter 24|25|26 | damage N | heal N | time SECONDS | score N | bonus | win | wait SECONDS";
    /// <summary>
    /// These are the only names that catch accepts. Act uses each one as the name of a LevelManager
    /// field and sets that field to false by reflection, so any other word prints Usage instead.
    /// </summary>
    static readonly string[] Animals = { "fox", "deer", "bear", "rabbit", "horse", "sheep", "bison", "leapord", "wolf" };

    static void Main()
    {
        var level = Scene.Build();
        Host.RunFrame(Scene.FrameSeconds);
        Console.WriteLine(State(level));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets several spaces separate words; a blank line yields no words,
            // fails the length checks in Act and prints Usage.
            if (!Act(level, line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            {
                Console.WriteLine(Usage);
                continue;
            }
            Host.RunFrame(Scene.FrameSeconds);
            Console.WriteLine(State(level));
        }
    }

    /// <summary>Does what the line asks, as the game's other scripts or the player would; false if it is no action.</summary>
    static bool Act(LevelManager level, string[] words)
    {
        var command = words.FirstOrDefault();
        // The checks run in order: one-word commands first, then any other length than two is
        // rejected, then words[1] must parse as a float. time and wait take fractions, while
        // damage, heal and score need a whole number, so "damage 2.5" fails the (int) comparison
        // and returns false.
        if (words.Length == 1 && command == "bonus")
            level.BonusCollected();
        else if (words.Length == 1 && command == "win")
            level.levelDecsion = 1;
        else if (words.Length != 2)
            return false;
        else if (command == "catch" && Animals.Contains(words[1]))
            typeof(LevelManager).GetField(words[1]).SetValue(level, false);
        else if (command == "enter" && words[1] is "24" or "25" or "26")
            Scene.Enter(level, int.Parse(words[1]));
        else if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            return false;
        else if (command == "time")
            level.Updatehealths(number);
        else if (command == "wait")
            Scene.Run(number);
        else if (number != (int)number)
            return false;
        else if (command == "damage")
            level.Updatehealth((int)number);
        else if (command == "heal")
            level.Updatehealthrs((int)number);
        else if (command == "score")
            level.UpdateScr((int)number);
        else
            return false;
        return true;
    }

    static string State(LevelManager level)
    {
        // timeRemaining is read by reflection as a non-public instance field and unboxed as float.
        var timeLeft = (float)typeof(LevelManager).GetField("timeRemaining", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(level);
        // Invariant formats with the invariant culture, so decimals print with a dot whatever the
        // machine's locale; 0.## drops trailing zeros, so 0.50 prints as 0.5.
        return Invariant($"{level.curMissions} targets {level.targets}/{level.targets1}/{level.targets2}")
            + Invariant($" | health {level.PlayerHealth} bar {level.bar.size:0.##} | time {timeLeft:0.0} fuel {level.fuel.size:0.##}")
            + $" | total {level.Screentext.text}/{level.pauseTotalscoretext.text}/{level.CongTotalscore.text}/{level.Failtotalscore.text}"
            + $" level {level.LevelscorePause.text}/{level.CongLevelscore.text}/{level.faillevelscoretext.text}"
            + $" | canvases {Indices(level.Canvases.Select(c => c.enabled))} | images {Indices(level.Images.Select(o => o.activeSelf))}"
            + $" | startimages {Indices(level.StartImages.Select(o => o.activeSelf))} | objects {Indices(level.gameplayobj.Select(o => o.activeSelf))}"
            + $" | controller {(level.GetComponent<PlayerController>().enabled ? "on" : "off")} | clip {level.audio.clip?.name ?? "-"}"
            + $" | saved {PlayerPrefs.GetString("Missionrs")} {PlayerPrefs.GetInt("TotalScore")}";
    }

    /// <summary>
    /// Lists the positions of the true values, so false,true,true gives [1,2] and all false gives
    /// [].
    /// </summary>
    static string Indices(System.Collections.Generic.IEnumerable<bool> on) =>
        "[" + string.Join(",", on.Select((value, i) => value ? i.ToString() : null).Where(i => i != null)) + "]";
}
