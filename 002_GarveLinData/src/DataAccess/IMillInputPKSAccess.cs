/*
 * Contract for PKS values per mill assessment and a description table, with insert, delete and
 * update from a MillInputPKSModel.
 */
using GarveLin.Data.DataModel;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputPKSAccess
    {
        DataTable GetPKSValue(int millAssessmentID);
        DataTable GetPKSDescription();
        void InsertPKSValue(MillInputPKSModel millInputPKSModel);
        void DeletePKSValue(MillInputPKSModel millInputPKSModel);
        void UpdatePKSValue(MillInputPKSModel millInputPKSModel);
    }
}
