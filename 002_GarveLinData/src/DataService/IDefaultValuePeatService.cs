/*
 * Declares peat default-value access: role-specific DataTable reads and two combo-box reads, one
 * keyed by mill assessment and one by parameter name. Writes take a DefaultValuePeatModel, and the
 * shared update and delete-all also take a role string.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IDefaultValuePeatService
    {
        DataTable GetDefaultValuePeatForDeveloper();
        DataTable GetDefaultValuePeatForAdmin();
        DataTable GetDefaultValuePeatForUser();
        DataTable GetDefaultValuePeatForComboBox(int millAssessmentId);
        DataTable GetDefaultValuePeatForComboBoxByParameterName(string parameterName);
        void InsertDefaultValuePeatUser(DefaultValuePeatModel model);
        void RollbackDefaultValuePeat();
        void DeleteAllDefaultValuePeat(string userRole);
        void UpdateDefaultValuePeat(DefaultValuePeatModel model, string userRole);
        void UpdateDefaultValuePeatUser(DefaultValuePeatModel model);
    }
}
