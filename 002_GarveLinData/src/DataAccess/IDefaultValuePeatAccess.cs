/*
 * Contract for peat default values: role-wide reads and combo-box lists filtered by mill
 * assessment or by parameter name. It has a user insert and update, and a bulk delete and update
 * scoped by a userRole string.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IDefaultValuePeatAccess
    {
        DataTable GetDefaultValuePeatForDeveloper();
        DataTable GetDefaultValuePeatForAdmin();
        DataTable GetDefaultValuePeatForUser();
        DataTable GetDefaultValuePeatForComboBox(int millAssessmentId);
        DataTable GetDefaultValuePeatForComboBoxByParameterName(string parameterName);
        void InsertDefaultValuePeatUser(DefaultValuePeatModel model);
        /// <summary>
        /// Takes no arguments, leaving the scope of the rollback to the implementation.
        /// </summary>
        void RollbackDefaultValuePeat();
        void DeleteAllDefaultValuePeat(string userRole);
        void UpdateDefaultValuePeat(DefaultValuePeatModel model, string userRole);
        void UpdateDefaultValuePeatUser(DefaultValuePeatModel model);
    }
}
