/*
 * Declares POME inputs and status. The reads and following-year check follow the PK crushing
 * contract, and all writes take a MillInputPOMEModel. The admin description update takes only a
 * string.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputPOMEService
    {
        DataTable GetPOMEValueByMillID(int MillAssessmentID);
        DataTable CheckingMillPOMEStatus(int MillAssessmentID);
        DataTable GetDescriptionInfoForAdmin();
        DataTable CheckingFollowingYearPOME(int MillID, int AssessmentYear);
        void InsertPOMEValue(MillInputPOMEModel millInputPOMEModel);
        void DeletePOMEValue(MillInputPOMEModel millInputPOMEModel);
        void InsertStatusPOME(MillInputPOMEModel millInputPOMEModel);
        void UpdateStatusPOME(MillInputPOMEModel millInputPOMEModel);
        /// <summary>
        /// Two absolute-status updates sit beside UpdateStatusPOME, and all three have the same
        /// model signature, so the caller selects the behaviour by choosing the method.
        /// </summary>
        void UpdateStatusPOMEAbsolute(MillInputPOMEModel millInputPOMEModel);
        void UpdateStatusPOMEAbsoluteYes(MillInputPOMEModel millInputPOMEModel);
        void UpdateInfoAdmin(string Description);
    }
}
