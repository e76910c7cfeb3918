/*
 * Reads and writes plantation default values, their per-language reference translations and
 * per-mill custom overrides through OLE DB. Each method builds its own connection from the
 * inherited ConnectionString and runs one SQL text taken from DefaultValueScript. It then either
 * fills a DataTable or executes a non-query, and no connection or command is kept between calls,
 * so the methods need no particular call order. Most operations come as Developer and Admin
 * variants, and many reads also have a User variant keyed by MillID, each with its own script.
 * Single-value reads return the first cell as a string and leave parsing to the caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using GarveLin.Data.DataModel;
using GarveLin.Data.Sql;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Implements IDefaultValuePlantationAccess on top of ConnectionAccess, which supplies
    /// ConnectionString. OLE DB binds text-command parameters by position, not by name. The order
    /// of the AddWithValue calls in every method must therefore match the order of the placeholders
    /// in the matching DefaultValueScript text; the "@" names only label them.
    /// </summary>
    public class DefaultValuePlantationAccess : ConnectionAccess, IDefaultValuePlantationAccess
    {
        #region Function
        /// <summary>
        /// Returns the largest stored custom ID, or 0 when the result cell is empty. A DBNull
        /// cell's ToString is "", so a NULL result maps to 0, while a cell holding 41 yields "41"
        /// and parses to 41.
        /// </summary>
        public Int32 GetMaxCustomID()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                // Fill opens a closed connection itself and closes it again afterwards, so the
                // read methods need no explicit Open, unlike the write methods further down.
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetPlantationMaxCustomID;

                DataAdapter.Fill(dt);

                // If the query returns no rows, Rows[0] throws. A value that is not an integer in
                // Int32 range makes Int32.Parse throw instead of falling back to 0.
                return (dt.Rows[0][0].ToString() == "") ? 0 : Int32.Parse(dt.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Returns every developer-tier row the script yields for one language as a whole table.
        /// LanguageCode is the only bound value, so no mill or assessment narrows the result, and a
        /// language with no rows gives an empty table rather than an exception.
        /// </summary>
        public DataTable GetDefaultValuePlantationForDeveloper(String LanguageCode)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationForDeveloper;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                DataAdapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Admin-tier counterpart of the developer table read, with the same single LanguageCode
        /// parameter. Callers pick the tier by choosing the method, since nothing here switches on
        /// a role.
        /// </summary>
        public DataTable GetDefaultValuePlantationForAdmin(String LanguageCode)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationForAdmin;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                DataAdapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Per-mill view of the default values, with MillID and millAssessmentId narrowing the rows
        /// and LanguageCode choosing the translation.
        /// </summary>
        public DataTable GetDefaultValuePlantationForUser(Int32 MillID, String LanguageCode, Int32 millAssessmentId)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationForUser;
                // Parameters are added as MillID, MillAssessmentId, LanguageCode, which is not the
                // signature's order. Because binding is positional, this sequence has to follow
                // the placeholders in sqlGetDefaultValuePlantationForUser, and swapping two lines
                // would silently bind values to the wrong columns.
                DataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                DataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentId", millAssessmentId);
                DataAdapter.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                DataAdapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Reads one scalar: the first column of the first row, returned as text. An empty result
        /// makes Rows[0] throw, and a NULL cell comes back as "". The GWP100 and N2O getters that
        /// follow use the same pattern, differing only in script and, for the User variants, a
        /// bound MillID.
        /// </summary>
        public String GetGWP100OfN2OForDeveloper()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationGWP100OfN2OForDeveloper;

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Admin-tier GWP100 value, read with no parameters, so the script alone decides which row
        /// is returned.
        /// </summary>
        public String GetGWP100OfN2OForAdmin()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationGWP100OfN2OForAdmin;

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Per-mill GWP100 value keyed only by MillID, with no language or assessment filter. A
        /// mill with no matching row throws rather than returning a default.
        /// </summary>
        public String GetGWP100OfN2OForUser(Int32 MillID)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationGWP100OfN2OForUser;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Developer-tier direct N2O production factor as text. The caller must parse it and treat
        /// "" as a NULL in the database.
        /// </summary>
        public String GetDirectN2OProductionForDeveloper()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationDirectN2OProductionForDeveloper;

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Admin-tier direct N2O production factor, read with no parameters; same no-row and NULL
        /// behaviour as the other scalar getters.
        /// </summary>
        public String GetDirectN2OProductionForAdmin()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationDirectN2OProductionForAdmin;

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Per-mill direct N2O production factor, selected by MillID only.
        /// </summary>
        public String GetDirectN2OProductionForUser(Int32 MillID)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationDirectN2OProductionForUser;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Developer-tier indirect N2O run-off factor, using the same first-cell read as the
        /// getters above.
        /// </summary>
        public String GetIndirectN2OProductionRunOffForDeveloper()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationIndirectN2OProductionRunOffForDeveloper;

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Admin-tier indirect N2O run-off factor with no parameters.
        /// </summary>
        public String GetIndirectN2OProductionRunOffForAdmin()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationIndirectN2OProductionRunOffForAdmin;

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        public String GetIndirectN2OProductionRunOffForUser(Int32 MillID)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationIndirectN2OProductionRunOffForUser;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Developer-tier indirect N2O volatilisation factor, returned as the string form of the
        /// first cell.
        /// </summary>
        public String GetIndirectN2OProductionVolatilisationForDeveloper()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationIndirectN2OProductionVolatilisationForDeveloper;

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Admin-tier indirect N2O volatilisation factor, read with no parameters.
        /// </summary>
        public String GetIndirectN2OProductionVolatilisationForAdmin()
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationIndirectN2OProductionVolatilisationForAdmin;

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Per-mill indirect N2O volatilisation factor. As with every User scalar getter, a missing
        /// row surfaces as an exception to the caller.
        /// </summary>
        public String GetIndirectN2OProductionVolatilisationForUser(Int32 MillID)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationIndirectN2OProductionVolatilisationForUser;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);

                DataAdapter.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Returns the full result for one assessment as the script shapes it for a combo box. No
        /// matching rows gives an empty table, not an error.
        /// </summary>
        public DataTable GetFuelTypeListForComboBox(Int32 MillAssessmentId)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetFuelTypeListForComboBox;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentId", MillAssessmentId);

                DataAdapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Looks up one value for a supplier list and ID. Any exception, whether no row, a
        /// connection failure or a script error, becomes the string "0", so a caller cannot tell a
        /// stored zero from a failed lookup.
        /// </summary>
        public String GetValueByID(Int32 SupplierListID, Int32 ID)
        {
            try
            {
                DataTable dt = new DataTable();

                using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
                {
                    DataAdapter.SelectCommand = new OleDbCommand();
                    DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                    DataAdapter.SelectCommand.CommandType = CommandType.Text;
                    DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetValueByID;
                    DataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                    // IDs 15, 16 and 17 are remapped before binding (15 to 9, 16 to 10, 17 to 11),
                    // and every other ID, for example 12, passes through unchanged.
                    // GetValueByID(s, 16) and GetValueByID(s, 10) therefore query the same row.
                    DataAdapter.SelectCommand.Parameters.AddWithValue("@ID", (ID == 15) ? 9 : (ID == 16) ? 10 : (ID == 17) ? 11 : ID);
                    
                    DataAdapter.Fill(dt);
                    // A NULL cell yields "", which differs from the "0" returned from the catch
                    // below.
                    return dt.Rows[0][0].ToString();
                }
            }
            catch (Exception ex)
            {
                return "0";
            }
        }

        /// <summary>
        /// Returns the translated reference for one default value and language, or "" when no row
        /// exists. Unlike the scalar getters, an empty result is handled here instead of throwing.
        /// The cell is read by column name, so the script's result must expose a column called
        /// Reference.
        /// </summary>
        public String GetDefaultValuePlantationReferenceForDeveloper(Int32 ID, String LanguageCode)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationReferenceForDeveloper;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@ID", ID);
                DataAdapter.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                DataAdapter.Fill(dt);
                if (dt.Rows.Count == 0)
                {
                    // The "" here means only "no translation row". A row whose Reference is NULL
                    // also returns "", so the two cases look the same to the caller.
                    return "";
                }
                return dt.Rows[0]["Reference"].ToString();
            }
        }

        /// <summary>
        /// Admin-tier translated reference, with the same "" result for a missing row and the same
        /// by-name read of Reference.
        /// </summary>
        public String GetDefaultValuePlantationReferenceForAdmin(Int32 ID, String LanguageCode)
        {
            DataTable dt = new DataTable();

            using (OleDbDataAdapter DataAdapter = new OleDbDataAdapter())
            {
                DataAdapter.SelectCommand = new OleDbCommand();
                DataAdapter.SelectCommand.Connection = new OleDbConnection(this.ConnectionString);
                DataAdapter.SelectCommand.CommandType = CommandType.Text;
                DataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationReferenceForAdmin;
                DataAdapter.SelectCommand.Parameters.AddWithValue("@ID", ID);
                DataAdapter.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                DataAdapter.Fill(dt);
                if (dt.Rows.Count == 0)
                {
                    return "";
                }
                return dt.Rows[0]["Reference"].ToString();
            }
        }

        #endregion
        #region Data
        /// <summary>
        /// Inserts one developer-tier default value from the model. Unlike DataAdapter.Fill,
        /// ExecuteNonQuery needs an already open connection, so the command opens it explicitly and
        /// closes it once the statement has run.
        /// </summary>
        public void InsertDefaultValueForDeveloper(DefaultValuePlantationModel model)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlInsertDefaultValuePlantationForDeveloper;
                // @ID is bound first in the insert scripts but last in the update scripts; each
                // list must follow its own script's placeholder order.
                DBCommand.Parameters.AddWithValue("@ID", model.ID);
                DBCommand.Parameters.AddWithValue("@EmissionSource", model.EmissionSource);
                DBCommand.Parameters.AddWithValue("@Reference", model.Reference);
                DBCommand.Parameters.AddWithValue("@UOM", model.UOM);
                DBCommand.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                DBCommand.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                DBCommand.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                DBCommand.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Admin-tier insert with the same eight values in the same order as the developer insert.
        /// Both insert scripts therefore need an identical placeholder layout.
        /// </summary>
        public void InsertDefaultValueForAdmin(DefaultValuePlantationModel model)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlInsertDefaultValuePlantationForAdmin;
                DBCommand.Parameters.AddWithValue("@ID", model.ID);
                DBCommand.Parameters.AddWithValue("@EmissionSource", model.EmissionSource);
                DBCommand.Parameters.AddWithValue("@Reference", model.Reference);
                DBCommand.Parameters.AddWithValue("@UOM", model.UOM);
                DBCommand.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                DBCommand.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                DBCommand.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                DBCommand.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Stores one mill's custom override for a default value within an assessment. CustomID is
        /// written exactly as the model carries it, since nothing here derives it; GetMaxCustomID
        /// is the read that exposes the current maximum.
        /// </summary>
        public void InsertCustomValue(DefaultValuePlantationModel model)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlInsertCustomValuePlantationForUser;
                DBCommand.Parameters.AddWithValue("@CustomID", model.CustomID);
                DBCommand.Parameters.AddWithValue("@MillID", model.MillID);
                DBCommand.Parameters.AddWithValue("@ID", model.ID);
                DBCommand.Parameters.AddWithValue("@CustomValue", model.CustomValue);
                DBCommand.Parameters.AddWithValue("@CustomReference", model.CustomReference);
                // MillAssessmentId is bound last, after CustomReference, so it must match the
                // final placeholder of sqlInsertCustomValuePlantationForUser.
                DBCommand.Parameters.AddWithValue("@MillAssessmentId", model.MillAssessmentId);
                
                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Adds a developer-tier reference text for one default value ID in one language. The ID
        /// and LanguageCode pair is what the reference reads and the translation delete use to find
        /// it again.
        /// </summary>
        public void InsertDefaultValueReferenceTranslationForDeveloper(Int32 ID, String LanguageCode, String Reference)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlInsertDefaultValuePlantationReferenceTranslationForDeveloper;
                DBCommand.Parameters.AddWithValue("@ID", ID);
                DBCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                DBCommand.Parameters.AddWithValue("@Reference", Reference);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Admin-tier counterpart of the translation insert, taking the same ID, LanguageCode and
        /// Reference order.
        /// </summary>
        public void InsertDefaultValueReferenceTranslationForAdmin(Int32 ID, String LanguageCode, String Reference)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlInsertDefaultValuePlantationReferenceTranslationForAdmin;
                DBCommand.Parameters.AddWithValue("@ID", ID);
                DBCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                DBCommand.Parameters.AddWithValue("@Reference", Reference);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the developer-tier default value with the given ID. Reference translations have
        /// their own delete methods below, keyed by both ID and language.
        /// </summary>
        public void DeleteDefaultValueForDeveloper(Int32 ID)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlDeleteDefaultValuePlantationForDeveloper;
                DBCommand.Parameters.AddWithValue("@ID", ID);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Admin-tier delete keyed only by ID, bound as the script's single placeholder.
        /// </summary>
        public void DeleteDefaultValueForAdmin(Int32 ID)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlDeleteDefaultValuePlantationForAdmin;
                DBCommand.Parameters.AddWithValue("@ID", ID);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Removes one custom override; CustomID is the only value bound, with no mill or
        /// assessment passed.
        /// </summary>
        public void DeleteCustomValue(Int32 CustomID)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlDeleteCustomValuePlantationForUser;
                DBCommand.Parameters.AddWithValue("@CustomID", CustomID);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the developer-tier translation for one ID and language. Both values are needed,
        /// and other languages of the same ID are not bound here.
        /// </summary>
        public void DeleteDefaultValueReferenceTranslationForDeveloper(Int32 ID, String LanguageCode)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlDeleteDefaultValuePlantationReferenceTranslationForDeveloper;
                DBCommand.Parameters.AddWithValue("@ID", ID);
                DBCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Admin-tier translation delete with the same ID-then-language parameter order.
        /// </summary>
        public void DeleteDefaultValueReferenceTranslationForAdmin(Int32 ID, String LanguageCode)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlDeleteDefaultValuePlantationReferenceTranslationForAdmin;
                DBCommand.Parameters.AddWithValue("@ID", ID);
                DBCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Developer-tier update that rewrites every editable field, including EmissionSource and
        /// UOM, which the admin update does not send.
        /// </summary>
        public void UpdateDefaultValueForDeveloper(DefaultValuePlantationModel model)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValuePlantationForDeveloper;
                DBCommand.Parameters.AddWithValue("@EmissionSource", model.EmissionSource);
                DBCommand.Parameters.AddWithValue("@UOM", model.UOM);
                DBCommand.Parameters.AddWithValue("@Reference", model.Reference);
                DBCommand.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                DBCommand.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                DBCommand.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                DBCommand.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);
                // @ID is added last, so it binds to the final placeholder in
                // sqlUpdateDefaultValuePlantationForDeveloper; moving it earlier would shift every
                // value by one position.
                DBCommand.Parameters.AddWithValue("@ID", model.ID);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Admin-tier update that runs two statements in sequence with identical values: first the
        /// admin script, then sqlUpdateDefaultValuePlantation. EmissionSource and UOM are not sent,
        /// so this path cannot change them. Each statement has its own connection and there is no
        /// transaction, so if the second fails, the first change stays in place.
        /// </summary>
        public void UpdateDefaultValueForAdmin(DefaultValuePlantationModel model)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValuePlantationForAdmin;
                DBCommand.Parameters.AddWithValue("@Reference", model.Reference);
                DBCommand.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                DBCommand.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                DBCommand.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                DBCommand.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);
                DBCommand.Parameters.AddWithValue("@ID", model.ID);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }

            // The second command repeats the same six values in the same order as the first, so
            // both scripts must share one placeholder layout ending in the ID.
            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValuePlantation;
                DBCommand.Parameters.AddWithValue("@Reference", model.Reference);
                DBCommand.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                DBCommand.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                DBCommand.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                DBCommand.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);
                DBCommand.Parameters.AddWithValue("@ID", model.ID);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Changes the value and reference of one custom override, found by CustomID, which is
        /// bound last to match the script's final placeholder. MillID and MillAssessmentId are not
        /// passed, so an override cannot be moved to another mill or assessment here.
        /// </summary>
        public void UpdateCustomValue(DefaultValuePlantationModel model)
        {

            using (OleDbCommand DBCommand = new OleDbCommand())
            {
                DBCommand.Connection = new OleDbConnection(this.ConnectionString);
                DBCommand.CommandType = CommandType.Text;
                DBCommand.CommandText = DefaultValueScript.sqlUpdateCustomValuePlantationForUser;
                DBCommand.Parameters.AddWithValue("@CustomValue", model.CustomValue);
                DBCommand.Parameters.AddWithValue("@CustomReference", model.CustomReference);
                DBCommand.Parameters.AddWithValue("@CustomID", model.CustomID);

                DBCommand.Connection.Open();
                DBCommand.ExecuteNonQuery();
                DBCommand.Connection.Close();
            }
        }
        #endregion
    }
}
