/*
 * Holds static boolean flags with default values, one shared copy each, read and written by name
 * without creating a GameSettings instance.
 */
namespace Blek
{
    class GameSettings
    {
        public GameSettings()
        {
        }

        public static bool sound = true;
        public static bool isTrial = true;
        public static bool allowCheckingTryBuy = false;

        public static bool SmallScreenMode = false;

        public static bool MainSettingsUpdated = false;
        public static bool PauseSettingsUpdated = false;
    }
}
