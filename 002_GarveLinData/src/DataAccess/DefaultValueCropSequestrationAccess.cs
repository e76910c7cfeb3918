/*
 * Reads and writes default-value and custom-value crop sequestration profiles through OLE DB,
 * using the ConnectionString inherited from ConnectionAccess and SQL text held as constants on
 * DefaultValueScript. Each method builds its own command and connection, binds any inputs as
 * parameters, and then does one of three things: fills a new DataTable, maps reader rows to
 * CropProfileVM objects, or runs ExecuteNonQuery. Nothing is shared between calls except
 * ConnectionString, so methods can be called in any order. Profile-level and crop-level tables
 * have parallel methods, and the default-value update and delete methods pick one of two scripts
 * from a role code. The GetMax methods return the highest stored ID, with fallbacks for an empty
 * result, while the insert methods take every ID from the model as given.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using GarveLin.Data.DataModel;
using GarveLin.Data.Sql;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using System.Data.Common;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Implements IDefaultValueCropSequestrationAccess. No method keeps a connection open after it
    /// returns, except the list method, whose connection lives as long as its reader.
    /// </summary>
    public class DefaultValueCropSequestrationAccess : ConnectionAccess, IDefaultValueCropSequestrationAccess
    {
        /// <summary>
        /// Fill opens the closed connection before running the script and closes it afterwards, so
        /// no explicit Open is needed. A query with no matching rows still yields a table with its
        /// columns but zero rows, never null.
        /// </summary>
        public DataTable GetDefaultValueProfileForDeveloper()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueProfileForDeveloper;

                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same adapter pattern as GetDefaultValueProfileForDeveloper, differing only in the script
        /// constant it runs.
        /// </summary>
        public DataTable GetDefaultValueProfileForAdmin()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueProfileForAdmin;

                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same adapter pattern again with the user script. The three profile readers take no
        /// parameters, so their scripts must contain no placeholders.
        /// </summary>
        public DataTable GetDefaultValueProfileForUser()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueProfileForUser;

                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Returns the crop rows for one profile using the developer script.
        /// </summary>
        public DataTable GetCropDetailByProfileForDeveloper(int ProfileID)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetCropDetailByProfileForDeveloper;
                // OleDb binds parameters by position, not by name, so this single value fills the
                // first placeholder in the script whatever that placeholder is called.
                da.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Loads one profile's data for the calc sheet. If no row matches ProfileID, an empty table
        /// is returned rather than an error.
        /// </summary>
        public DataTable GetProfileForCalcSheet(int ProfileID)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetProfileForCalcSheet;
                da.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                da.Fill(dt);
                return dt;
            }
        }
        /// <summary>
        /// SupplierList is a single int here and is bound as the script's only positional
        /// parameter.
        /// </summary>
        public DataTable GetProfileSequstration(int SupplierList)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetProfileSequstration;
                da.SelectCommand.Parameters.AddWithValue("@SupplierList", SupplierList);
                da.Fill(dt);
                return dt;
            }
        }


        /// <summary>
        /// Admin counterpart of GetCropDetailByProfileForDeveloper: same parameter, different
        /// script.
        /// </summary>
        public DataTable GetCropDetailByProfileForAdmin(int ProfileID)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetCropDetailByProfileForAdmin;
                da.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// User counterpart. GetCropDetailByProfileForUserAsList runs this same script but returns
        /// objects instead of a DataTable.
        /// </summary>
        public DataTable GetCropDetailByProfileForUser(int ProfileID)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetCropDetailByProfileForUser;
                da.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Runs the user crop-detail script and returns the rows through OMMapper as CropProfileVM
        /// objects instead of a DataTable.
        /// </summary>
        public List<CropProfileVM> GetCropDetailByProfileForUserAsList(int ProfileID)
        {
            OMMapper<CropProfileVM> mapper = new OMMapper<CropProfileVM>();

            OleDbConnection myConnection = new OleDbConnection(ConnectionString);
            OleDbCommand sqlselect = new OleDbCommand
            {
                CommandType = CommandType.Text,
                Connection = myConnection,
                CommandText = DefaultValueScript.sqlGetCropDetailByProfileForUser
            };
            sqlselect.Parameters.AddWithValue("@ProfileID", ProfileID);
            // The connection must be opened by hand here, because ExecuteReader, unlike an
            // adapter's Fill, does not open it itself.
            sqlselect.Connection.Open();
            // CommandBehavior.CloseConnection ties the connection to the reader, so closing the
            // reader also closes the connection.
            OleDbDataReader reader = sqlselect.ExecuteReader(CommandBehavior.CloseConnection);
            // A new CropProfileVM is passed to the mapper together with the reader; the mapper's
            // result is returned directly.
            CropProfileVM result = new CropProfileVM();

            return mapper.MapObject(reader, result);


        }

        /// <summary>
        /// Returns the custom-value profiles for one mill, with MillID as the only positional
        /// parameter.
        /// </summary>
        public DataTable GetCustomValueProfileByMill(int MillID)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetCustomValueProfileByMill;
                da.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Fills a table for a combo box from the profiles of one mill. Its shape depends entirely
        /// on the columns the script selects.
        /// </summary>
        public DataTable GetProfileListForComboBox(int MillID)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetProfileListForComboBox;
                da.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Returns the detail rows of one custom-value profile, keyed by ProfileID.
        /// </summary>
        public DataTable GetCustomValueProfileDetail(int ProfileID)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetCustomValueProfileDetail;
                da.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Reads the single value produced by the max-ID script.
        /// </summary>
        public int GetMaxCustomValueProfileID()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetMaxCustomValueProfileID;
                da.Fill(dt);


                // A database NULL turns into "" through ToString, so an empty table of profiles
                // gives 100. A stored maximum of 105 gives 105. The code expects the script to
                // return at least one row, because it reads Rows[0] without checking.
                return (dt.Rows[0][0].ToString() == "") ? 100 : int.Parse(dt.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Same as GetMaxCustomValueProfileID but for crop-profile IDs, with a different fallback.
        /// </summary>
        public int GetMaxCustomValueCropProfileID()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetMaxCustomValueCropProfileID;
                da.Fill(dt);
                // Here a NULL maximum gives 0 instead of 100. A value such as 42 is parsed and
                // returned unchanged.
                return (dt.Rows[0][0].ToString() == "") ? 0 : int.Parse(dt.Rows[0][0].ToString());
            }
        }
        /// <summary>
        /// Runs the admin rollback script for profiles. It takes no parameters and returns nothing,
        /// so the caller cannot see how many rows it affected.
        /// </summary>
        public void RollbackDefaultValueProfile()
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = DefaultValueScript.sqlRollbackDefaultValueProfileForAdmin;
                // Commands, unlike adapters, need the connection opened explicitly before
                // ExecuteNonQuery.
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Crop-profile counterpart of RollbackDefaultValueProfile, using the admin crop rollback
        /// script.
        /// </summary>
        public void RollbackDefaultValueCropProfile()
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = DefaultValueScript.sqlRollbackDefaultValueCropProfileForAdmin;
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts one custom-value profile row using the ProfileID already set on the model. This
        /// method does not generate or check the ID.
        /// </summary>
        public void InsertCustomValueProfile(DefaultValueCropSequestrationModel model)
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = DefaultValueScript.sqlInsertCustomValueProfile;
                // These five AddWithValue calls must stay in the same order as the placeholders in
                // sqlInsertCustomValueProfile, because OleDb matches them by position.
                myCommand.Parameters.AddWithValue("@ProfileID", model.ProfileID);
                myCommand.Parameters.AddWithValue("@MillID", model.MillID);
                myCommand.Parameters.AddWithValue("@ProfileName", model.ProfileName);
                myCommand.Parameters.AddWithValue("@Criteria", model.Criteria);
                myCommand.Parameters.AddWithValue("@SourceReference", model.SourceReference);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts one custom-value crop row. Both ID and ProfileID come from the model, so the
        /// caller must set them beforehand.
        /// </summary>
        public void InsertCustomValueCropProfile(DefaultValueCropSequestrationModel model)
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = DefaultValueScript.sqlInsertCustomValueCropProfile;
                // The order ID, ProfileID, PlantingYear and then the six sequestration figures
                // must match the script's placeholder order. Reordering these lines would silently
                // write values into the wrong columns.
                myCommand.Parameters.AddWithValue("@ID", model.ID);
                myCommand.Parameters.AddWithValue("@ProfileID", model.ProfileID);
                myCommand.Parameters.AddWithValue("@PlantingYear", model.PlantingYear);
                myCommand.Parameters.AddWithValue("@PalmRoots", model.PalmRoots);
                myCommand.Parameters.AddWithValue("@GroundCover", model.GroundCover);
                myCommand.Parameters.AddWithValue("@FrontPiles", model.FrontPiles);
                myCommand.Parameters.AddWithValue("@PalmLitter", model.PalmLitter);
                myCommand.Parameters.AddWithValue("@BiomassPerHaYear", model.BiomassPerHaYear);
                myCommand.Parameters.AddWithValue("@CO2ePerHaYear", model.CO2ePerHaYear);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the default-value profiles using the script chosen by userRole, without any
        /// parameters.
        /// </summary>
        public void DeleteAllDefaultValueProfile(string userRole)
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                // Only "GHG01" and "GHG02" set CommandText: the first runs the developer script
                // and the second the admin script. No other role value assigns a script.
                if (userRole == "GHG01")
                {
                    myCommand.CommandText = DefaultValueScript.sqlDeleteAllDefaultValueProfileForDeveloper;
                }
                else if (userRole == "GHG02")
                {
                    myCommand.CommandText = DefaultValueScript.sqlDeleteAllDefaultValueProfileForAdmin;
                }

                // With a recognised role, the chosen script runs once on a freshly opened
                // connection, which is closed again straight afterwards.
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Crop-profile counterpart of DeleteAllDefaultValueProfile, using the same two role codes
        /// to choose between the developer and admin crop delete scripts.
        /// </summary>
        public void DeleteAllDefaultValueCropProfile(string userRole)
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                if (userRole == "GHG01")
                {
                    myCommand.CommandText = DefaultValueScript.sqlDeleteAllDefaultValueCropProfileForDeveloper;
                }
                else if (userRole == "GHG02")
                {
                    myCommand.CommandText = DefaultValueScript.sqlDeleteAllDefaultValueCropProfileForAdmin;
                }

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Updates a default-value profile's name, criteria and source reference. The role code
        /// picks the script in the same way as the delete methods.
        /// </summary>
        public void UpdateDefaultValueProfile(DefaultValueCropSequestrationModel model, string userRole)
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                if (userRole == "GHG01")
                {
                    myCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValueProfileForDeveloper;
                }
                else if (userRole == "GHG02")
                {
                    myCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValueProfileForAdmin;
                }

                // ProfileID is added last, so both role scripts must place its placeholder after
                // the three text values, since binding is positional.
                myCommand.Parameters.AddWithValue("@ProfileName", model.ProfileName);
                myCommand.Parameters.AddWithValue("@Criteria", model.Criteria);
                myCommand.Parameters.AddWithValue("@SourceReference", model.SourceReference);
                myCommand.Parameters.AddWithValue("@ProfileID", model.ProfileID);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Custom-value version of the profile update. It takes no role, always runs one script and
        /// binds the same four values in the same order.
        /// </summary>
        public void UpdateCustomValueProfile(DefaultValueCropSequestrationModel model)
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = DefaultValueScript.sqlUpdateCustomValueProfile;

                myCommand.Parameters.AddWithValue("@ProfileName", model.ProfileName);
                myCommand.Parameters.AddWithValue("@Criteria", model.Criteria);
                myCommand.Parameters.AddWithValue("@SourceReference", model.SourceReference);
                myCommand.Parameters.AddWithValue("@ProfileID", model.ProfileID);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Updates one default-value crop row, identified by model.ID, with the role-selected
        /// script. PlantingYear and ProfileID are not bound, so this script cannot change them.
        /// </summary>
        public void UpdateDefaultValueCropProfile(DefaultValueCropSequestrationModel model, string userRole)
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {

                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                if (userRole == "GHG01")
                {
                    myCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValueCropProfileForDeveloper;
                }
                else if (userRole == "GHG02")
                {
                    myCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValueCropProfileForAdmin;
                }

                // The eight values are bound in this order and ID comes ninth, so both role
                // scripts must list their placeholders in exactly this sequence.
                myCommand.Parameters.AddWithValue("@PalmRoots", model.PalmRoots);
                myCommand.Parameters.AddWithValue("@GroundCover", model.GroundCover);
                myCommand.Parameters.AddWithValue("@FrontPiles", model.FrontPiles);
                myCommand.Parameters.AddWithValue("@PalmLitter", model.PalmLitter);
                myCommand.Parameters.AddWithValue("@BiomassPerHaYear", model.BiomassPerHaYear);
                myCommand.Parameters.AddWithValue("@CO2ePerHaYear", model.CO2ePerHaYear);
                // The two 25Avg values are bound only by the update methods; the insert method
                // does not pass them.
                myCommand.Parameters.AddWithValue("@tBiomassHaYear25Avg", model.tBiomassHaYear25Avg);
                myCommand.Parameters.AddWithValue("@tCO2eHaYear25Avg", model.tCO2eHaYear25Avg);
                myCommand.Parameters.AddWithValue("@ID", model.ID);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Custom-value counterpart of UpdateDefaultValueCropProfile. It binds the same nine
        /// parameters in the same order, but always runs sqlUpdateCustomValueCropProfile whatever
        /// the caller's role.
        /// </summary>
        public void UpdateCustomValueCropProfile(DefaultValueCropSequestrationModel model)
        {
            using (OleDbCommand myCommand = new OleDbCommand())
            {
                myCommand.Connection = new OleDbConnection(ConnectionString);
                myCommand.CommandType = CommandType.Text;
                myCommand.CommandText = DefaultValueScript.sqlUpdateCustomValueCropProfile;

                myCommand.Parameters.AddWithValue("@PalmRoots", model.PalmRoots);
                myCommand.Parameters.AddWithValue("@GroundCover", model.GroundCover);
                myCommand.Parameters.AddWithValue("@FrontPiles", model.FrontPiles);
                myCommand.Parameters.AddWithValue("@PalmLitter", model.PalmLitter);
                myCommand.Parameters.AddWithValue("@BiomassPerHaYear", model.BiomassPerHaYear);
                myCommand.Parameters.AddWithValue("@CO2ePerHaYear", model.CO2ePerHaYear);
                myCommand.Parameters.AddWithValue("@tBiomassHaYear25Avg", model.tBiomassHaYear25Avg);
                myCommand.Parameters.AddWithValue("@tCO2eHaYear25Avg", model.tCO2eHaYear25Avg);
                myCommand.Parameters.AddWithValue("@ID", model.ID);
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }
    }
}
