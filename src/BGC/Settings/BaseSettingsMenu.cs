using UnityEngine;

namespace BGC.Settings
{
    /// <summary>
    /// The settings of the settings menu, kept in the player preferences (a bool as 1 or 0).
    /// </summary>
    public static class BaseSettingsMenu
    {
        public static bool GetSettingBool(string key) => PlayerPrefs.GetInt(key, 0) != 0;
    }
}
