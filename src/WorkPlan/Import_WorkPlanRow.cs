/*
 * One staged row of an Import_WorkPlan, with its date, time span, amount and a finalization flag.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Import_WorkPlanRow {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        public virtual int Import_WorkPlanRef { get; set; }

        public virtual int Status { get; set; }

        /// <summary>
        /// A short flag rather than a bool, defaulting to 0 in SQL.
        /// </summary>
        [SqlDefaultValue("0")]
        public virtual short IsFinalized { get; set; }

        [SqlDefaultValue("GETUTCDATE()")]
        public virtual DateTime LastEdit { get; set; }

        public virtual DateTime Date { get; set; }

        public virtual DateTime FromTime { get; set; }

        public virtual DateTime ToTime { get; set; }

        public virtual decimal Amount { get; set; }

        [MaxLength(200)]
        public virtual string Description { get; set; }

        /// <summary>
        /// Tied to its Import_WorkPlan by Import_WorkPlanRef, a non-nullable int, so every staged
        /// row needs a parent.
        /// </summary>
        [ForeignKey("Import_WorkPlanRef")]
        public virtual Import_WorkPlan Import_WorkPlan { get; set; }
    }
}
