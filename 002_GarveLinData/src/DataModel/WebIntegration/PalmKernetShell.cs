/*
 * Mirrors PalmKernelShell's description, uom and timestamp fields without a createdBy User;
 * MillPalmKernelShell points to PalmKernelShell instead.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class PalmKernetShell
    {
        public long? id;
        public string description;
        public string uom;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
    }
}
