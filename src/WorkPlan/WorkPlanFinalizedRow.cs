/*
 * Maps a finalized record for one WorkPlanRow, holding its date, amount, times, description,
 * order, employee, customer, activity and Dim1 to Dim10 values as plain columns, plus the
 * Finalized time. WorkPlanRowRef links back to the row.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanFinalizedRow {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public DateTime Finalized { get; set; }

        /// <summary>
        /// The unique index allows at most one finalized record per WorkPlanRow, so a second insert
        /// for the same row fails.
        /// </summary>
        [Index("IX_WorkPlanFinalizedRows_WorkPlanRowRef", IsUnique = true)]
        public virtual int WorkPlanRowRef { get; set; }

        public DateTime Date { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// Description and Reference accept empty strings but not null.
        /// </summary>
        [Required(AllowEmptyStrings = true), MaxLength(200)]
        public string Description { get; set; }

        public int AdmUserRef { get; set; }

        public DateTime FromTime { get; set; }

        public DateTime ToTime { get; set; }

        public int OrderRef { get; set; }

        public int EmployeeRef { get; set; }

        public int CustomerRef { get; set; }

        public int HourActivityRef { get; set; }

        /// <summary>
        /// Dim1 to Dim10 are non-nullable ints, so an unset value is stored as 0.
        /// </summary>
        public int Dim1 { get; set; }

        public int Dim2 { get; set; }

        public int Dim3 { get; set; }

        public int Dim4 { get; set; }

        public int Dim5 { get; set; }

        public int Dim6 { get; set; }

        public int Dim7 { get; set; }

        public int Dim8 { get; set; }

        public int Dim9 { get; set; }

        public int Dim10 { get; set; }

        [Required(AllowEmptyStrings = true), MaxLength(100)]
        public string Reference { get; set; }

        [ForeignKey("WorkPlanRowRef")]
        public virtual WorkPlanRow WorkPlanRow { get; set; }
    }
}
