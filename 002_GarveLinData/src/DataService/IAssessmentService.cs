/*
 * Declares assessment-year operations. Reads return an int year, a list of AssessmentModel or a
 * DataTable, and most are scoped by mill ID. Inserts and updates take an AssessmentModel, and
 * GetAssesmentYearById needs both an assessment ID and a mill ID.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IAssessmentService
    {
        int GetAssesmentYearById(int assessmentID, int millId);
        List<AssessmentModel> GetAll(int millId);
        DataTable GetAllAssessmentYear();
        int GetMaxAssessmentID();
        DataTable GetAssessmentYear(int millid);
        DataTable GetMillAssessmentListByMillID(int MillID);
        void InsertAssessmentYear(AssessmentModel assessmentModel);
        void UpdateAssessmentYear(AssessmentModel assessmentModel);
    }
}
