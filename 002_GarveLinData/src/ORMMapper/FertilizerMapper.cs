/*
 * Turns a DataTable of field fuel rows into models that hold a fuel type key and a numeric value.
 * The Type text is resolved against the caller's sorted list of fuel names. Each row is processed
 * in its own try block, so a throw affects only that row.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.ORMMapper
{
    public class FertilizerMapper
    {
        /// <summary>
        /// Rows with an empty Value are skipped. Rows whose Type is not in fuelTypeList are dropped.
        /// </summary>
        public static List<FFBSupplierFieldFuelModel> Convert(DataTable dt, SortedList<int, string> fuelTypeList)
        {
            List<FFBSupplierFieldFuelModel> list = new List<FFBSupplierFieldFuelModel>();
            FFBSupplierFieldFuelModel model;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    model = new FFBSupplierFieldFuelModel();
                    // Blank values, including DBNull, which reads as empty text, are filtered here
                    // before the type lookup runs.
                    if (getString(dr["Value"]) != null && getString(dr["Value"]) != "")
                    {
                        model = new FFBSupplierFieldFuelModel();
                        // With a list {1: "A", 2: "B"}, a Type of "B" gives FuelType 2.
                        model.FuelType = byNameTypeId(fuelTypeList, getString(dr["Type"]));
                        // A non-numeric but non-empty Value passes the check above and is stored
                        // as 0.
                        model.FieldFuelValue = getDouble(dr["Value"]);
                        list.Add(model);

                    }

                }
                catch (Exception ex) { }
            }

            return list;
        }

        /// <summary>
        /// Returns the first key in ascending order whose value equals name. An unknown type throws,
        /// so Convert drops its row.
        /// </summary>
        private static int byNameTypeId(SortedList<int, string> fuelTypeList, string name)
        {
            foreach (KeyValuePair<int, string> kvp in fuelTypeList)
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
