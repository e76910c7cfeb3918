/*
 * Declares FFB input reads per mill assessment, a single DataRow lookup by supplier ID, and a
 * delete that takes a MillInputFFBModel.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputFFBService
    {
        DataTable GetFFBValue(int millAssessmentId);
        DataRow GetDetailSupplierValue(int SupplierID);
        DataTable GetFFBValueTotal(int millAssessmentId);
        void DeleteSupplierFFB(MillInputFFBModel millInputFFBModel);
    }
}
