/*
 * SQL for reading and setting the active flag on theme rows; the update marks one name active
 * without clearing the others, which only the reset does.
 */
using System.Linq;

namespace GarveLin.Data.Sql
{
    class ThemeScripts
    {
        public static readonly string sqlGetActiveTheme = @"select * from T_GHG_Theme where active =1";
        public static readonly string sqlUpdateActiveTheme = @"update T_GHG_Theme set active =1 where ThemeName = @themeName";
        public static readonly string sqlResetActiveTheme = @"update T_GHG_Theme set active =0";
    }
}
