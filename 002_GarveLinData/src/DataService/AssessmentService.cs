/*
 * Serves assessment-year data by handing each call to an IAssessmentAccess that the constructor
 * creates, so every method but one returns whatever that object returns. The exception is
 * GetAssesmentYearById, which fetches a mill's assessment-year table and searches it in memory for
 * one assessment. No try/catch appears, so failures from the access layer reach the caller
 * unchanged.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using System.Collections.Generic;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class AssessmentService : IAssessmentService
    {
        /// <summary>
        /// Set only by the constructor, to a new AssessmentAccess; the class has no way to supply
        /// another implementation.
        /// </summary>
        private IAssessmentAccess assessmentAccess;
        public AssessmentService()
        {
            assessmentAccess = new AssessmentAccess();
        }
        public DataTable GetAllAssessmentYear()
        {
            return assessmentAccess.GetAllAssessmentYear();
        }
        /// <summary>
        /// Falls back to the current year from the system clock when no row in the mill's table
        /// matches, so the caller gets the same kind of value for a missing assessment as for a
        /// found one.
        /// </summary>
        public int GetAssesmentYearById(int assessmentID, int millId)
        {
            DataTable dt = assessmentAccess.GetAssessmentYear(millId);
            foreach (DataRow dr in dt.Rows)
            {
                // Compares as text, so an AssessmentID cell holding 7 matches assessmentID 7, and
                // the first matching row wins; int.Parse then throws if that row's AssessmentYear
                // is not integer text, including an empty cell.
                if (dr["AssessmentID"].ToString() == System.Convert.ToString(assessmentID))
                {
                    return int.Parse(dr["AssessmentYear"].ToString());
                }
            }

            return System.DateTime.Now.Year;
        }
        public int GetMaxAssessmentID()
        {
            return assessmentAccess.GetMaxAssessmentID();
        }

        public List<AssessmentModel> GetAll(int millId)
        {
            return assessmentAccess.GetAll(millId);
        }

        public System.Data.DataTable GetAssessmentYear(int millId)
        {
            return assessmentAccess.GetAssessmentYear(millId);
        }

        public DataTable GetMillAssessmentListByMillID(int MillID)
        {
            return assessmentAccess.GetMillAssessmentListByMillID(MillID);
        }
        public void InsertAssessmentYear(AssessmentModel assessmentModel)
        {
            assessmentAccess.InsertAssessmentYear(assessmentModel);
        }

        public void UpdateAssessmentYear(AssessmentModel assessmentModel)
        {
            assessmentAccess.UpdateAssessmentYear(assessmentModel);
        }
    }
}
