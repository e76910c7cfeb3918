/*
 * Forwards crop-sequestration profile reads and writes to an IDefaultValueCropSequestrationAccess
 * created in the constructor, passing every argument through and returning every result unchanged.
 * Reads come back as DataTables, apart from GetCropDetailByProfileForUserAsList, which returns a
 * list of CropProfileVM, and the two GetMax methods, which return an int. Several reads come in
 * Developer, Admin and User variants, and the delete-all and default-value update methods take a
 * userRole string that is handed on as given. With no validation or error handling here,
 * exceptions from the access layer reach the caller.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using System.Collections.Generic;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class DefaultValueCropSequestrationService : IDefaultValueCropSequestrationService
    {
        /// <summary>
        /// Assigned once in the constructor; every method in the class goes through it.
        /// </summary>
        private IDefaultValueCropSequestrationAccess defaultValueCropSequestrationAccess;
        public DefaultValueCropSequestrationService()
        {
            defaultValueCropSequestrationAccess = new DefaultValueCropSequestrationAccess();
        }

        /// <summary>
        /// A typed-list counterpart to the DataTable reads; the list comes straight from the access
        /// object.
        /// </summary>
        public List<CropProfileVM> GetCropDetailByProfileForUserAsList(int ProfileID)
        {
            return defaultValueCropSequestrationAccess.GetCropDetailByProfileForUserAsList(ProfileID);
        }
        public DataTable GetCustomValueProfileByMill(int MillID)
        {
            return defaultValueCropSequestrationAccess.GetCustomValueProfileByMill(MillID);
        }
        public DataTable GetDefaultValueProfileForDeveloper()
        {
            return defaultValueCropSequestrationAccess.GetDefaultValueProfileForDeveloper();
        }

        public DataTable GetDefaultValueProfileForAdmin()
        {
            return defaultValueCropSequestrationAccess.GetDefaultValueProfileForAdmin();
        }

        public DataTable GetDefaultValueProfileForUser()
        {
            return defaultValueCropSequestrationAccess.GetDefaultValueProfileForUser();
        }

        public DataTable GetCropDetailByProfileForDeveloper(int ProfileID)
        {
            return defaultValueCropSequestrationAccess.GetCropDetailByProfileForDeveloper(ProfileID);
        }

        public DataTable GetProfileForCalcSheet(int ProfileID)
        {
            return defaultValueCropSequestrationAccess.GetProfileForCalcSheet(ProfileID);
        }

        /// <summary>
        /// The int SupplierList argument goes to the access method GetProfileSequstration under
        /// that name.
        /// </summary>
        public DataTable GetProfileSequestration(int SupplierList)
        { 
            return defaultValueCropSequestrationAccess.GetProfileSequstration(SupplierList);
        }


        public DataTable GetCropDetailByProfileForAdmin(int ProfileID)
        {
            return defaultValueCropSequestrationAccess.GetCropDetailByProfileForAdmin(ProfileID);
        }

        public DataTable GetCropDetailByProfileForUser(int ProfileID)
        {
            return defaultValueCropSequestrationAccess.GetCropDetailByProfileForUser(ProfileID);
        }
        
        /// <summary>
        /// Keyed by MillID, unlike the detail reads, which take a ProfileID.
        /// </summary>
        public DataTable GetProfileListForComboBox(int MillID)
        {
            return defaultValueCropSequestrationAccess.GetProfileListForComboBox(MillID);
        }

        public DataTable GetCustomValueProfileDetail(int ProfileID)
        {
            return defaultValueCropSequestrationAccess.GetCustomValueProfileDetail(ProfileID);
        }

        /// <summary>
        /// Returns the access layer's int as is; this method neither reserves nor increments the
        /// number.
        /// </summary>
        public int GetMaxCustomValueProfileID()
        {
            return defaultValueCropSequestrationAccess.GetMaxCustomValueProfileID();
        }

        public int GetMaxCustomValueCropProfileID()
        {
            return defaultValueCropSequestrationAccess.GetMaxCustomValueCropProfileID();
        }

        /// <summary>
        /// Takes no arguments, so whatever it acts on is decided inside the access class.
        /// </summary>
        public void RollbackDefaultValueProfile()
        {
            defaultValueCropSequestrationAccess.RollbackDefaultValueProfile();
        }

        public void RollbackDefaultValueCropProfile()
        {
            defaultValueCropSequestrationAccess.RollbackDefaultValueCropProfile();
        }

        public void InsertCustomValueProfile(DefaultValueCropSequestrationModel model)
        {
            defaultValueCropSequestrationAccess.InsertCustomValueProfile(model);
        }

        public void InsertCustomValueCropProfile(DefaultValueCropSequestrationModel model)
        {
            defaultValueCropSequestrationAccess.InsertCustomValueCropProfile(model);
        }

        /// <summary>
        /// userRole is not checked here; an empty or null string goes to the access method as is.
        /// </summary>
        public void DeleteAllDefaultValueProfile(string userRole)
        {
            defaultValueCropSequestrationAccess.DeleteAllDefaultValueProfile(userRole);
        }

        public void DeleteAllDefaultValueCropProfile(string userRole)
        {
            defaultValueCropSequestrationAccess.DeleteAllDefaultValueCropProfile(userRole);
        }


        /// <summary>
        /// Default-value updates carry a userRole, while the matching custom-value updates take
        /// only the model.
        /// </summary>
        public void UpdateDefaultValueProfile(DefaultValueCropSequestrationModel model, string userRole)
        {
            defaultValueCropSequestrationAccess.UpdateDefaultValueProfile(model, userRole);
        }

        public void UpdateCustomValueProfile(DefaultValueCropSequestrationModel model)
        {
            defaultValueCropSequestrationAccess.UpdateCustomValueProfile(model);
        }

        public void UpdateDefaultValueCropProfile(DefaultValueCropSequestrationModel model, string userRole)
        {
            defaultValueCropSequestrationAccess.UpdateDefaultValueCropProfile(model, userRole);
        }

        public void UpdateCustomValueCropProfile(DefaultValueCropSequestrationModel model)
        {
            defaultValueCropSequestrationAccess.UpdateCustomValueCropProfile(model);
        }
    }
}
