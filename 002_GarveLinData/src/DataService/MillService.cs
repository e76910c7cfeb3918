/*
 * Serves mills, their assessments, summaries and final reports by forwarding each call to a
 * MillAccess created in the constructor. Most methods are one-line pass-throughs whose IDs and
 * models reach the access layer unchecked. The one composite step is ChangeSelectedMill, which
 * issues a reset and then the change, so a selection switch through this class is two access calls
 * in a fixed order. Lookups mix int and long IDs and return DataTables, single DataRows or typed
 * MillModel and MillAssessmentModel objects.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillService : IMillService
    {
        private IMillAccess millAccess;

        public MillService()
        {
            millAccess = new MillAccess();
        }
        /// <summary>
        /// Returns the access layer's current maximum mill ID as is, and nothing here reserves or
        /// increments it.
        /// </summary>
        public int GetMaxMillID()
        {
            return millAccess.GetMaxMillID();
        }

        /// <summary>
        /// Takes the mill and assessment IDs separately and returns the typed model the access
        /// layer builds.
        /// </summary>
        public MillAssessmentModel GetMillAssessment(int millId, int assessmentId)
        {
            return millAccess.GetMillAssessment(millId, assessmentId);
        }

        public int GetMaxMillAssessmentID()
        {
            return millAccess.GetMaxMillAssessmentID();
        }


        public bool IsMillExist()
        {
            return millAccess.IsMillExist();
        }

        public DataRow GetMillDetailByID(int id, int assessmentYear)
        {
            return millAccess.GetMillDetailByID(id, assessmentYear);
        }

        public DataTable GetMillListByAssessment(int MillAssessmentID)
        {
            return millAccess.GetMillListByAssessment(MillAssessmentID);
        }

        public DataTable GetMillList()
        {
            return millAccess.GetMillList();
        }

        /// <summary>
        /// The user ID goes to the access layer unchanged, as it does for GetSelectedMill below.
        /// </summary>
        public List<MillModel> GetMillsAsList(int userId)
        {
            return millAccess.GetMillsAsList(userId);
        }

        public MillModel GetSelectedMill(int userId)
        {
            return millAccess.GetSelectedMill(userId);
        }

        public DataTable GetSumHaSumFFB()
        {
            return millAccess.GetSumHaSumFFB();
        }

        /// <summary>
        /// Both IDs are long here, though most other lookups in this class take int.
        /// </summary>
        public DataTable GetSumHaSumFFBByMillAssessmentAndSupplierType(long millAssessmentId, long supplierTypeId)
        {
            return millAccess.GetSumHaSumFFBByMillAssessmentAndSupplierType(millAssessmentId, supplierTypeId);
        }

        public DataTable GetSummaryFFB(string Association, string SummaryID, int MillAssessmentID)
        {
            return millAccess.GetSummaryFFB(Association, SummaryID, MillAssessmentID);
        }

        public DataTable GetSummaryFinalMill(int MillAssessmentID)
        {
            return millAccess.GetSummaryFinalMill(MillAssessmentID);
        }
        public int GetMaxIDFinalReport()
        {
            return millAccess.GetMaxIDFinalReport();
        }

        public DataTable GetListFinalReport(int MillID)
        {
            return millAccess.GetListFinalReport(MillID);
        }
        public DataTable GetSummaryFFBBySupplierListID(int SupplierListID)
        {
            return millAccess.GetSummaryFFBBySupplierListID(SupplierListID);
        }

        public DataTable GetFollowingYearRatedValue(int MillID)
        {
            return millAccess.GetFollowingYearRatedValue(MillID);
        }

        /// <summary>
        /// Performs only the reset. To select a mill, use ChangeSelectedMill, which already
        /// includes this step.
        /// </summary>
        public void ResetSelectedMill()
        {
            millAccess.ResetSelectedMill();
        }

        public void ChangeSelectedMill(int millId)
        {
            // The reset runs before the change on every call, so callers switching mills need not
            // reset first.
            millAccess.ResetSelectedMill();
            millAccess.ChangeSelectedMill(millId);
        }

        public void InsertMill(MillModel millModel)
        {
            millAccess.InsertMill(millModel);
        }

        public void UpdateMill(MillModel millModel)
        {
            millAccess.UpdateMill(millModel);
        }

        /// <summary>
        /// The assessment, summary, year and final report history writes each take the same
        /// MillModel, and the access layer decides which fields each one uses.
        /// </summary>
        public void InsertMillAssessment(MillModel millModel)
        {
            millAccess.InsertMillAssessment(millModel);
        }

        public void UpdateMillAssessment(MillModel millModel)
        {
            millAccess.UpdateMillAssessment(millModel);
        }

        public void InsertSummary(MillModel millModel)
        {
            millAccess.InsertSummary(millModel);
        }

        public void DeleteSummary(MillModel millModel)
        {
             millAccess.DeleteSummary(millModel);
        }

        public void InsertAssessmentYear(MillModel millModel)
        {
            millAccess.InsertAssessmentYear(millModel);
        }

        public void InsertHistoryFinalReport(MillModel millModel)
        {
            millAccess.InsertHistoryFinalReport(millModel);
        }
    }
}
