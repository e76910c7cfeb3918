/*
 * Stores one nullable ffbCollectionCenterVal for an FfbCollectionCenter in a given AssessmentYear,
 * with references to the Mill and User plus created and modified timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
     public class FfbCollectionCenterValue
    {
        public long? id;
        public DateTime? createdDate;
        public DateTime? modifiedDate;
        public double? ffbCollectionCenterVal;
        public AssessmentYear assessmentYear;
        public Mill mill;
        public User user;
        public FfbCollectionCenter ffbCollectionCenter;
    }
}
