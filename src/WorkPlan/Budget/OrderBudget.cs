/*
 * A budget for one organization unit from FromDate to ToDate, tied to an OrderBudgetTemplate, with
 * ModelBase's Created and LastModified columns.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class OrderBudget : ModelBase {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required, MaxLength(255)]
        public string Code { get; set; }

        public int OrderBudgetTemplateId { get; set; }

        public int OrganizationUnitId { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public int ForeignId { get; set; }

        /// <summary>
        /// Linked through OrderBudgetTemplateId, a non-nullable int, so every budget needs a
        /// template.
        /// </summary>
        [ForeignKey("OrderBudgetTemplateId")]
        public virtual OrderBudgetTemplate Template { get; set; }
    }
}
