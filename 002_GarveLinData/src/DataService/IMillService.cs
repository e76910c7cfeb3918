/*
 * Declares data access for mills and their assessments. Reads return raw DataTable or DataRow
 * results, or typed models such as MillModel and MillAssessmentModel. Every write except the two
 * selected-mill calls takes a whole MillModel. The selected mill is read per user, but changing or
 * resetting it takes no user argument.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillService
    {
        int GetMaxMillID();

        int GetMaxMillAssessmentID();

        bool IsMillExist();

        /// <summary>
        /// Returns a single DataRow rather than a table, looked up by both mill ID and assessment
        /// year.
        /// </summary>
        DataRow GetMillDetailByID(int Id, int assessmentYear);

        DataTable GetMillListByAssessment(int MillAssessmentID);

        DataTable GetMillList();

        DataTable GetSumHaSumFFB();

        DataTable GetSummaryFFB(string Assocation, string SummaryID, int MillAssessmentID);

        DataTable GetSummaryFinalMill(int MillAssessmentID);

        /// <summary>
        /// Takes long IDs where the rest of this interface uses int; an int argument widens
        /// implicitly, so callers holding int IDs can pass them unchanged.
        /// </summary>
        DataTable GetSumHaSumFFBByMillAssessmentAndSupplierType(long millAssessmentId, long supplierTypeId);

        MillAssessmentModel GetMillAssessment(int millId, int assessmentId);

        int GetMaxIDFinalReport();

        DataTable GetListFinalReport(int MillID);

        DataTable GetSummaryFFBBySupplierListID(int SupplierListID);

        DataTable GetFollowingYearRatedValue(int MillID);
        List<MillModel> GetMillsAsList(int userId);

        MillModel GetSelectedMill(int userId);

        void ChangeSelectedMill(int millId);

        void ResetSelectedMill();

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
