using GarveLin.Data.Properties;

namespace GarveLin.Data.CustomClass
{
    /// <summary>
    /// Points the main or the other database connection at a chosen file and keeps the choice in
    /// the user settings.
    /// </summary>
    public class ConnectionSetter
    {
        /// <summary>
        /// Sets the path of the main database, read by ConnectionAccess.
        /// </summary>
        public void SetConnection(string path)
        {
            Settings.Default.RSPOV3Connection = path;
            Settings.Default.Save();
        }

        /// <summary>
        /// Sets the path of the other database, read by OtherConnectionAccess.
        /// </summary>
        public void SetOtherConnection(string path)
        {
            Settings.Default.OtherConnection = path;
            Settings.Default.Save();
        }
    }
}
