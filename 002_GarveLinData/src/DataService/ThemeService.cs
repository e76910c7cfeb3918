using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    /// <summary>
    /// Thin wrapper over ThemeAccess with no validation of theme names.
    /// </summary>
    public class ThemeService
    {

        ThemeAccess themeAccess;

        public ThemeService()
        {
            themeAccess = new ThemeAccess();
        }

        //client can use this service to get active theme
        public string ActiveTheme()
        {
            // Returns the stored theme name exactly as ThemeAccess gives it.
            return themeAccess.ActiveTheme();
        }

        //user service to change the theme
        public void changeTheme(string themeName)
        {
            // The name is passed on unchecked; an unknown name is left to ThemeAccess to handle.
            themeAccess.changeActiveTheme(themeName);
        }
    }
}
