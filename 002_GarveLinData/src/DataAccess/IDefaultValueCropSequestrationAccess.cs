/*
 * Contract for profile and crop-profile values. Reads are split by the Developer, Admin and User
 * suffixes. Bulk deletes and default-value updates take a userRole string instead. Custom values
 * are keyed by mill or profile id, with a max-id query for each of the two custom tables. Every
 * write takes a DefaultValueCropSequestrationModel.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataAccess
{
    public interface IDefaultValueCropSequestrationAccess
    {
        DataTable GetDefaultValueProfileForDeveloper();
        /// <summary>
        /// Returns CropProfileVM items rather than a DataTable, unlike every other read in this
        /// contract.
        /// </summary>
        List<CropProfileVM> GetCropDetailByProfileForUserAsList(int ProfileID);
        DataTable GetCustomValueProfileByMill(int MillID);
        DataTable GetDefaultValueProfileForAdmin();
        DataTable GetDefaultValueProfileForUser();
        DataTable GetCropDetailByProfileForDeveloper(int ProfileID);
        DataTable GetProfileForCalcSheet(int ProfileID);
        DataTable GetProfileSequstration(int SupplierList);
        DataTable GetCropDetailByProfileForAdmin(int ProfileID);
        DataTable GetCropDetailByProfileForUser(int ProfileID);
        DataTable GetProfileListForComboBox(int MillID);
        DataTable GetCustomValueProfileDetail(int ProfileID);
        int GetMaxCustomValueProfileID();
        int GetMaxCustomValueCropProfileID();
        /// <summary>
        /// Both Rollback methods take no arguments, so what they restore is decided by the
        /// implementation, not the caller.
        /// </summary>
        void RollbackDefaultValueProfile();
        void RollbackDefaultValueCropProfile();
        void InsertCustomValueProfile(DefaultValueCropSequestrationModel model);
        void InsertCustomValueCropProfile(DefaultValueCropSequestrationModel model);
        /// <summary>
        /// The role is a plain string; the contract fixes no set of valid values.
        /// </summary>
        void DeleteAllDefaultValueProfile(string userRole);
        void DeleteAllDefaultValueCropProfile(string userRole);
        void UpdateDefaultValueProfile(DefaultValueCropSequestrationModel model, string userRole);
        void UpdateCustomValueProfile(DefaultValueCropSequestrationModel model);
        void UpdateDefaultValueCropProfile(DefaultValueCropSequestrationModel model, string userRole);
        void UpdateCustomValueCropProfile(DefaultValueCropSequestrationModel model);
    }
}
