/*
 * Relays electricity inputs between callers and a MillInputElectricityAccess built in the
 * constructor, with no validation or state beyond that reference. Reads for an assessment ID come
 * as a typed list or a DataTable, and insert takes a model while delete takes only the assessment
 * ID.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputElectricityService : IMillInputElectricityService
    {
        private IMillInputElectricityAccess millInputElectricityAccess;

        public MillInputElectricityService()
        {
            millInputElectricityAccess = new MillInputElectricityAccess();
        }

        public List<MillInputElectricityModel> GetElectricityValueAsList(int millAssessmentID)
        {
            return millInputElectricityAccess.GetElectricityValueAsList(millAssessmentID);
        }

        public DataTable GetElectricityValue(int millAssessmentID)
        {
            return millInputElectricityAccess.GetElectricityValue(millAssessmentID);
        }

        public void InsertElectricityValue(MillInputElectricityModel millInputElectricityModel)
        {
            millInputElectricityAccess.InsertElectricityValue(millInputElectricityModel);
        }

        /// <summary>
        /// The ID is passed through unchecked, so a zero or unknown ID reaches the access layer as
        /// is.
        /// </summary>
        public void DeleteElectricityValue(int millAssessmentID)
        {
            millInputElectricityAccess.DeleteElectricityValue(millAssessmentID);
        }
    }
}
