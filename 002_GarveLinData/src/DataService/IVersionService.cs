/*
 * Declares version data access: reads for ID, details and application code, an insert from a
 * VersionModel, and a parameterless delete.
 */
using GarveLin.Data.DataModel;
using System.Data;

namespace GarveLin.Data.DataService
{
    public interface IVersionService
    {
        int GetMaxVersionID();

        DataTable GetVersionDetail();

        string GetApplicationCode();

        void InsertVersion(VersionModel model);

        void DeleteVersion();
    }
}
