/*
 * Routes PKS value reads and writes to a MillInputPKSAccess built in the constructor, with values
 * read per mill assessment ID and a description read that needs no ID. Insert, update and delete
 * all take a MillInputPKSModel and return nothing, so the caller gets no result to check and sees
 * any failure only as an exception from the access layer.
 */
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputPKSService : IMillInputPKSService
    {
        private IMillInputPKSAccess millInputPKSAccess;

        public MillInputPKSService()
        {
            millInputPKSAccess = new MillInputPKSAccess();
        }

        public DataTable GetPKSValue(int millAssessmentID)
        {
            return millInputPKSAccess.GetPKSValue(millAssessmentID);
        }
        public DataTable GetPKSDescription()
        {
            return millInputPKSAccess.GetPKSDescription();
        }

        public void InsertPKSValue(MillInputPKSModel millInputPKSModel)
        {
            millInputPKSAccess.InsertPKSValue(millInputPKSModel);
        }

        public void DeletePKSValue(MillInputPKSModel millInputPKSModel)
        {
            millInputPKSAccess.DeletePKSValue(millInputPKSModel);
        }

        public void UpdatePKSValue(MillInputPKSModel millInputPKSModel)
        {
            millInputPKSAccess.UpdatePKSValue(millInputPKSModel);
        }
    }
}
