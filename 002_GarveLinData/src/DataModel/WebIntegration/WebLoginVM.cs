/*
 * Request and response shapes for web login, tokens and password recovery. UserAuthVM wraps a User
 * with a status, an error list and a message, and UserProfileVMBody carries the same three without
 * the user.
 */
using System;
using System.Collections.Generic;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class WebLoginVM
    {
        public string username = null;
        public string password = null;
    }
    
    public class WebTokenVM
    {
        /// <summary>
        /// Holds a token string, null until a caller sets it.
        /// </summary>
        public string id_token = null;
    }

    public class WebForgotPasswordVM
    {
        public string email = null;
    }

    public class UserAuthVM {
        public User body = null;
        /// <summary>
        /// An int, so it reads 0 until set. errors stays null until a list is assigned.
        /// </summary>
        public int status;
        public List<String> errors;
        public String message = null;
    }
    public class UserProfileVMBody
    {
        public int status;
        public List<String> errors;
        public String message = null;
    }
}
