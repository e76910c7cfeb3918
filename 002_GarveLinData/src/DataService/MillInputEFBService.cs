/*
 * Passes EFB requests straight to a MillInputEFBAccess created in the constructor, so each service
 * instance owns its own access object and holds no other state. Values are keyed by mill
 * assessment ID, while the description read and update take no ID.
 */
using System.Data;
using System.Collections.Generic;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataAccess;

namespace GarveLin.Data.DataService
{
    public class MillInputEFBService : IMillInputEFBService
    {
        private IMillInputEFBAccess millInputEFBAccess;

        public MillInputEFBService()
        {
            millInputEFBAccess = new MillInputEFBAccess();
        }

        public DataTable GetEFBValue(int millAssessmentID)
        {
            return millInputEFBAccess.GetEFBValue(millAssessmentID);
        }

        public List<MillInputEFBModel> GetEFBValueAsList(int millAssessmentID)
        {
            return millInputEFBAccess.GetEFBValueAsList(millAssessmentID);
        }
        public DataTable GetEFBDescription()
        {
            return millInputEFBAccess.GetEFBDescription();
        }


        public void InsertEFBValue(MillInputEFBModel millInputEFBModel)
        {
            millInputEFBAccess.InsertEFBValue(millInputEFBModel);
        }

        /// <summary>
        /// Unlike the insert, deletion is keyed by the assessment ID alone, not by a model, so one
        /// call covers whatever the access layer removes for that ID.
        /// </summary>
        public void DeleteEFBValue(int millAssessmentID)
        {
            millInputEFBAccess.DeleteEFBValue(millAssessmentID);
        }
        public void UpdateDescriptionEFB(string Description)
        {
            millInputEFBAccess.UpdateDescriptionEFB(Description);
        }
    }
}
