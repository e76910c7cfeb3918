/*
 * Contract for FFB values and totals per mill assessment, one supplier's detail as a DataRow, and
 * deletion from a MillInputFFBModel.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputFFBAccess
    {
        DataTable GetFFBValue(int millAssessmentId);
        DataTable GetFFBValueTotal(int millAssessmentId);
        DataRow GetDetailSupplierValue(int SupplierID);
        void DeleteSupplierFFB(MillInputFFBModel millInputFFBModel);
    }
}
