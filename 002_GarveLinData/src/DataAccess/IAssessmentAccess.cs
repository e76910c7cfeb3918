/*
 * Contract for reading and writing assessment-year records. Most reads return DataTable, GetAll
 * returns a typed AssessmentModel list for one mill id, and inserts and updates take a whole
 * AssessmentModel.
 */
using GarveLin.Data.DataModel;
using System.Collections.Generic;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IAssessmentAccess
    {
        int GetMaxAssessmentID();
        DataTable GetAssessmentYear(int millId);
        DataTable GetAllAssessmentYear();        
        List<AssessmentModel> GetAll(int millId);
        DataTable GetMillAssessmentListByMillID(int MillID);
       
        void InsertAssessmentYear(AssessmentModel assessmentModel);
        void UpdateAssessmentYear(AssessmentModel assessmentModel);
       
    }
}
