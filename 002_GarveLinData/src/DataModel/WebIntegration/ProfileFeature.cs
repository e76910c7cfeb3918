/*
 * Joins a Profile to a Feature with four nullable flags named read, create, update and remove, so
 * any flag may be left unset.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class ProfileFeature
    {
        public long? id;
        public bool? read;
        public bool? create;
        public bool? update;
        public bool? remove;
        public Profile profile;
        public Feature feature;
        public DateTime? modifiedDateTime;
    }
}
