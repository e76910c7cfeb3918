/*
 * Stores one translation string joining a Language to a LanguageDefault, with the creating User
 * and created and modified timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class LanguageTranslation
    {
        public long? id;
        public string translation;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public Language language;
        public LanguageDefault languageDefault;
        public User createdBy;
    }
}
