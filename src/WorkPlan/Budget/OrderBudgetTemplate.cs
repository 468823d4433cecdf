/*
 * Maps a budget template tied to an order by OrderRef and to an OrderBudgetType by BudgetTypeId.
 * Details and Budgets hold the OrderBudgetTemplateDetail and OrderBudget rows whose Template
 * navigation points back to this template.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget {
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [LogChanges]
    public class OrderBudgetTemplate : ModelBase {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        /// <summary>
        /// Validation accepts an empty string here but not null.
        /// </summary>
        [Required(AllowEmptyStrings = true), MaxLength(255)]
        public string Description { get; set; }

        public int OrderRef { get; set; }

        public int BudgetTypeId { get; set; }

        public int DistributionKey { get; set; }

        public decimal Amount { get; set; }

        public DateTime StartDate { get; set; }

        /// <summary>
        /// Nullable, unlike StartDate, so a template can be saved without this date.
        /// </summary>
        public DateTime? ConfirmedEndDate { get; set; }

        [ForeignKey("BudgetTypeId")]
        public virtual OrderBudgetType BudgetType { get; set; }

        [InverseProperty("Template")]
        public virtual ICollection<OrderBudgetTemplateDetail> Details { get; set; }

        [InverseProperty("Template")]
        public virtual ICollection<OrderBudget> Budgets { get; set; }
    }
}
