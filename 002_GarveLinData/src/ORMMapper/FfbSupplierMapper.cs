/*
 * Maps two DataTables of FFB supplier rows, one into oil mill models and one into collection
 * centre models, keeping only rows whose Name cell has text. Oil mill rows turn their Type text
 * into the numeric codes 1 and 2. Both methods copy one numeric column into two model properties.
 * Every row is wrapped in its own try block, so a missing column or other throw drops just that
 * row.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.ORMMapper
{
    public class FfbSupplierMapper
    {

        public static List<FFBSupplierOilMillModel> ConvertToOilMill(DataTable dt)
        {
            List<FFBSupplierOilMillModel> list = new List<FFBSupplierOilMillModel>();
            FFBSupplierOilMillModel model;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    model = new FFBSupplierOilMillModel();
                    if (getString(dr["Name"]) != null && getString(dr["Name"]) != "")
                    {
                        model.FFBOilMillName = getString(dr["Name"]);
                        // Association holds the same code as Type, but as text: "1" or "2".
                        model.Association = byNameTypeId(getString(dr["Type"])).ToString();
                        model.Type = byNameTypeId(getString(dr["Type"]));
                        // Both value properties take the same FFB Supplied (t/yr) cell; a blank or
                        // non-numeric cell gives 0.
                        model.FFBOilMillValue = getDouble(dr["FFB Supplied (t/yr)"]);
                        model.OilMillValue = getDouble(dr["FFB Supplied (t/yr)"]);
                        list.Add(model);

                    }

                }
                catch (Exception ex) { }
            }

            return list;
        }

        public static List<FFBSupplierCollectionCenterModel> ConvertToCollectionCenter(DataTable dt)
        {
            List<FFBSupplierCollectionCenterModel> list = new List<FFBSupplierCollectionCenterModel>();
            FFBSupplierCollectionCenterModel model;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    model = new FFBSupplierCollectionCenterModel();
                    if (getString(dr["Name"]) != null && getString(dr["Name"]) != "")
                    {
                        model.FFBCollectionCenterName = getString(dr["Name"]);
                        // As with oil mills, the Value cell fills both the value property and
                        // Amount.
                        model.FFBCollectionCenterValue = getDouble(dr["Value"]);
                        model.Amount = getDouble(dr["Value"]);
                        list.Add(model);

                    }

                }
                catch (Exception ex) { }
            }

            return list;
        }

        /// <summary>
        /// Only the exact text "Own Group" maps to 1; any other text, including a blank cell or a
        /// different case, maps to 2.
        /// </summary>
        private static int byNameTypeId(string name)
        {

            if (name.Equals("Own Group"))
            {
                return 1;
            }
            else
            {
                return 2;
            }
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
    }
}
