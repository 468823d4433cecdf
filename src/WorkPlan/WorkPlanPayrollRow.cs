/*
 * Maps a payroll row with an amount and a rate, tied to a WorkPlan by WorkPlanRef and carrying a
 * PayrollRef.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [LogChanges]
    public class WorkPlanPayrollRow {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        /// <summary>
        /// WorkPlanRef leads a unique composite index with PayrollRef, so each pair occurs once;
        /// its second, single-column index serves lookups by work plan alone.
        /// </summary>
        [Index("IX_PayrollRows_WorkPlanRef_PayrollRef", IsUnique = true, Order = 0), Index("IX_PayrollRows_WorkPlanRef")]
        public virtual int WorkPlanRef { get; set; }

        [Index("IX_PayrollRows_WorkPlanRef_PayrollRef", IsUnique = true, Order = 1)]
        public virtual int PayrollRef { get; set; }

        public virtual decimal Amount { get; set; }

        public virtual decimal Rate { get; set; }

        [ForeignKey("WorkPlanRef")]
        public virtual WorkPlan WorkPlan { get; set; }
    }
}
