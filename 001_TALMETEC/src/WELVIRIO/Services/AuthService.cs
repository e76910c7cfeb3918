/*
 * Returns the logged-in user's id from application properties, or 0 when it is unset; a
 * non-integer value makes int.Parse throw.
 */
using System.Windows;
using System.Windows.Controls;

namespace WELVIRIO.Services
{
    public static class AuthService
    {
        public static int userId()
        {
            if (Application.Current.Properties["userId"] == null)
            {
                return 0;
            }
            return int.Parse(Application.Current.Properties["userId"].ToString());
        }
    }
}
