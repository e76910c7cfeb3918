/*
 * Holds one descriptionValue for a Fuel within a MillAssessment, with the Mill, creating User and
 * a DefaultValuePlantation reference beside the Fuel.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillFuel
    {
        public long? id;
        public double? descriptionValue;
        public DateTime? createdDate;
        public MillAssessment millAssessment;
        public User createdBy;
        public Mill mill;
        public Fuel fuel;
        public DefaultValuePlantation defaultValuePlantation;
    }
}
