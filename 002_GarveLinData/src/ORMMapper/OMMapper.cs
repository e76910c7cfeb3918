/*
 * Fills lists of T by reflection, setting each public property from the column with the same name,
 * taken from either an OleDb reader or a DataTable. Properties come from the runtime type of the
 * passed sample object, and each row gets a fresh instance from T's parameterless constructor.
 * Every property assignment has its own try block. A missing column or a value that does not fit
 * leaves that property at its default, while the rest of the row is still mapped.
 */
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Reflection;

namespace GarveLin.Data.ORMMapper
{
    public class OMMapper<T>
    {


        /// <summary>
        /// Assigns reader values without conversion, so a column whose type differs from the
        /// property, or DBNull on a typed property, fails SetValue and leaves the default. The
        /// reader is read to its end.
        /// </summary>
        public List<T> MapObject(OleDbDataReader dataReader, T Object)
        {


            PropertyInfo[] properties = Object.GetType().GetProperties();
            List<T> objList = new List<T>();
            while (dataReader.Read())
            {
                T modelObject = (T)Activator.CreateInstance<T>();
                foreach (var propInfo in properties)
                {

                    Type t = propInfo.GetType();
                    try
                    {
                        if (dataReader[propInfo.Name.ToString()] != null)
                        {

                            var obj = dataReader[propInfo.Name.ToString()];
                        }

                        propInfo.SetValue(modelObject, dataReader[propInfo.Name.ToString()] != null ? dataReader[propInfo.Name.ToString()] : null, null);

                        propInfo.GetValue(modelObject, null);


                    }
                    catch (Exception ex) { var msg = ex.Message; }
                }
                objList.Add(modelObject);
            }

            return objList;
        }

        /// <summary>
        /// Unlike MapObject, this routes values through Converted, so Double properties get parsed
        /// numbers and a blank cell becomes 0 instead of a failed assignment.
        /// </summary>
        public List<T> MapDataTableToObject(DataTable dt, T Object)
        {


            PropertyInfo[] properties = Object.GetType().GetProperties();
            List<T> objList = new List<T>();
            foreach (DataRow dr in dt.Rows)
            {
                T modelObject = (T)Activator.CreateInstance<T>();
                foreach (var propInfo in properties)
                {

                    Type t = propInfo.GetType();
                    try
                    {
                        if (dr[propInfo.Name.ToString()] != null)
                        {

                            var obj = dr[propInfo.Name.ToString()];
                        }

                        propInfo.SetValue(modelObject, dr[propInfo.Name.ToString()] != null ? Converted(dr[propInfo.Name.ToString()], propInfo) : null, null);

                        propInfo.GetValue(modelObject, null);



                    }
                    catch (Exception ex) { var msg = ex.Message; }
                }
                objList.Add(modelObject);
            }

            return objList;
        }

        /// <summary>
        /// Matches on the property type's name, so only Double properties are parsed; nullable
        /// doubles and all other types receive the raw cell value.
        /// </summary>
        private static object Converted(object obj, PropertyInfo propInfo)
        {
            if (propInfo.PropertyType.Name == "double" || propInfo.PropertyType.Name == "Double")
            {
                return getDoubleValue(obj);
            }
            else
            {
                return obj;
            }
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
