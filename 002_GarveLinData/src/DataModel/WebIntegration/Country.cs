/*
 * A country name with a nullable id, which stays null until assigned.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Country
    {
        public Nullable<Int64> id;
        public string countryName;
    }
}
