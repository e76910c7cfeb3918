/*
 * Wraps UserAccess for user lookup, login and the auto-sync flag. It also reads and writes
 * appSettings directly in the config file of a fixed executable name in the startup folder. Each
 * UserService builds its own UserAccess in its constructor.
 */
using System;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
namespace GarveLin.Data.DataService
{
    public class UserService
    {
        UserAccess userAccess;

        public UserService() {
            userAccess = new UserAccess();
        }

        public User byId(int id) {
            return userAccess.byId(id);
        }

        public bool login(string userName, string password)
        {
            return userAccess.login(userName,password);
        }

        public User loggedInUser(string userName, string password) {
            return userAccess.loggedInUser(userName,password);
        }

        public int getAutoSyncStatus()
        {
            return userAccess.getAutoSyncStatus();
        }

        public void saveConfigKeyVal(string key, string value)
        {
            // OpenExeConfiguration adds ".config" to this path, so this edits WELVIRIO.exe.config in
            // the startup folder, whichever executable is running.
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(Path.Combine(Application.StartupPath, "WELVIRIO.exe"));
            // An existing key is updated in place and a missing key is added; nothing reaches disk
            // until Save runs.
            KeyValueConfigurationElement element = configuration.AppSettings.Settings[key];
            if (element != null)
            {
                element.Value = value;
            }
            else {
                configuration.AppSettings.Settings.Add(key, value);
            }
            configuration.Save();
        }

        public String getConfigKeyVal(string key) {
            //configuration appsettings element
            try
            {

                // The file is reopened on every call, so a read sees values that saveConfigKeyVal
                // has already saved.
                KeyValueConfigurationElement element = ConfigurationManager.OpenExeConfiguration(Path.Combine(Application.StartupPath, "WELVIRIO.exe")).AppSettings.Settings[key];
                if (element != null)
                {
                    return element.Value.ToString();
                }
                else
                {
                    // A missing key returns the current year as four digits instead of null.
                    return DateTime.Now.ToString("yyyy");
                }
            }
            catch (Exception)
            {
                // Any failure falls back to the current year as well, including a missing file or
                // a null value that makes ToString throw. This method therefore never returns
                // null.
                return DateTime.Now.ToString("yyyy");
            }
        }

        public void updateAutoSync(int autoSync)
        {
            userAccess.updateAutoSync(autoSync);
        }
    }
}
