/*
 * Stores and fetches user comments attached to a mill assessment, keyed by a comment constant and
 * optionally an index id. getCOmmentConstantByName turns a displayed product or area label into
 * the constant string that the queries filter on. The two readers map result rows through
 * DefValLucMapper.ConvertUserComment and return an empty list instead of throwing on any error.
 * InsertComment looks up the author through UserService to fill in the display name before writing
 * the row.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace GarveLin.Data.DataAccess
{
    public class UserComments : ConnectionAccess
    {

        /// <summary>
        /// Maps a label to its constant by exact, case-sensitive comparison, so "PKO" gives
        /// "PRODUCT_PKO", while "pko" or any unlisted label falls through to the empty string at
        /// the end.
        /// </summary>
        public string getCOmmentConstantByName(string name) {
            if (name == "CPO")
            {
                return "PRODUCT_CPO";
            }
            if (name == "PK")
            {
                return "PRODUCT_PK";
            }
            if (name == "PKO")
            {
                return "PRODUCT_PKO";
            }
            if (name == "PKE")
            {
                return "PRODUCT_PKE";
            }

            
            // Area descriptions follow the product codes. Most get a DESC_ prefix, but
            // "Conservation Area" maps to CONSERVATION_AREA without it.
            if (name == "Oil palm planted on mineral soil")
            {
                return "DESC_OIL_PALM_PLANTED_ON_MINERAL_SOIL";
            }

            if (name == "Oil palm planted area on peat")
            {
                return "DESC_OIL_PALM_PLANTED_AREA_ON_PEAT";
            }
            if (name == "Conservation area (Forested)")
            {
                return "DESC_CONSERVATION_AREA_FORESTED";
            }
            if (name == "Conservation area (Non-forested)")
            {
                return "DESC_CONSERVATION_AREA_NON_FORESTED";
            }
            if (name == "Total Planted Area")
            {
                return "DESC_TOTAL_OIL_PALM_PLANTED_AREA";
            }
            if (name == "Conservation Area")
            {
                return "CONSERVATION_AREA";
            }
            if (name == "OER")
            {
                return "DESC_OER";
            }
            if (name == "KER")
            {
                return "DESC_KER";
            }


            return  "";
        }

        /// <summary>
        /// Returns the comments matching all three keys. Any exception, including a connection or
        /// query failure, is swallowed and an empty list is returned, so callers cannot tell a
        /// failure from no matches.
        /// </summary>
        public  List<UserCommentModel> getByMillAssessmentAndConstantAndIndex(int millAssessmentId, String constant, int indexId)
        {
            List<UserCommentModel> weatherHours = new List<UserCommentModel>();
            try
            {
                OMMapper<UserCommentModel> defValMapper = new OMMapper<UserCommentModel>();
                OleDbConnection copyConnection = new OleDbConnection(ConnectionString);
                OleDbCommand copyCommand = new OleDbCommand
                {
                    CommandType = CommandType.Text,
                    Connection = copyConnection,
                    CommandText = "select * from user_comment where comment_constants = @comment_constants and mill_assessment_id=@mill_assessment_id and index_id=@index_id"
                };

                // OLE DB binds by position, so these three values must stay in the same order as
                // the placeholders in the WHERE clause.
                copyCommand.Parameters.AddWithValue("@comment_constants", constant);
                copyCommand.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                copyCommand.Parameters.AddWithValue("@index_id", indexId);
                copyCommand.Connection.Open();
                OleDbDataReader odbrCopiedFrom = copyCommand.ExecuteReader(CommandBehavior.CloseConnection);
                UserCommentModel model = new UserCommentModel();
                return DefValLucMapper.ConvertUserComment(odbrCopiedFrom);
            }
            catch (Exception )
            {
                return weatherHours;
            }
            
        }

        /// <summary>
        /// Works like the three-key lookup without the index filter; rows come back with the
        /// highest id first.
        /// </summary>
        public List<UserCommentModel> getByMillAssessmentAndConstant(int millAssessmentId, String constant)
        {
            List<UserCommentModel> weatherHours = new List<UserCommentModel>();
            try
            {
                OMMapper<UserCommentModel> defValMapper = new OMMapper<UserCommentModel>();
                OleDbConnection copyConnection = new OleDbConnection(ConnectionString);
                OleDbCommand copyCommand = new OleDbCommand
                {
                    CommandType = CommandType.Text,
                    Connection = copyConnection,
                    CommandText = "select * from user_comment where comment_constants = @comment_constants and mill_assessment_id=@mill_assessment_id order by id desc"
                };

                copyCommand.Parameters.AddWithValue("@comment_constants", constant);
                copyCommand.Parameters.AddWithValue("@mill_assessment_id", millAssessmentId);
                copyCommand.Connection.Open();
                OleDbDataReader odbrCopiedFrom = copyCommand.ExecuteReader(CommandBehavior.CloseConnection);
                UserCommentModel model = new UserCommentModel();
                return DefValLucMapper.ConvertUserComment(odbrCopiedFrom);
            }
            catch (Exception)
            {
                return weatherHours;
            }
        }
       
        
        /// <summary>
        /// Fills user_name from the creator's record before inserting; if the lookup returns null,
        /// the model's existing user_name is written as it is.
        /// </summary>
        public void InsertComment(UserCommentModel userCommentModel)
        {
            try
            {

                UserService _userService = new UserService();
                User user = _userService.byId(userCommentModel.created_by_id);

                if (user != null)
                {
                    // The display name is the first name and last name joined by a single space.
                    userCommentModel.user_name = user.firstName+" "+user.lastName;
                }
                using (OleDbCommand insertCommand = new OleDbCommand())
                {

                    insertCommand.Connection = new OleDbConnection(ConnectionString);
                    insertCommand.CommandType = CommandType.Text;
                    insertCommand.CommandText = "Insert into user_comment "
                           + "(comment_constants, jhi_comment,  mill_assessment_id, created_by_id, index_id, user_name ) "
                           + " values "
                           + "(@comment_constants, @jhi_comment,  @mill_assessment_id, @created_by_id, @index_id, @user_name )";

                    // The parameter order matches the column list in the INSERT, which OLE DB's
                    // positional binding relies on.
                    insertCommand.Parameters.AddWithValue("@comment_constants", userCommentModel.comment_constants);
                    insertCommand.Parameters.AddWithValue("@jhi_comment", userCommentModel.jhi_comment);
                    insertCommand.Parameters.AddWithValue("@mill_assessment_id", userCommentModel.mill_assessment_id);
                    insertCommand.Parameters.AddWithValue("@created_by_id", userCommentModel.created_by_id);
                    insertCommand.Parameters.AddWithValue("@index_id", userCommentModel.index_id);
                    insertCommand.Parameters.AddWithValue("@user_name", userCommentModel.user_name);

                    insertCommand.Connection.Open();
                    insertCommand.ExecuteNonQuery();
                    insertCommand.Connection.Close();
                }

            }
            catch (Exception e)
            {
                // The exception is printed and rethrown unchanged, so callers still see the
                // failure.
                Console.WriteLine(e);
                throw;
            }
        }

        
    }
}
