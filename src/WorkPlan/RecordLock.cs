/*
 * Marks a row of a named table, by TableName and RowId, as held by a user; TableName is required
 * and at most 100 characters.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RecordLock {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        [Required, MaxLength(100)]
        public virtual string TableName { get; set; }

        public virtual int RowId { get; set; }

        public virtual int UserId { get; set; }
    }
}
