/*
 * Builds an OLE DB connection string for the Access database engine, with its data source path
 * taken from the OtherConnection setting.
 */
namespace GarveLin.Data.DataAccess
{
    public class OtherConnectionAccess
    {
        protected string ConnectionString
        {

            get
            {
                return @"Provider=Microsoft.ACE.OLEDB.12.0;" + @"Data Source=" +
                Properties.Settings.Default.OtherConnection +
                ";Jet OLEDB:Database Password=<database-password>;OLE DB Services=-1;Persist Security Info=True";
            }
        }
    }


}
