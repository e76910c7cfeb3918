/*
 * Hands FFB lookups and supplier deletion to a MillInputFFBAccess created in the constructor.
 * Per-assessment values and their total come as DataTables, and one supplier's detail comes as a
 * single DataRow.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.DataAccess;
using System.Data;

namespace GarveLin.Data.DataService
{
    public class MillInputFFBService : IMillInputFFBService
    {
        private IMillInputFFBAccess millInputFFBAccess;

        public MillInputFFBService()
        {
            millInputFFBAccess = new MillInputFFBAccess();
        }

        public DataTable GetFFBValue(int millAssessmentId)
        {
            return millInputFFBAccess.GetFFBValue(millAssessmentId);
        }

        public DataTable GetFFBValueTotal(int millAssessmentId)
        {
            return millInputFFBAccess.GetFFBValueTotal(millAssessmentId);
        }

        /// <summary>
        /// Keyed by supplier ID rather than assessment ID, and the row is returned exactly as the
        /// access layer gives it.
        /// </summary>
        public DataRow GetDetailSupplierValue(int SupplierID)
        {
            return millInputFFBAccess.GetDetailSupplierValue(SupplierID);
        }

        public void DeleteSupplierFFB(MillInputFFBModel millInputFFBModel)
        {
             millInputFFBAccess.DeleteSupplierFFB(millInputFFBModel);
        }
    }
}
