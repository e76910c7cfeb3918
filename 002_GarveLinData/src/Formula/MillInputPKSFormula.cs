/*
 * Derives PKS output from a percentage of FFB processed and converts it back to a percentage. Both
 * round to two decimals, e.g. 5% of 200 gives 10.
 */
using System;

namespace GarveLin.Data.Formula
{
    public class MillInputPKSFormula
    {
        public double PKSProduced(double TempKer, double FFBProcessed)
        {
            return Math.Round(TempKer / 100 * FFBProcessed,2); 
        }
        public double PKSPersenFFB(double PKSProduced, double FFBProcessed)
        {
            return Math.Round(PKSProduced / FFBProcessed * 100,2); 
        }
    }
}
