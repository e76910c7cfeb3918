/*
 * Links a Mill to a nullable long type value with created and modified timestamps; it holds no
 * supplier reference.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillSupplier
    {
        public long? id;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public long? type;
        public Mill mill;
    }
}
