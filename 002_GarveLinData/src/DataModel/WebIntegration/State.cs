/*
 * Holds a state's nullable id and name for web integration.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class State
    {
        public Nullable<long> id=null;
        public string stateName=null;
    }
}
