using GarveLin.Data.DataAccess;
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    /// <summary>
    /// Thin wrapper over IVersionAccess; each method forwards to it unchanged.
    /// </summary>
    public class VersionService : IVersionService
    {
        IVersionAccess versionAccess;

        public VersionService()
        {
            // The concrete VersionAccess is fixed here, as in SupplierService.
            versionAccess = new VersionAccess();
        }

        /// <summary>
        /// Method to get the max version ID.
        /// </summary>
        /// <returns></returns>
        public int GetMaxVersionID()
        {
            return versionAccess.GetMaxVersionID();
        }

        /// <summary>
        /// Method to get the version details.
        /// </summary>
        /// <returns></returns>
        public DataTable GetVersionDetail()
        {
            return versionAccess.GetVersionDetail();
        }


        /// <summary>
        /// Returns the code string exactly as the access layer supplies it.
        /// </summary>
        public string GetApplicationCode()
        {
            return versionAccess.GetApplicationCode();
        }


        /// <summary>
        /// Method to insert the version details.
        /// </summary>
        /// <param name="model"></param>
        public void InsertVersion(VersionModel model)
        {
            versionAccess.InsertVersion(model);
        }
        /// <summary>
        /// Method to delete the version details.
        /// </summary>
        public void DeleteVersion()
        {
            // Takes no arguments; which version rows are removed is decided in the access layer.
            versionAccess.DeleteVersion();
        }
    }
}
