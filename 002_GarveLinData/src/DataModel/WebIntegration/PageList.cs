/*
 * Names one page by pageName, with a nullable id and a modified timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class PageList
    {
        public long? id;
        public string pageName;
        public DateTime? modifiedDateTime;
    }
}
