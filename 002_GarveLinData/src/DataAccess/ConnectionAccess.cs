/*
 * Supplies the OLE DB connection string that data-access classes inherit. The string is rebuilt on
 * every read, so a changed setting takes effect on the next connection. A non-empty configured
 * path becomes the data source. Otherwise a database file in the application's startup folder is
 * used. OLE DB Services=-1 leaves all provider services enabled, including pooling.
 */
using System.Windows.Forms;
using GarveLin.Data.Properties;


namespace GarveLin.Data.DataAccess
{
    public class ConnectionAccess
    {
        protected string ConnectionString
        {
            get
            {
                if (Settings.Default.RSPOV3Connection != "")
                {
                    return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source="
                         + Settings.Default.RSPOV3Connection
                         + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;OLE DB Services=-1;Persist Security Info=True";
                }
                else
                {
                    return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source="
                        + Application.StartupPath
                         + "\\ZENBERELVersion4.accdb"
                         + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;OLE DB Services=-1;Persist Security Info=True";
                }
            }
        }

    }
}
