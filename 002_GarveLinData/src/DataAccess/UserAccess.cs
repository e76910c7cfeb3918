/*
 * Checks user credentials, loads user records, and reads or writes the auto-sync setting in the
 * OLE DB database. login and loggedInUser both pass the MD5Hash hex digest, not the typed
 * password, as the second parameter of the same user-name/password script, so a match needs the
 * stored value in that lowercase hex form. User rows are turned into User objects by OMMapper.
 * Each query builds its own connection from the inherited ConnectionString.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Security.Cryptography;
using System.Text;


namespace GarveLin.Data.DataAccess
{
    class UserAccess : ConnectionAccess
    {


        /// <summary>
        /// Returns true when at least one row matches the user name and hashed password, and false
        /// otherwise.
        /// </summary>
        public bool login(string userName, string password)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter copyCommand = new OleDbDataAdapter())
            {
                copyCommand.SelectCommand = new OleDbCommand();
                copyCommand.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                copyCommand.SelectCommand.CommandType = CommandType.Text;
                copyCommand.SelectCommand.CommandText = UserScripts.sqlGetUserByUserNamePassword;
                // OLE DB binds parameters by position, so the user name must be added before the
                // password to match the script's placeholder order.
                copyCommand.SelectCommand.Parameters.AddWithValue("@userName", userName);
                copyCommand.SelectCommand.Parameters.AddWithValue("@password", MD5Hash(password));
                copyCommand.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    return true;
                }




                return false;

            }

        }

        public bool forgotPassword(string userName)
        {
            try
            {
                
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);

                return false;
            }

        }


        /// <summary>
        /// Runs the same credential query as login but maps the rows into User objects. It returns
        /// the first mapped user; when none match, the caller gets the new, unpopulated User
        /// instance that was handed to the mapper.
        /// </summary>
        public User loggedInUser(string userName, string password)
        {
            OMMapper<User> defValMapper = new OMMapper<User>();
            OleDbConnection copyConnection = new OleDbConnection(ConnectionString);
            OleDbCommand copyCommand = new OleDbCommand
            {
                CommandType = CommandType.Text,
                Connection = copyConnection,
                CommandText = UserScripts.sqlGetUserByUserNamePassword
            };

            copyCommand.Parameters.AddWithValue("@userName", userName);
            copyCommand.Parameters.AddWithValue("@password", MD5Hash(password));

            copyCommand.Connection.Open();
            // CloseConnection ties the connection's lifetime to the reader, so the connection
            // closes when the reader is closed.
            OleDbDataReader odbrCopiedFrom = copyCommand.ExecuteReader(CommandBehavior.CloseConnection);

            List<User> weatherHours = new List<User>();

            User model = new User();
            weatherHours = defValMapper.MapObject(odbrCopiedFrom, model);

            if (weatherHours.Count > 0 )
            {
                return weatherHours[0];
            }



            return model;
        }

        /// <summary>
        /// Looks up one user by numeric id, with the same mapping and fallback as loggedInUser.
        /// </summary>
        public User byId(int id)
        {
            OMMapper<User> defValMapper = new OMMapper<User>();
            OleDbConnection copyConnection = new OleDbConnection(ConnectionString);
            OleDbCommand copyCommand = new OleDbCommand
            {
                CommandType = CommandType.Text,
                Connection = copyConnection,
                CommandText = UserScripts.sqlGetUserById
            };

            copyCommand.Parameters.AddWithValue("@ID", id);


            copyCommand.Connection.Open();
            OleDbDataReader odbrCopiedFrom = copyCommand.ExecuteReader(CommandBehavior.CloseConnection);

            List<User> weatherHours = new List<User>();

            User model = new User();
            weatherHours = defValMapper.MapObject(odbrCopiedFrom, model);

            if (weatherHours.Count > 0)
            {
                return weatherHours[0];
            }



            return model;
        }


        /// <summary>
        /// Encodes the input as UTF-8, hashes it with MD5, and writes each of the 16 bytes as two
        /// lowercase hex digits, giving a 32-character string; a byte of 10 becomes "0a".
        /// </summary>
        public string MD5Hash(string input)
        {
            StringBuilder hash = new StringBuilder();
            MD5CryptoServiceProvider md5provider = new MD5CryptoServiceProvider();
            byte[] bytes = md5provider.ComputeHash(new UTF8Encoding().GetBytes(input));

            for (int i = 0; i < bytes.Length; i++)
            {
                hash.Append(bytes[i].ToString("x2"));
            }
            return hash.ToString();
        }


        /// <summary>
        /// Reads the second column of the first settings row as an integer. No rows, or an empty
        /// value (DBNull converts to an empty string), gives 0; a non-numeric value makes int.Parse
        /// throw.
        /// </summary>
        public int getAutoSyncStatus()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter copyCommand = new OleDbDataAdapter())
            {
                copyCommand.SelectCommand = new OleDbCommand();
                copyCommand.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                copyCommand.SelectCommand.CommandType = CommandType.Text;
                copyCommand.SelectCommand.CommandText = "select * from settings";

                copyCommand.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][1].ToString() == "" ? 0 : int.Parse(dt.Rows[0][1].ToString());
                }




                return 0;

            }
        }

        public void updateAutoSync(int autoSync)
        {


            using (OleDbCommand insertCommand = new OleDbCommand())
            {
                insertCommand.Connection = new OleDbConnection(ConnectionString);
                insertCommand.CommandType = CommandType.Text;
                // The update has no WHERE clause, so every row in settings receives the new value.
                insertCommand.CommandText = "update settings set auto_sync=@auto_sync";
                insertCommand.Parameters.AddWithValue("@auto_sync", autoSync);
                insertCommand.Connection.Open();
                insertCommand.ExecuteNonQuery();
                insertCommand.Connection.Close();
            }

        }
    }
}
