/*
 * Declares PKS inputs: a read by mill assessment, a keyless description read, and insert, update
 * and delete that each take a MillInputPKSModel.
 */
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputPKSService
    {
        DataTable GetPKSValue(int millAssessmentID);
        DataTable GetPKSDescription();
        void InsertPKSValue(MillInputPKSModel millInputPKSModel);
        void DeletePKSValue(MillInputPKSModel millInputPKSModel);
        void UpdatePKSValue(MillInputPKSModel millInputPKSModel);
    }
}
