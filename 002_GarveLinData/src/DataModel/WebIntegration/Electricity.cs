/*
 * Describes one Electricity item by nullable id, description and uom, with an optional creation
 * timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
     public class Electricity
    {
        public long? id;
        public string description;
        public string uom;
        public DateTime? createdDate;
    }
}
