/*
 * Supplies default fertiliser emission factors and turns percentage contents into emission totals.
 * The N, P2O5 and K2O factors add up the factors of the selected sources, or fall back to an
 * unweighted average when none is selected; the other nutrients use fixed values. Direct and
 * indirect N2O come from the N content, are added together, and are converted with a caller-given
 * GWP.
 */
namespace GarveLin.Data.Formula
{
    public class DefaultValueFertiliserFormula
    {
        /// <summary>
        /// Selected sources are added, not averaged: urea plus ammonium nitrate gives 11.8.
        /// </summary>
        public double SumN(bool NFromUrea, bool NFromAmmoniumNitrate, bool NFromAmmoniumSulphate, bool NFromAmmoniumChloride, bool NFromDiammoniumPhosphate)
        {
            double Urea = 3.3;
            double AmmoniumNitrate = 8.5;
            double AmmoniumSulphate = 2.7;
            double AmmoniumChloride = 1;
            double Diammoniumphosphate = 7;
            double average = (Urea + AmmoniumNitrate + AmmoniumSulphate + AmmoniumChloride + Diammoniumphosphate) / 5;
            double sum = 0;
            if (NFromUrea)
                    sum += Urea;
            if (NFromAmmoniumNitrate)
                    sum += AmmoniumNitrate;
            if (NFromAmmoniumSulphate)
                    sum += AmmoniumSulphate;
            if (NFromAmmoniumChloride)
                    sum += AmmoniumChloride;
            if (NFromDiammoniumPhosphate)
                    sum += Diammoniumphosphate;

            // With nothing selected, the result is the average of all five factors, 22.5 / 5 =
            // 4.5, so this method never returns 0.
            if (sum == 0)
                    sum = average;
            
                return sum;
        }

        public double SumP2O5(bool P2O5FromDiammoniumPhospate, bool P2O5FromTripleSuperPhosphate, bool P2O5FromRockPhosphate)
        {
            double Diammoniumphospate = 2.7;
            double TripleSuperPhosphate = 2;
            double RockPhosphate = 0.2;
            double average = (Diammoniumphospate + TripleSuperPhosphate + RockPhosphate) / 3;

            double sum = 0;
            if (P2O5FromDiammoniumPhospate)
                    sum += Diammoniumphospate;
            if (P2O5FromTripleSuperPhosphate)
                    sum += TripleSuperPhosphate;
            if (P2O5FromRockPhosphate)
                    sum += RockPhosphate;
            // Same fallback as SumN: (2.7 + 2 + 0.2) / 3 ≈ 1.633 when no source is selected.
            if (sum == 0)
            {
                sum = average;
            }
            return sum;
        }

        public double SumK2O(bool K2OFromPotassiumChloride, bool K2OFromPotassiumSulphate)
        {
            double PotassiumChloride = 0.5;
            double PotassiumSulphate = 1.4;
            double average = (PotassiumChloride+ PotassiumSulphate) / 2;
            double sum = 0;
            if (K2OFromPotassiumChloride)
            {
                sum += PotassiumChloride;
            }
          

            if (K2OFromPotassiumSulphate)
            {
                sum += PotassiumSulphate;
            }
           
            // No source selected gives (0.5 + 1.4) / 2 = 0.95.
            if (sum == 0)
            {
                sum = average;
            }
            return sum;
        }

        /// <summary>
        /// This method and the factor methods after it take no inputs and return constants; SumS
        /// returns 0, so any S content adds nothing to the material total.
        /// </summary>
        public double SumMgO()
	    {
            return 1;
	     }

        public double SumCa()
        {
            return 0.9;
        }

        public double SumS()
        {
            return 0;
        }

        public double SumCuO()
        {
            return 1.9;
        }

        public double SumFeSO4()
        {
            return 0.2;
        }

        public double SumB2O3()
        {
            return 1.8;
        }

        public double SumZnO()
        {
            return 2.9;
        }

        /// <summary>
        /// Each content parameter is a percentage, divided by 100 and multiplied by its paired
        /// factor before the 1000 scale; for example, N = 46 with SumN = 3.3 and everything else 0
        /// gives 1000 × 0.46 × 3.3 = 1518.
        /// </summary>
        public double CO2EmissionsMaterialKgCO2et(
            double N,
            double SumN,
            double P2O5,
            double SumP2O5,
            double K2O,
            double SumK2O,
            double MgO,
            double SumMgO,
            double Ca,
            double sumCa,
            double S,
            double sumS,
            double CuO,
            double sumCuO,
            double FeS04,
            double SumFeSO4,
            double B2O3,
            double SumB2O3,
            double ZnO,
            double SumZnO
            )
        {
            return 1000 * (N / 100 * SumN + P2O5 / 100 * SumP2O5 + K2O / 100 * SumK2O + MgO / 100 * SumMgO + Ca / 100 * sumCa + S / 100 * sumS + CuO / 100 * sumCuO + FeS04 / 100 * SumFeSO4 + B2O3 / 100 * SumB2O3 + ZnO / 100 * SumZnO);
        }

        public double DirectEmissionKgN2Ot(double N, double DirectN2OProduction)
        {
            // Uses the same percent-to-fraction and ×1000 scaling as the material total; for
            // example, N = 46 with DirectN2OProduction = 0.01 gives 460 × 0.01 × 1.57 = 7.222.
            return 1000 * N / 100 * DirectN2OProduction * 1.57;
        }

        /// <summary>
        /// NLost and NVolatil are percentages too; each weights its own production factor before
        /// the shared 1000 × N / 100 and 1.57 scaling.
        /// </summary>
        public double IndirectEmissionKgN2Ot(double N, double NLost, double IndirectN2OProductionRunOff, double NVolatil, double IndirectN2OProductionVolatil)
        {
            return 1000 * N / 100 * (NLost / 100 * IndirectN2OProductionRunOff + NVolatil / 100 * IndirectN2OProductionVolatil) * 1.57;
        }

        public double TotalEmissionKgN2Ot(double DirectEmission, double IndirectEmission)
        {
            return DirectEmission + IndirectEmission;
        }

        /// <summary>
        /// Multiplies the N2O total by the GWP the caller supplies; nothing in this class fixes its
        /// value.
        /// </summary>
        public double KgCO2etFertiliserEnrichment(double totalEmission, double GWP)
        {
            return totalEmission * GWP;
        }

    }
}
