/*
 * Builds default fertiliser models from a DataTable, stamping each with the caller's mill
 * assessment id and deriving a material emission value through the supplied formula object. A row
 * is kept when its acronym cell has text. Its nutrient percentages are stored as strings, and the
 * three source columns become 0/1 flags. getMaterialKgCO2Value then reads those flags and strings
 * back from the model, asks the formula for each nutrient's sum and passes the percentage and sum
 * pairs to CO2EmissionsMaterialKgCO2et. A row that throws before it is added is dropped, while a
 * failed emission calculation only yields "0".
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.Formula;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.ORMMapper
{
    public static class FertilizerDefaultsMapper
    {


        public static List<DefaultValueFertiliserModel> Convert(DataTable dt, int millAssessmentId, DefaultValueFertiliserFormula defaultValueFertiliserFormula)
        {
            List<DefaultValueFertiliserModel> list = new List<DefaultValueFertiliserModel>();
            DefaultValueFertiliserModel model;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    model = new DefaultValueFertiliserModel();
                    // A blank acronym, read from DBNull as empty text, skips the row.
                    if (dr["Acronym *"] != null && dr["Acronym *"].ToString() != "") {
                        model.millAssessmentId = millAssessmentId;
                        // The acronym is the short name, as in the custom fertiliser form.
                        model.CommonName = getString(dr["Common Name *"]);
                        model.ShortName = getString(dr["Acronym *"]);
                        // Percentages stay as text here and are parsed only in
                        // getMaterialKgCO2Value, so a blank cell is stored as "" and turns that
                        // row's emission value into "0".
                        model.N = getString(dr["%N"]);
                        model.MgO = getString(dr["%MgO"]);
                        model.K2O = getString(dr["%K2O"]);
                        model.P2O5 = getString(dr["%P2O5"]);
                        model.Ca = getString(dr["Ca"]);
                        model.S = getString(dr["%S"]);
                        model.CuO = getString(dr["CuO"]);
                        model.FeSO4 = getString(dr["FeSO4"]);
                        model.B2O3 = getString(dr["B2O3"]);
                        model.ZnO = getString(dr["ZnO"]);
                        // Both loss figures are the same fixed strings for every imported row; no
                        // column is read for them.
                        model.NLostThroughRunOff = "30";
                        model.NLostThroughVolatilisation = "10";
                        // Each flag is 1 only for an exact text match. Because one cell is
                        // compared with distinct strings, at most one N flag, one P2O5 flag and
                        // one K2O flag is set per row; any other text, including a different case
                        // or spacing, leaves the whole group at 0.
                        model.NFromUrea = "N From Urea".Equals(getString(dr["N source"])) ? 1 : 0;
                        model.NFromAmmoniumNitrate = "N From Ammonium Nitrate".Equals(getString(dr["N source"])) ? 1 : 0;
                        model.NFromAmmoniumSulphate = "N From Ammonium Sulphate".Equals(getString(dr["N source"])) ? 1 : 0;
                        model.NFromAmmoniumChloride = "N From Ammonium Cloride".Equals(getString(dr["N source"])) ? 1 : 0;
                        model.NFromDiammoniumPhosphate = "N From Diammonium Phosphate".Equals(getString(dr["N source"])) ? 1 : 0;
                        model.P2O5FromDiammoniumPhosphate = "P2O5 From Diammonium Phosphate".Equals(getString(dr["P2O5 source"])) ? 1 : 0;
                        model.P2O5FromTripleSuperPhosphate = "P2O5 From Triple Superphosphate".Equals(getString(dr["P2O5 source"])) ? 1 : 0;
                        model.P2O5FromRockPhosphate = "P2O5 From Phosphate Rock".Equals(getString(dr["P2O5 source"])) ? 1 : 0;
                        model.K2OFromPotassiumChloride = "K2O From Potassium Cloride".Equals(getString(dr["K2O source"])) ? 1 : 0;
                        model.K2OFromPotassiumSulphate = "K2O From Potassium Sulphate".Equals(getString(dr["K2O source"])) ? 1 : 0;
                        // This must run after every percentage and flag above is set, because the
                        // emission calculation reads them back from the model.
                        model.MaterialKgCO2et = getMaterialKgCO2Value(model, defaultValueFertiliserFormula);
                        model.Reference = "";
                        list.Add(model);
                    }

                }
                catch (Exception ex) { }
            }

            return list;
        }

        private static string getString(object obj)
        {
            try
            {
                return obj.ToString();
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        private static double getDouble(object obj)
        {
            try
            {
                return double.Parse(obj.ToString());
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        /// <summary>
        /// Passes each flag group to its Sum method as booleans and takes the sums for the other
        /// nutrients without arguments. Each parsed percentage is then paired with its sum in the
        /// call to CO2EmissionsMaterialKgCO2et.
        /// </summary>
        private static string getMaterialKgCO2Value(DefaultValueFertiliserModel defaultValueFertiliserModel, DefaultValueFertiliserFormula defaultValueFertiliserFormula)
        {
            try
            {
                var sumN = defaultValueFertiliserFormula.SumN(defaultValueFertiliserModel.NFromUrea == 1,
                    defaultValueFertiliserModel.NFromAmmoniumNitrate == 1,
                    defaultValueFertiliserModel.NFromAmmoniumSulphate == 1,
                    defaultValueFertiliserModel.NFromAmmoniumChloride == 1,
                    defaultValueFertiliserModel.NFromDiammoniumPhosphate == 1
                    );


                var sumP2O5 = defaultValueFertiliserFormula.SumP2O5(
                    defaultValueFertiliserModel.P2O5FromDiammoniumPhosphate == 1,
                    defaultValueFertiliserModel.P2O5FromTripleSuperPhosphate == 1,
                    defaultValueFertiliserModel.P2O5FromRockPhosphate == 1
                    );

                var sumK2O = defaultValueFertiliserFormula.SumK2O(
                    defaultValueFertiliserModel.K2OFromPotassiumChloride == 1,
                    defaultValueFertiliserModel.K2OFromPotassiumSulphate == 1
                    );

                var sumMgO = defaultValueFertiliserFormula.SumMgO();
                var sumCa = defaultValueFertiliserFormula.SumCa();
                var sumS = defaultValueFertiliserFormula.SumS();
                var sumCuO = defaultValueFertiliserFormula.SumCuO();
                var sumFeSO4 = defaultValueFertiliserFormula.SumFeSO4();
                var sumB2O3 = defaultValueFertiliserFormula.SumB2O3();
                var sumZnO = defaultValueFertiliserFormula.SumZnO();








                // double.Parse uses the current culture and throws on empty or non-numeric text.
                // Any such throw, or one from the formula, is caught below, and the row still gets
                // added with "0".
                var val = defaultValueFertiliserFormula.CO2EmissionsMaterialKgCO2et(
                    double.Parse(defaultValueFertiliserModel.N),
                    sumN,
                    double.Parse(defaultValueFertiliserModel.P2O5),
                    sumP2O5,
                    double.Parse(defaultValueFertiliserModel.K2O),
                    sumK2O,
                    double.Parse(defaultValueFertiliserModel.MgO),
                    sumMgO,
                    double.Parse(defaultValueFertiliserModel.Ca),
                    sumCa,
                    double.Parse(defaultValueFertiliserModel.S),
                    sumS,
                    double.Parse(defaultValueFertiliserModel.CuO),
                    sumCuO,
                    double.Parse(defaultValueFertiliserModel.FeSO4),
                    sumFeSO4,
                    double.Parse(defaultValueFertiliserModel.B2O3),
                    sumB2O3,
                    double.Parse(defaultValueFertiliserModel.ZnO),
                    sumZnO
                    );
                return val.ToString();
            }
            catch (Exception ex)
            {
                return "0";
            }
        }
    }
}
