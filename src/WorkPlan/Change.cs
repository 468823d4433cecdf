/*
 * Same shape as ApprovalSyncChange, but it is keyed to a RowId and a UserId. ChangedDateTime has
 * no SQL default, so the caller must set it before saving.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Change {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        [Required, MaxLength(100)]
        public virtual string TableName { get; set; }

        [Required, MaxLength(100)]
        public virtual string ColumnName { get; set; }

        [Required, MaxLength(10)]
        public virtual string ChangeType { get; set; }

        public virtual int RowId { get; set; }

        public virtual DateTime ChangedDateTime { get; set; }

        public virtual string OldValue { get; set; }

        public virtual string NewValue { get; set; }

        public virtual int UserId { get; set; }
    }
}
