/*
 * Holds one named default parameter with its uom, default, minimum and maximum numbers,
 * allowCustomValue, reference text and timestamps, every field nullable or a reference.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
     public class DefaultValuesMillForAdmin
    {
        public long? id;
        public string parameterName;
        public string uom;
        public double? defaultValue;
        public double? minDefaultValue;
        public double? maxDefaultvalue;
        public double? allowCustomValue;
        public string reference;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
    }
}
