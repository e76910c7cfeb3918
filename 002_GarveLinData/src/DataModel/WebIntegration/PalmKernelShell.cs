/*
 * Describes one PalmKernelShell item by description and uom, with timestamps and creating User;
 * MillPalmKernelShell links to this class.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class PalmKernelShell
    {
        public long? id;
        public string description;
        public string uom;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public User createdBy;
    }
}
