/*
 * Carries a named parameter with its uom, default, maximum, minimum and allowCustomValue numbers,
 * plus a reference string and timestamps, all nullable so any may be absent.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
     public class DefaultValuesOfMill
    {
        public long? id;
        public string parameterName;
        public string uom;
        public double? defaultValue;
        public double? maxDefaultValue;
        public double? minDefaultValue;
        public double? allowCustomValue;
        public string reference;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
    }
}
