/*
 * Maps peat management rows from a DataTable into view models and finds a parameter's ID by its
 * name. convert has no per-row catch, so a missing column throws out of the method and no list is
 * returned.
 */
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.ORMMapper
{
    public static class PeatManagementMapper
    {
        public static List<PeatManagementVM> convert(DataTable dt)
        {
            List<PeatManagementVM> list = new List<PeatManagementVM>();
            PeatManagementVM model;
            foreach (DataRow dr in dt.Rows)
            {
                model = new PeatManagementVM();
                // A nonzero PeatManagementValue wins; otherwise the default depth is used. A cell
                // of "0.6" gives 0.6, while a blank cell parses to 0 and falls back to
                // DefaultDepthOfWater.
                model.DefaultDeptOfWater = (dr["PeatManagementValue"]!=null && getDoubleValue(dr["PeatManagementValue"]) != 0) ? getDoubleValue(dr["PeatManagementValue"]) : getDoubleValue(dr["DefaultDepthOfWater"]);
                model.DefValue = getDoubleValue(dr["defValue"]);
                model.FieldID = dr["FieldID"].ToString();
                model.HalnPeat = getDoubleValue(dr["HaInPeat"]);
                model.ParameterName = dr["ParameterName"].ToString();
                model.PlantedArea = getDoubleValue(dr["PlantedArea"]);
                model.PlantingDataID = getIntValue(dr["PlantingDataID"]);
                model.pPeat = getDoubleValue(dr["%Peat"]);
                model.ParameterId = getIntValue(dr["ParameterId"]);
                
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Returns the ID of the first row whose ParameterName equals paramName exactly, or 1 when
        /// none does; an ID that is not an integer throws from int.Parse.
        /// </summary>
        public static int getPeatComboIdValueByName(DataTable dt, string paramName)
        {
            foreach(DataRow dr in dt.Rows)
            {
                if(paramName == dr["ParameterName"].ToString())
                {
                    return int.Parse(dr["ID"].ToString());
                }
            }
            return 1;
        }

        private static double getDoubleValue(object obj)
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

        private static int getIntValue(object obj)
        {
            try
            {
                return int.Parse(obj.ToString());
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

    }
}
