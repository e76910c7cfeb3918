/*
 * Contract for POME values and status per mill assessment. It has the same calls as the PK
 * crushing contract, plus two extra status updates and an admin description.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputPOMEAccess
    {
        DataTable GetPOMEValueByMillID(int MillAssessmentID);
        DataTable CheckingMillPOMEStatus(int MillAssessmentID);
        /// <summary>
        /// The admin description is read as a table but replaced from a plain string through
        /// UpdateInfoAdmin.
        /// </summary>
        DataTable GetDescriptionInfoForAdmin();
        DataTable CheckingFollowingYearPOME(int MillID, int AssessmentYear);
        void InsertPOMEValue(MillInputPOMEModel millInputPOMEModel);
        void DeletePOMEValue(MillInputPOMEModel millInputPOMEModel);
        void InsertStatusPOME(MillInputPOMEModel millInputPOMEModel);
        void UpdateStatusPOME(MillInputPOMEModel millInputPOMEModel);
        void UpdateStatusPOMEAbsolute(MillInputPOMEModel millInputPOMEModel);
        void UpdateStatusPOMEAbsoluteYes(MillInputPOMEModel millInputPOMEModel);
        void UpdateInfoAdmin(string Description);
    }
}
