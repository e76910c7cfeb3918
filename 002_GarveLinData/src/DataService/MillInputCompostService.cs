/*
 * Forwards compost reads and writes for one mill assessment to a MillInputCompostAccess instance
 * that the constructor creates. It adds no checks, caching or transformation of its own. Reads for
 * the same ID come back either as a DataTable or as a typed model list, and exceptions from the
 * access layer reach the caller unchanged.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputCompostService : IMillInputCompostService
    {
        private IMillInputCompostAccess millInputCompostAccess;

        public MillInputCompostService()
        {
            millInputCompostAccess = new MillInputCompostAccess();
        }

        public DataTable GetCompostValue(int millAssessmentID)
        {
            return millInputCompostAccess.GetCompostValue(millAssessmentID);
        }

        public List<MillInputCompostModel> GetCompostValueAsList(int millAssessmentID)
        {
            return millInputCompostAccess.GetCompostValueAsList(millAssessmentID);
        }

        public void InsertCompostValue(MillInputCompostModel millInputCompostModel)
        {
            millInputCompostAccess.InsertCompostValue(millInputCompostModel);
        }

        /// <summary>
        /// Deletion takes the whole model rather than an ID, and the access layer decides which of
        /// its fields select the rows.
        /// </summary>
        public void DeleteCompostValue(MillInputCompostModel millInputCompostModel)
        {
            millInputCompostAccess.DeleteCompostValue(millInputCompostModel);
        }
    }
}
