/*
 * Contract for mills and their assessments: ids, lists, summaries, final-report history and a
 * per-user selected mill. Most reads return DataTable or DataRow. GetMillsAsList, GetSelectedMill
 * and GetMillAssessment return models, and most writes take a whole MillModel.
 */
using GarveLin.Data.DataModel;
using System.Collections.Generic;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IMillAccess
    {
        int GetMaxMillID();
        int GetMaxMillAssessmentID();
        bool IsMillExist();
        /// <summary>
        /// Returns one DataRow for a mill id and an assessment year, not a table.
        /// </summary>
        DataRow GetMillDetailByID(int Id, int assessmentYear);
        DataTable GetMillListByAssessment(int MillAssessmentID);
        DataTable GetMillList();
        /// <summary>
        /// Takes long ids, while the other id parameters in this contract are int.
        /// </summary>
        DataTable GetSumHaSumFFBByMillAssessmentAndSupplierType(long millAssessmentId, long supplierTypeId);
        DataTable GetSumHaSumFFB();
       
        DataTable GetSummaryFFB(string Assocation, string SummaryID, int MillAssessmentID);

        DataTable GetSummaryFinalMill(int MillAssessmentID);
        int GetMaxIDFinalReport();
        DataTable GetListFinalReport(int MillID);
        DataTable GetSummaryFFBBySupplierListID(int SupplierListID);
        DataTable GetFollowingYearRatedValue(int MillID);
        List<MillModel> GetMillsAsList(int userId);
        MillModel GetSelectedMill(int userId);
        MillAssessmentModel GetMillAssessment(int millId, int assessmentId);
        void ResetSelectedMill();
        /// <summary>
        /// GetSelectedMill takes a user id but ChangeSelectedMill takes only a mill id, so how far
        /// the selection reaches is left to the implementation.
        /// </summary>
        void ChangeSelectedMill(int millId);
        void InsertMill(MillModel millModel);
        void UpdateMill(MillModel millModel);
        void InsertMillAssessment(MillModel millModel);
        void UpdateMillAssessment(MillModel millModel);
        void InsertSummary(MillModel millModel);
        void DeleteSummary(MillModel millModel);
        void InsertAssessmentYear(MillModel millModel);
        void InsertHistoryFinalReport(MillModel millModel);
    }
}
