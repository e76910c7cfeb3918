/*
 * Describes a Fuel by description and timestamps; it holds a MillFuel reference while MillFuel in
 * turn references Fuel.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Fuel
    {
        public long? id;
        public string description;
        public DateTime? createdDate;
        public DateTime? modifiedDate;
        public MillFuel millFuel;
        public User createdBy;
    }
}
