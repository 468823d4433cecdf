/*
 * Maps an amount change made to one OrderBudgetDetail, with a comment and a signature; the Detail
 * navigation resolves through OrderBudgetDetailId.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget {
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [LogChanges]
    public class OrderBudgetDetailAdjustment : ModelBase {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public int OrderBudgetDetailId { get; set; }

        /// <summary>
        /// Validation rejects null but accepts an empty comment, whereas Signature must be
        /// non-empty.
        /// </summary>
        [Required(AllowEmptyStrings = true), MaxLength(255)]
        public string Comment { get; set; }

        public decimal AmountChange { get; set; }

        [Required, MaxLength(255)]
        public string Signature { get; set; }

        [ForeignKey("OrderBudgetDetailId")]
        public virtual OrderBudgetDetail Detail { get; set; }
    }
}
