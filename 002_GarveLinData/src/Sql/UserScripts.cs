/*
 * SQL text for fetching T_GHG_User rows, either by matching user name and password parameters or
 * by ID.
 */
using System.Linq;

namespace GarveLin.Data.Sql
{
    class UserScripts
    {
        public static readonly string sqlGetUserByUserNamePassword = @"select * from T_GHG_User where userName = @userName and password = @password";
        public static readonly string sqlGetUserById = @"select * from T_GHG_User where ID = @ID ";
    }
}
