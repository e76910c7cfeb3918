/*
 * Forwards POME data and status handling to a MillInputPOMEAccess that the constructor creates,
 * holding no other state. Values and status are read per mill assessment ID, the following-year
 * check takes a mill ID and assessment year, and admin description text is read and written
 * without any ID. Status is written through four separate calls that the caller chooses between,
 * and none of them is triggered by a value insert or delete here.
 */
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputPOMEService : IMillInputPOMEService
    {
        private IMillInputPOMEAccess millInputPOMEAccess;

        public MillInputPOMEService()
        {
            millInputPOMEAccess = new MillInputPOMEAccess();
        }

        public DataTable GetPOMEValueByMillID(int MillAssessmentID)
        {
            return millInputPOMEAccess.GetPOMEValueByMillID(MillAssessmentID);
        }

        public DataTable CheckingMillPOMEStatus(int MillAssessmentID)
        {
            return millInputPOMEAccess.CheckingMillPOMEStatus(MillAssessmentID);
        }

        public DataTable GetDescriptionInfoForAdmin()
        {
            return millInputPOMEAccess.GetDescriptionInfoForAdmin();
        }

        public DataTable CheckingFollowingYearPOME(int MillID, int AssessmentYear)
        {
            return millInputPOMEAccess.CheckingFollowingYearPOME(MillID, AssessmentYear);
        }

        public void InsertPOMEValue(MillInputPOMEModel millInputPOMEModel)
        {
            millInputPOMEAccess.InsertPOMEValue(millInputPOMEModel);
        }

        public void DeletePOMEValue(MillInputPOMEModel millInputPOMEModel)
        {
            millInputPOMEAccess.DeletePOMEValue(millInputPOMEModel);
        }

        public void InsertStatusPOME(MillInputPOMEModel millInputPOMEModel)
        {
            millInputPOMEAccess.InsertStatusPOME(millInputPOMEModel);
        }

        public void UpdateStatusPOME(MillInputPOMEModel millInputPOMEModel)
        {
            millInputPOMEAccess.UpdateStatusPOME(millInputPOMEModel);
        }

        /// <summary>
        /// This and the Yes variant below are distinct access calls with the same model argument.
        /// The service does not choose between them, so the caller must pick the right one.
        /// </summary>
        public void UpdateStatusPOMEAbsolute(MillInputPOMEModel millInputPOMEModel)
        {
            millInputPOMEAccess.UpdateStatusPOMEAbsolute(millInputPOMEModel);
        }

        public void UpdateStatusPOMEAbsoluteYes(MillInputPOMEModel millInputPOMEModel)
        {
            millInputPOMEAccess.UpdateStatusPOMEAbsoluteYes(millInputPOMEModel);
        }
        public void UpdateInfoAdmin(string Description)
        {
            millInputPOMEAccess.UpdateInfoAdmin(Description);
        }
    }
}
