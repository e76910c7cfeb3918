/*
 * Describes one Pome item by description and uom with timestamps; MillPome stores per-assessment
 * values that point to it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Pome
    {
        public long? id;
        public string description;
        public string uom;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
    }
}
