/*
 * Holds a fuel type, its amount, a per-litre factor and a total, with TotaltCO2e assigned rather
 * than computed.
 */
using System;
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierCalcSheetFuelVM
    {
        public string Type { get; set; }

        public double Value { get; set; }

        public double kgCO2ePerLiter { get; set; }

        public double TotaltCO2e { get; set; }

    }
}
