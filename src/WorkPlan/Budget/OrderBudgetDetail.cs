/*
 * A dated line of an OrderBudget with a cost per hour and an amount, plus ModelBase's timestamp
 * columns.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class OrderBudgetDetail : ModelBase {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public int OrderBudgetId { get; set; }

        public decimal CostPerHour { get; set; }

        public decimal Amount { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        /// <summary>
        /// Linked through OrderBudgetId, a non-nullable int, so a detail cannot be saved without
        /// its budget.
        /// </summary>
        [ForeignKey("OrderBudgetId")]
        public virtual OrderBudget Budget { get; set; }
    }
}
