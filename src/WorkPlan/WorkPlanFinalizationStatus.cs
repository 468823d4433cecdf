/*
 * Stores an int hash and a timestamp for one WorkPlanRow.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanFinalizationStatus {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        /// <summary>
        /// The unique index allows one status per row; a second insert for the same RowRef fails in
        /// SQL Server.
        /// </summary>
        [Index("IX_FinalizationStatus_RowRef", IsUnique = true)]
        public virtual int RowRef { get; set; }

        public virtual int HashCode { get; set; }

        public virtual DateTime Timestamp { get; set; }

        [ForeignKey("RowRef")]
        public virtual WorkPlanRow Row { get; set; }
    }
}
