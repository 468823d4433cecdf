/*
 * A remark on an Approval, linked by a nullable RowId, so a remark may also belong to none.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class ApprovalRemark {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        public virtual int? RowId { get; set; }

        public virtual string Text { get; set; }

        /// <summary>
        /// Identity with GETUTCDATE() means the database stamps this column on insert and EF reads
        /// the value back instead of sending the property's value.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity), SqlDefaultValue("GETUTCDATE()")]
        public virtual DateTime CreatedDateTime { get; set; }

        [SqlDefaultValue("GETUTCDATE()")]
        public virtual DateTime LastEdit { get; set; }

        [ForeignKey("RowId")]
        public virtual Approval Approval { get; set; }
    }
}
