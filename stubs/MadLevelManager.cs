// Small replacement for the level profile package (namespace MadLevelManager): the name of the loaded
// level, and each level's completed flag, kept in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        /// <summary>The level that is loaded; the host (here the example) sets it.</summary>
        public static string currentLevelName;
    }

    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed)
        {
            PlayerPrefs.SetInt(levelName + "__completed", completed ? 1 : 0);
        }

        public static bool IsCompleted(string levelName)
        {
            return PlayerPrefs.GetInt(levelName + "__completed") == 1;
        }
    }
}
