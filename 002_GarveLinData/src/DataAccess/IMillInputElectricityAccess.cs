/*
 * Contract for electricity input values per mill assessment: reads as a table or a typed list,
 * insert from a model, and delete by assessment id.
 */
using GarveLin.Data.DataModel;
using System.Collections.Generic;
using System.Data;
namespace GarveLin.Data.DataAccess
{
    public interface IMillInputElectricityAccess
    {
        DataTable GetElectricityValue(int millAssessment);
        List<MillInputElectricityModel> GetElectricityValueAsList(int millAssessmentID);
        void InsertElectricityValue(MillInputElectricityModel millInputElectricityModel);
        void DeleteElectricityValue(int millAssessmentID);
        
    }
}
