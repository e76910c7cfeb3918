/*
 * Turns OleDb query results into lists of UserCommentModel and PreviousLucVM, reading each reader
 * forward until Read returns false. Each row is built in its own try block, so a row with a
 * missing column or a failing conversion is skipped and the other rows are kept. The private
 * helpers turn failed conversions into "" or 0 rather than throwing.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace GarveLin.Data.ORMMapper
{
    public static class DefValLucMapper
    {

        public static List<UserCommentModel> ConvertUserComment(OleDbDataReader dr)
        {
            List<UserCommentModel> list = new List<UserCommentModel>();
            // The reader is read to its end here, so a second call on the same reader returns an
            // empty list.
            while (dr.Read())
            {
                try
                {
                    UserCommentModel model = new UserCommentModel();
                    // A row is kept only when ID parses to a nonzero integer; an ID of 0, a DBNull
                    // cell or text such as "7.5" all give 0 and drop the row.
                    if (getInt(dr["ID"]) != 0)
                    {
                        model.ID = getInt(dr["ID"]);
                        model.comment_constants = getString(dr["comment_constants"]);
                        model.jhi_comment = getString(dr["jhi_comment"]);
                        model.mill_assessment_id = getInt(dr["mill_assessment_id"]);
                        model.created_by_id = getInt(dr["created_by_id"]);
                        model.index_id = getInt(dr["index_id"]);
                        model.user_name = getString(dr["user_name"]);
                        list.Add(model);
                    }

                }
                catch (Exception ex)
                {
                }
            }

            return list;
        }
            
        public static List<PreviousLucVM> Convert(OleDbDataReader dr)
        {
            List<PreviousLucVM> list = new List<PreviousLucVM>();
            while (dr.Read())
            {
                try
                {
                    PreviousLucVM model = new PreviousLucVM();
                    if (getInt(dr["a.ID"]) != 0)
                    {
                        model.ID = getInt(dr["a.ID"]);
                        model.Type = getString(dr["Type"]);
                        model.reference = getString(dr["a.Reference"]);
                        model.tcHa = getDouble(dr["a.tCHa"]);
                        model.tCO2Ha = getDouble(dr["a.tCO2Ha"]);
                        model.AllowCustom = getInt(dr["AllowCustom"]);
                        // Rows start hidden and are shown only when AllowCustom is 1 or ID is
                        // above 100: ID 42 with AllowCustom 0 stays Hidden, while ID 101, or
                        // AllowCustom 1, gives Visible.
                        model.visible = System.Windows.Visibility.Hidden;
                        if (model.AllowCustom == 1 || model.ID > 100) {
                            model.visible = System.Windows.Visibility.Visible;
                        }
                        list.Add(model);
                    }

                }
                catch (Exception ex)
                {
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the key of the first entry, in ascending key order, whose value equals name
        /// exactly, and 1 when none does.
        /// </summary>
        private static int byNameTypeId(SortedList<int, string> defaultFertilizerval, string name)
        {
            foreach (KeyValuePair<int, string> kvp in defaultFertilizerval)
            {
                if (name.Equals(kvp.Value))
                {
                    return kvp.Key;

                }
            }
            return 1;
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
        /// int.Parse fails on the empty text of a DBNull cell or on decimal text such as "7.5", and
        /// both give 0.
        /// </summary>
        private static int getInt(object obj)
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
