namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Default Value of Fertiliser Model
    /// </summary>
    public class DefaultValueFertiliserModel
    {
        /// <summary>
        /// ID variable
        /// </summary>
        public decimal ID { get;set; }

        /// <summary>
        /// ShortName variable
        /// </summary>
        public string ShortName { get;set; }

        /// <summary>
        /// CommonName variable
        /// </summary>
        public string CommonName { get;set; }

        /// <summary>
        /// ScientificName variable
        /// </summary>
        public string ScientificName { get;set; }

        /// <summary>
        /// ChemicalFormula variable
        /// </summary>
        public string ChemicalFormula { get;set; }

        /// <summary>
        /// N variable
        /// </summary>
        public string N { get;set; }

        /// <summary>
        /// MgO variable
        /// </summary>
        public string MgO { get;set; }

        /// <summary>
        /// K2O variable
        /// </summary>
        public string K2O { get;set; }

        /// <summary>
        /// P2O5 variable
        /// </summary>
        public string P2O5 { get;set; }

        /// <summary>
        /// MaterialKgCO2et variable
        /// </summary>
        public string MaterialKgCO2et { get;set; }

        /// <summary>
        /// NLostThroughRunOff variable
        /// </summary>
        public string NLostThroughRunOff { get;set; }

        /// <summary>
        /// NLostThroughVolatilisation
        /// </summary>
        public string NLostThroughVolatilisation { get;set; }

        /// <summary>
        /// Reference variable
        /// </summary>
        public string Reference { get;set; }

        /// <summary>
        /// NFromUrea variable
        /// </summary>
        public int NFromUrea { get;set; }

        /// <summary>
        /// NFromAmmoniumNitrate variable
        /// </summary>
        public int NFromAmmoniumNitrate { get;set; }

        /// <summary>
        /// NFromAmmoniumSulphate variable
        /// </summary>
        public int NFromAmmoniumSulphate { get;set; }

        /// <summary>
        /// NFromAmmoniumChloride variable
        /// </summary>
        public int NFromAmmoniumChloride { get;set; }

        /// <summary>
        /// NFromDiammoniumPhosphate variable
        /// </summary>
        public int NFromDiammoniumPhosphate { get;set; }

        /// <summary>
        /// P2O5FromDiammoniumPhosphate variable
        /// </summary>
        public int P2O5FromDiammoniumPhosphate { get;set; }

        /// <summary>
        /// P2O5FromTripleSuperPhosphate variable
        /// </summary>
        public int P2O5FromTripleSuperPhosphate { get;set; }

        /// <summary>
        /// P2O5FromRockPhosphate variable
        /// </summary>
        public int P2O5FromRockPhosphate { get;set; }

        /// <summary>
        /// K2OFromPotassiumChloride
        /// </summary>
        public int K2OFromPotassiumChloride { get;set; }

        /// <summary>
        /// K2OFromPotassiumSulphate variable
        /// </summary>
        public int K2OFromPotassiumSulphate { get;set; }

        /// <summary>
        /// Ca variable
        /// </summary>
        public string Ca { get;set; }

        /// <summary>
        /// S variable
        /// </summary>
        public string S { get;set; }

        /// <summary>
        /// CuO variable
        /// </summary>
        public string CuO { get;set; }

        /// <summary>
        /// FeSO4 variable
        /// </summary>
        public string FeSO4 { get;set; }

        /// <summary>
        /// B2O3 variable
        /// </summary>
        public string B2O3 { get;set; }

        /// <summary>
        /// ZnO variable
        /// </summary>
        public string ZnO { get;set; }

        /// <summary>
        /// millAssessmentId variable
        /// </summary>
        public int millAssessmentId { get;set; }
    }
}
