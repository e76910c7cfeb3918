/*
 * Pairs a product with one Double; Values holds a single number.
 */
using System;
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryEmissionGridVM
    {
        public string Product { get; set; }

        public Double Values { get; set; }
    }
}
