/*
 * Holds a defaultLanguage string with pageID and field1 numbers for a Mill; LanguageTranslation
 * rows refer back to it with per-Language text.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class LanguageDefault
    {
        public long? id;
        public string defaultLanguage;
        public long? pageID;
        public long? field1;
        public DateTime? createdDate;
        public DateTime? modifiedDate;
        public Mill mill;
        public User createdBy;
    }
}
