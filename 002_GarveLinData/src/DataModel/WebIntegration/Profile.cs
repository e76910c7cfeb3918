/*
 * Names a profile; ProfileFeature joins it to Feature entries with permission flags.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Profile
    {
        public long? id;
        public string name;
        public DateTime? modifiedDateTime;
    }
}
