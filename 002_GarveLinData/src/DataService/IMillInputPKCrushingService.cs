/*
 * Declares PK crushing inputs and status. Values and status are read by mill assessment, and the
 * following-year check needs mill ID plus assessment year. Value and status writes all take a
 * MillInputPKCrushingModel.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputPKCrushingService
    {
        DataTable GetPKCrushingValueByMillID(int millAssessmentID);
        DataTable CheckingMillPKCrushingStatus(int MillAssessmentID);
        /// <summary>
        /// Keyed by mill and year, not by mill-assessment ID like the other reads.
        /// </summary>
        DataTable CheckingFollowingYearPKCrushing(int MillID, int AssessmentYear);
        void InsertPKCrushingValue(MillInputPKCrushingModel millInputPKCrushingModel);
        void DeletePKCrushingValue(MillInputPKCrushingModel millInputPKCrushingModel);
        void InsertStatusPKCrushing(MillInputPKCrushingModel millInputPKCrushingModel);
        void UpdateStatusPKCrushing(MillInputPKCrushingModel millInputPKCrushingModel);
    }
}
