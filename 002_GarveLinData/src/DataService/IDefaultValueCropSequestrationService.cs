/*
 * Declares crop-sequestration profile operations split by role. Default profiles have separate
 * developer, admin and user reads, while custom profiles are scoped by mill or profile ID. Writes
 * take a DefaultValueCropSequestrationModel. The default-profile update and delete-all members
 * also take a user-role string, but the custom ones do not.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataService
{
    public interface IDefaultValueCropSequestrationService
    {
        DataTable GetDefaultValueProfileForDeveloper();
        DataTable GetCustomValueProfileByMill(int MillID);
        /// <summary>
        /// Takes the same ProfileID as GetCropDetailByProfileForUser but returns CropProfileVM
        /// objects instead of a DataTable.
        /// </summary>
        List<CropProfileVM> GetCropDetailByProfileForUserAsList(int ProfileID);
        DataTable GetDefaultValueProfileForAdmin();
        DataTable GetDefaultValueProfileForUser();
        DataTable GetCropDetailByProfileForDeveloper(int ProfileID);
        DataTable GetProfileForCalcSheet(int ProfileID);
        /// <summary>
        /// The parameter is named SupplierList but is an int key, whereas the neighbouring reads
        /// take a ProfileID.
        /// </summary>
        DataTable GetProfileSequestration(int SupplierList);
        DataTable GetCropDetailByProfileForAdmin(int ProfileID);
        DataTable GetCropDetailByProfileForUser(int ProfileID);
        DataTable GetProfileListForComboBox(int MillID);
        DataTable GetCustomValueProfileDetail(int ProfileID);
        int GetMaxCustomValueProfileID();
        int GetMaxCustomValueCropProfileID();
        /// <summary>
        /// Both rollback members take no arguments, so the caller cannot pass them a scope.
        /// </summary>
        void RollbackDefaultValueProfile();
        void RollbackDefaultValueCropProfile();
        void InsertCustomValueProfile(DefaultValueCropSequestrationModel model);
        void InsertCustomValueCropProfile(DefaultValueCropSequestrationModel model);
        void DeleteAllDefaultValueProfile(string UserRole);
        void DeleteAllDefaultValueCropProfile(string UserRole);
        void UpdateDefaultValueProfile(DefaultValueCropSequestrationModel model, string userRole);
        void UpdateCustomValueProfile(DefaultValueCropSequestrationModel model);
        void UpdateDefaultValueCropProfile(DefaultValueCropSequestrationModel model, string userRole);
        void UpdateCustomValueCropProfile(DefaultValueCropSequestrationModel model);
    }
}
