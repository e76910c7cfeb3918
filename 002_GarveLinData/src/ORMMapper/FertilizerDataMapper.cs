/*
 * Builds supplier fertiliser source models from the rows of a DataTable, one model per row whose
 * Source cell has text. Text columns are copied through getString, and distances and the
 * consumption value go through getDouble. The Type text is looked up in the caller's sorted list
 * of fertiliser names to get its long key. Each row sits in its own try block, so any throw drops
 * that row only.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.ORMMapper
{
    public static class FertilizerDataMapper
    {

        

        public static List<FFBSupplierFertiliserSourceModel> Convert(DataTable dt, SortedList<long, string> defaultFertilizerval)
        {
            List<FFBSupplierFertiliserSourceModel> list = new List<FFBSupplierFertiliserSourceModel>();
            FFBSupplierFertiliserSourceModel model;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    model = new FFBSupplierFertiliserSourceModel();
                    // DBNull reads as empty text, so a blank Source cell skips the row without an
                    // exception.
                    if (getString(dr["Source"])!=null && getString(dr["Source"])!="")
                    {
                        model.FertiliserSourceName = getString(dr["Source"]);
                        model.LocalPort = getString(dr["Local Port"]);
                        // OriginPort takes the same Source text as FertiliserSourceName, not a
                        // separate column.
                        model.OriginPort = getString(dr["Source"]);
                        model.FertiliserStorage = getString(dr["Fertiliser Storage"]);
                        // Blank or non-numeric distance and value cells parse to 0 rather than
                        // dropping the row.
                        model.ShippingDistance = getDouble(dr["Shipping Distance"]);
                        model.RoadTransportDistance = getDouble(dr["Road Transport Distance"]);
                        model.FertiliserConsumptionValue = getDouble(dr["Value"]);
                        // The Type text must equal a list value exactly. Unmatched or empty types
                        // throw, which drops the row.
                        model.FertiliserType = byNameTypeId(defaultFertilizerval, getString(dr["Type"]));
                        list.Add(model);

                    }

                }
                catch (Exception ex) { }
            }

            return list;
        }

        /// <summary>
        /// Scans in ascending key order and returns the first key whose value equals name; throws
        /// when none does.
        /// </summary>
        private static long byNameTypeId(SortedList<long, string> defaultFertilizerval, string name)
        {
            foreach (KeyValuePair<long, string> kvp in defaultFertilizerval)
            {
                if (name.Equals(kvp.Value))
                {
                    return kvp.Key;

                }
            }
            throw new KeyNotFoundException(name);
        }

        /// <summary>
        /// A null value throws inside ToString, and the catch returns "" in its place.
        /// </summary>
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
    }
}
