/*
 * Describes one Extraction item by description and uom, with timestamps and references to a
 * creating User and a Mill.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Extraction
    {
        public long? id;
        public string description;
        public string uom;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public User createdBy;
        public Mill mill;
    }
}
