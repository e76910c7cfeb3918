/*
 * Builds SupplierPlantingDataVM lists from DataTable rows, one item per accepted row, in row
 * order. Convert(dt) and Convert2 read tables whose columns carry the model's own names; Convert2
 * fills only the area, land-use, year and soil fields. Convert(dt, dtLUC) reads tables with
 * human-readable headers, turns conservation and land-use names into ids through
 * conservationTypeId and getLUCId, and computes gross area when it is absent. Cell values pass
 * through getDoubleValue and getIntValue, which map unparsable or blank cells to 0.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.ORMMapper
{
    public static class PlantingDataMapper
    {
        public static List<SupplierPlantingDataVM> Convert(DataTable dt)
        {
            List<SupplierPlantingDataVM> list = new List<SupplierPlantingDataVM>();
            SupplierPlantingDataVM item;
            foreach (DataRow dr in dt.Rows)
            {
                item = new SupplierPlantingDataVM();
                // PlantingDataID, SupplierListID and ConservationType use int.Parse directly, so a
                // blank or non-numeric cell in any of them throws out of the whole conversion,
                // unlike fields read through getIntValue.
                item.PlantingDataID = dr["PlantingDataID"] != null ? int.Parse(dr["PlantingDataID"].ToString()) : 0;
                item.SupplierListID = dr["SupplierListID"] != null ? int.Parse(dr["SupplierListID"].ToString()) : 0;
                item.FieldID = dr["FieldID"] != null ? dr["FieldID"].ToString() : "";
                item.GrossHa = dr["GrossHa"] != null ? getDoubleValue(dr["GrossHa"]) : 0;
                item.ConservationHa = dr["ConservationHa"] != null ? getDoubleValue(dr["ConservationHa"]) : 0;
                item.ConservationType = dr["ConservationType"] != null ? int.Parse(dr["ConservationType"].ToString()) : 0;
                item.OtherLU = dr["OtherLU"] != null ? getDoubleValue(dr["OtherLU"]) : 0;
                item.PlantedArea = dr["PlantedArea"] != null ? getDoubleValue(dr["PlantedArea"]) : 0;
                item.PreviousLU = dr["PreviousLU"] != null ? getIntValue(dr["PreviousLU"]) : 0;
                item.YearPlanted = dr["YearPlanted"] != null ? getIntValue(dr["YearPlanted"]) : 0;
                item.pPeat = dr["%Peat"] != null ? getDoubleValue(dr["%Peat"]) : 0;
                item.pMineral = dr["%Mineral"] != null ? getDoubleValue(dr["%Mineral"]) : 0;
                item.PeatDefaultValue = dr["PeatDefaultValue"] != null ? getDoubleValue(dr["PeatDefaultValue"]) : 0;
                item.PeatManagementValue = dr["PeatManagementValue"] != null ? getDoubleValue(dr["PeatManagementValue"]) : 0;
                item.Age = dr["Age"] != null ? getIntValue(dr["Age"]) : 0;
                // Read without parsing; a database null becomes an empty string through ToString.
                item.ConservationTypeName = dr["ConservationTypeName"].ToString();
                item.PreviousLUName = dr["PreviousLUName"].ToString();
                item.TCO2Ha = dr["tCO2Ha"] != null ? getDoubleValue(dr["tCO2Ha"]) : 0;
                item.CustomTCO2Ha = dr["CustomtCO2Ha"] != null ? getDoubleValue(dr["CustomtCO2Ha"]) : 0;
                item.UserComment = dr["UserComment"].ToString();
                item.pOfOtherLand = dr["%ofOtherLandUse"] != null ? getDoubleValue(dr["%ofOtherLandUse"]) : 0;
                // A blank, unparsable or 0 selection falls back to PreviousLU, so UserSelectedLUC
                // is 0 only when PreviousLU is also 0.
                item.UserSelectedLUC = dr["UserSelectedLUC"] != null && getIntValue(dr["UserSelectedLUC"]) != 0? getIntValue(dr["UserSelectedLUC"]) : item.PreviousLU;
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Fields not set here keep the model's defaults.
        /// </summary>
        public static List<SupplierPlantingDataVM> Convert2(DataTable dt)
        {
            List<SupplierPlantingDataVM> list = new List<SupplierPlantingDataVM>();
            SupplierPlantingDataVM item;
            foreach (DataRow dr in dt.Rows)
            {
                item = new SupplierPlantingDataVM();
                item.PlantingDataID = dr["PlantingDataID"] != null ? int.Parse(dr["PlantingDataID"].ToString()) : 0;
                item.SupplierListID = dr["SupplierListID"] != null ? int.Parse(dr["SupplierListID"].ToString()) : 0;
                item.FieldID = dr["FieldID"] != null ? dr["FieldID"].ToString() : "";
                item.GrossHa = dr["GrossHa"] != null ? getDoubleValue(dr["GrossHa"]) : 0;
                item.ConservationHa = dr["ConservationHa"] != null ? getDoubleValue(dr["ConservationHa"]) : 0;
                item.ConservationType = dr["ConservationType"] != null ? int.Parse(dr["ConservationType"].ToString()) : 0;
                item.OtherLU = dr["OtherLU"] != null ? getDoubleValue(dr["OtherLU"]) : 0;
                item.PlantedArea = dr["PlantedArea"] != null ? getDoubleValue(dr["PlantedArea"]) : 0;
                item.PreviousLU = dr["PreviousLU"] != null ? getIntValue(dr["PreviousLU"]) : 0;
                item.YearPlanted = dr["YearPlanted"] != null ? getIntValue(dr["YearPlanted"]) : 0;
                item.pPeat = dr["%Peat"] != null ? getDoubleValue(dr["%Peat"]) : 0;
                item.pMineral = dr["%Mineral"] != null ? getDoubleValue(dr["%Mineral"]) : 0;
                list.Add(item);
            }
            return list;
        }

        public static List<SupplierPlantingDataVM> Convert(DataTable dt, DataTable dtLUC)
        {
            List<SupplierPlantingDataVM> list = new List<SupplierPlantingDataVM>();
            SupplierPlantingDataVM item;
            DataColumnCollection columns = dt.Columns;
            foreach (DataRow dr in dt.Rows)
            {
                // Any exception in a row, such as a missing header or a failed parse, drops that
                // row silently, and the loop goes on to the next row.
                try
                {
                    // Rows whose Year Planted is blank, unparsable or 0 are skipped, so blank rows
                    // produce no item.
                    if (dr["Year Planted"] != null && getIntValue(dr["Year Planted"]) != 0)
                    {
                        item = new SupplierPlantingDataVM();
                        item.FieldID = dr["Field ID"] != null ? dr["Field ID"].ToString() : "";
                        item.ConservationHa = dr["Conservation area (ha)"] != null ? getDoubleValue(dr["Conservation area (ha)"]) : 0;
                        item.ConservationType = dr["Conservation Type"] != null ? conservationTypeId( dr["Conservation Type"].ToString() ): 0;
                        item.OtherLU = dr["Other Land Use"] != null ? getDoubleValue(dr["Other Land Use"]) : 0;
                        item.PlantedArea = dr["Planted area (ha)"] != null ? getDoubleValue(dr["Planted area (ha)"]) : 0;
                        // Land-use names resolve to ids in dtLUC; unknown names become id 1 (see
                        // getLUCId).
                        item.PreviousLU = dr["Previous Land Use"] != null ? getLUCId(dtLUC, dr["Previous Land Use"].ToString()) : 0;
                        // No separate user choice is read from these rows, so the selection starts
                        // equal to the previous land use.
                        item.UserSelectedLUC = item.PreviousLU;
                        item.YearPlanted = dr["Year Planted"] != null ? getIntValue(dr["Year Planted"]) : 0;
                        item.pPeat = dr["%Peat"] != null ? getDoubleValue(dr["%Peat"]) : 0;
                        item.pMineral = dr["%Mineral"] != null ? getDoubleValue(dr["%Mineral"]) : 0;
                        if (columns.Contains("Gross Ha") || columns.Contains("Gross Ha#"))
                        {
                            // When both headers exist, "Gross Ha#" is used.
                            string grossColumn = columns.Contains("Gross Ha#") ? "Gross Ha#" : "Gross Ha";
                            item.GrossHa = dr[grossColumn] != null ? getDoubleValue(dr[grossColumn]) : item.ConservationHa + item.PlantedArea + item.OtherLU;
                        }
                        else
                        {
                            // Without a gross column, gross area is the sum of its parts; for
                            // example, 2 conservation + 10 planted + 1 other = 13 ha.
                            item.GrossHa = item.ConservationHa + item.PlantedArea + item.OtherLU;
                        }
                        list.Add(item);
                    }
                }
                catch (Exception)
                {
                }
            }
            return list;
        }

        /// <summary>
        /// Matching is exact and case-sensitive through culture-aware CompareTo: "Forested" gives
        /// 1, "Non-forested" gives 2, and anything else, including "forested" or a name with extra
        /// spaces, gives 0.
        /// </summary>
        private static int conservationTypeId( string conservationName)
        {
            if( conservationName.CompareTo("Forested")==0)
            {
                return 1;
            }else if( conservationName.CompareTo("Non-forested")==0)
            {
                return 2;
            }
            else{
                return 0;
            }
        }

        /// <summary>
        /// Scans dt for the first row whose column 1 equals lucName and returns that row's column 0
        /// parsed as an int; with no match it returns 1, not 0, so unknown names map to that id.
        /// </summary>
        private static int getLUCId( DataTable dt, string lucName)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][1].ToString().CompareTo(lucName) == 0)
                {
                    return int.Parse(dt.Rows[i][0].ToString());
                }
            }
            return 1;
        }


        /// <summary>
        /// Parses with the current culture's number format; a null object, DBNull (empty text) or
        /// bad text is caught and returns 0, so callers cannot tell a real 0 from a failed parse.
        /// </summary>
        private static double getDoubleValue(object obj)
        {
            try
            {
                return double.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the same catch-all as getDoubleValue; text with a fraction, such as "3.0", fails
        /// int.Parse and returns 0.
        /// </summary>
        private static int getIntValue(object obj)
        {
            try
            {
                return int.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

    }

}
