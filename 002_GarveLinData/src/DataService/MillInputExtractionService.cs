/*
 * Exposes extraction data from a MillInputExtractionAccess created in the constructor, as a typed
 * MillExtractionVM list or a DataTable, neither taking a filter.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputExtractionService : IMillInputExtractionService
    {
        private IMillInputExtractionAccess millInputExtractionAccess;

        public MillInputExtractionService()
        {
            millInputExtractionAccess = new MillInputExtractionAccess();
        }

        public List<MillExtractionVM> GetExtractionValueAsList()
        {
            return millInputExtractionAccess.GetExtractionValueAsList();
        }

        /// <summary>
        /// Takes the mill and assessment IDs separately, unlike the single assessment ID the other
        /// services use, and returns the access layer's double unchanged.
        /// </summary>
        public double GetTotalFFBProcessed(int millId, int assessmentId)
        {
            return millInputExtractionAccess.GetTotalFFBProcessed(millId,assessmentId);
        }

        public DataTable GetExtractionValue()
        {
            return millInputExtractionAccess.GetExtractionValue();
        }
    }
}
