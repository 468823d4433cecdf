/*
 * One line of an OrderBudgetTemplate: salary and overhead amounts for the startup, planning,
 * execution and ending stages, plus a position, hours and a validity range, with ModelBase's
 * timestamps.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class OrderBudgetTemplateDetail : ModelBase {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public int OrderBudgetTemplateId { get; set; }

        /// <summary>
        /// The column is NOT NULL and EF validation rejects null, but an empty string passes.
        /// </summary>
        [Required(AllowEmptyStrings = true), MaxLength(255)]
        public string Comment { get; set; }

        /// <summary>
        /// A short, so Seq and Hours each hold at most 32767.
        /// </summary>
        public short Seq { get; set; }

        public decimal StartupDepartmentSalary { get; set; }

        public decimal StartupDepartmentOverhead { get; set; }

        public decimal PlanningSalary { get; set; }

        public decimal PlanningOverhead { get; set; }

        public decimal ExecutionSalary { get; set; }

        public decimal ExecutionOverhead { get; set; }

        public decimal EndingDepartmentSalary { get; set; }

        public decimal EndingDepartmentOverhead { get; set; }

        public int PositionId { get; set; }

        public short Hours { get; set; }

        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// Nullable, so a line can be saved without an end date; ValidFrom cannot.
        /// </summary>
        public DateTime? ValidTo { get; set; }

        [ForeignKey("OrderBudgetTemplateId")]
        public virtual OrderBudgetTemplate Template { get; set; }
    }
}
