/*
 * Declares version-record access: an int ID query, a DataTable detail read, an application-code
 * string, an insert taking a VersionModel, and a parameterless delete.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataAccess
{
    public interface IVersionAccess
    {
        int GetMaxVersionID();
        DataTable GetVersionDetail();
        string GetApplicationCode();
        void InsertVersion(VersionModel model);
        void DeleteVersion();
    }
}
