/*
 * Contract for extraction values read without parameters, as a table or a MillExtractionVM list,
 * plus the total FFB processed as a double for a mill and assessment.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataAccess
{
    public interface IMillInputExtractionAccess
    {
        DataTable GetExtractionValue();
        List<MillExtractionVM> GetExtractionValueAsList();
        double GetTotalFFBProcessed(int millId, int assessmentId);
    }
}
