/*
 * Maps an invoice row with an amount and a price for one WorkPlan.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [LogChanges]
    public class WorkPlanInvoiceRow {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        /// <summary>
        /// The unique index allows at most one invoice row per work plan.
        /// </summary>
        [Index("IX_InvoiceRows_WorkPlanRef", IsUnique = true)]
        public virtual int WorkPlanRef { get; set; }

        /// <summary>
        /// Amount and Price are kept separately; no total is stored.
        /// </summary>
        public virtual decimal Amount { get; set; }

        public virtual decimal Price { get; set; }

        [ForeignKey("WorkPlanRef")]
        public virtual WorkPlan WorkPlan { get; set; }
    }
}
