/*
 * Declares electricity inputs per mill assessment: the same read as a DataTable or a typed list,
 * an insert taking a model, and a delete by mill-assessment ID.
 */
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataService
{
    public interface IMillInputElectricityService
    {
        DataTable GetElectricityValue(int millAssessmentID);
        List<MillInputElectricityModel> GetElectricityValueAsList(int millAssessmentID);
        void InsertElectricityValue(MillInputElectricityModel millInputElectricityModel);
        void DeleteElectricityValue(int millAssessmentID);
    }
}
