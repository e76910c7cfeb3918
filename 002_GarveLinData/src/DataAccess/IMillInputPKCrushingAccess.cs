/*
 * Contract for PK crushing values, plus a separate status record per mill assessment and a
 * following-year check by mill id and assessment year. Values and status use separate insert,
 * delete and update calls on the same model.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputPKCrushingAccess
    {
        DataTable GetPKCrushingValueByMillID(int millAssessmentID);
        DataTable CheckingMillPKCrushingStatus(int MillAssessmentID);
        DataTable CheckingFollowingYearPKCrushing(int MillID, int AssessmentYear);
        void InsertPKCrushingValue(MillInputPKCrushingModel millInputPKCrushingModel);
        void DeletePKCrushingValue(MillInputPKCrushingModel millInputPKCrushingModel);
        void InsertStatusPKCrushing(MillInputPKCrushingModel millInputPKCrushingModel);
        void UpdateStatusPKCrushing(MillInputPKCrushingModel millInputPKCrushingModel);
    }
}
