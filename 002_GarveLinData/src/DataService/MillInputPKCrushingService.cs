/*
 * Wraps PK crushing storage in a MillInputPKCrushingAccess created by the constructor, keeping no
 * state besides it. Values and status checks are read per mill assessment, while the
 * following-year check uses a mill ID and assessment year instead. Value writes and status writes
 * are separate calls that each take a MillInputPKCrushingModel.
 */
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputPKCrushingService : IMillInputPKCrushingService
    {
        private IMillInputPKCrushingAccess millInputPKCrushingAccess;

        public MillInputPKCrushingService()
        {
            millInputPKCrushingAccess = new MillInputPKCrushingAccess();
        }

        public DataTable GetPKCrushingValueByMillID(int millAssessmentID)
        {
            return millInputPKCrushingAccess.GetPKCrushingValueByMillID(millAssessmentID);
        }

        public DataTable CheckingMillPKCrushingStatus(int MillAssessmentID)
        {
            return millInputPKCrushingAccess.CheckingMillPKCrushingStatus(MillAssessmentID);
        }

        /// <summary>
        /// Keyed by mill ID and year, not by the assessment ID the other reads take, and both are
        /// passed through unchanged.
        /// </summary>
        public DataTable CheckingFollowingYearPKCrushing(int MillID, int AssessmentYear)
        {
            return millInputPKCrushingAccess.CheckingFollowingYearPKCrushing(MillID, AssessmentYear);
        }

        public void InsertPKCrushingValue(MillInputPKCrushingModel millInputPKCrushingModel)
        {
            millInputPKCrushingAccess.InsertPKCrushingValue(millInputPKCrushingModel);
        }

        public void DeletePKCrushingValue(MillInputPKCrushingModel millInputPKCrushingModel)
        {
            millInputPKCrushingAccess.DeletePKCrushingValue(millInputPKCrushingModel);
        }

        /// <summary>
        /// Status writes are separate from value writes, and inserting a value does not call this,
        /// so callers that need both must issue each call.
        /// </summary>
        public void InsertStatusPKCrushing(MillInputPKCrushingModel millInputPKCrushingModel)
        {
            millInputPKCrushingAccess.InsertStatusPKCrushing(millInputPKCrushingModel);
        }

        public void UpdateStatusPKCrushing(MillInputPKCrushingModel millInputPKCrushingModel)
        {
            millInputPKCrushingAccess.UpdateStatusPKCrushing(millInputPKCrushingModel);
        }
    }
}
