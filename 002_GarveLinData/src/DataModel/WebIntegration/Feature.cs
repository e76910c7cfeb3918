/*
 * Names a feature and its moduleName; ProfileFeature pairs each Feature with a Profile and read,
 * create, update and remove flags.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Feature
    {
        public long? id;
        public string name;
        public string moduleName;
        public DateTime? createdDate;
    }
}
