/*
 * Holds parameterised SQL text for assessment years and mill assessments, each in its own static
 * string. Callers run these statements with their own command objects. They bind parameters under
 * the exact @names used in the text.
 */
using System;
using System.Linq;

namespace GarveLin.Data.Sql
{
    public class AssessmentScript
    {
        #region constructor
        public AssessmentScript()
        {
        }
        #endregion

        /// <summary>
        /// MAX over an empty table still returns one row, with NULL in AssessmentID, so readers
        /// must handle a null value.
        /// </summary>
        public static readonly String sqlGetMaxAssessmentID = "Select max(AssessmentID) as AssessmentID from T_GHG_AssessmentYear";

        /// <summary>
        /// Inner join, so years with no MillAssessment row for the mill drop out. Both limits are
        /// inclusive and results come newest first: lowerLimit 2015 and upperLimit 2017 yield 2017,
        /// 2016, 2015 where rows exist.
        /// </summary>
        public static readonly String sqlGetAssessmentYear = "Select  T_GHG_AssessmentYear.AssessmentID, T_GHG_AssessmentYear.AssessmentYear, T_GHG_AssessmentYear.SyncedOn, T_GHG_MillAssessment.MillAssessmentID, T_GHG_MillAssessment.AssessmentStatus, T_GHG_MillAssessment.DataSynced, T_GHG_MillAssessment.Value from T_GHG_AssessmentYear, T_GHG_MillAssessment where T_GHG_MillAssessment.AssessmentID=T_GHG_AssessmentYear.AssessmentID and  T_GHG_MillAssessment.MillID= @MillID and T_GHG_AssessmentYear.AssessmentYear <= @upperLimit and T_GHG_AssessmentYear.AssessmentYear >= @lowerLimit order by T_GHG_AssessmentYear.AssessmentYear desc";

        /// <summary>
        /// The left join keeps mill assessments that have no matching year row; their
        /// AssessmentYear comes back NULL.
        /// </summary>
        public static readonly String sqlGetMillAssessmentListByMillID = "Select a.MillAssessmentID, b.AssessmentYear from T_GHG_MillAssessment a left join T_GHG_AssessmentYear b on b.AssessmentID = a.AssessmentID where a.MillID=@MillID";

        /// <summary>
        /// The caller supplies AssessmentID; this statement does not generate one.
        /// </summary>
        public static readonly String sqlInsertAssessmentYear = "Insert into T_GHG_AssessmentYear (AssessmentID, AssessmentYear) values (@AssessmentID, @AssessmentYear)";

        public static readonly String sqlUpdateAssessmentYear = "Update T_GHG_AssessmentYear set AssessmentYear = @AssessmentYear where AssessmentID = @AssessmentID";
    }
}
