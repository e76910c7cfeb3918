/*
 * Declares extraction reads. GetExtractionValue and its list form take no key, while
 * GetTotalFFBProcessed needs both mill ID and assessment ID and returns a double.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputExtractionService
    {
        DataTable GetExtractionValue();
        List<MillExtractionVM> GetExtractionValueAsList();
        double GetTotalFFBProcessed(int millId, int assessmentId);
    }
}
