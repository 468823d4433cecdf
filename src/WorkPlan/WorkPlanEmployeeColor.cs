/*
 * Stores one color code string per employee, keyed by EmployeeRef.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanEmployeeColor {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        /// <summary>
        /// Unique index, so saving a second color for the same employee fails in the database.
        /// </summary>
        [Index("IX_EmployeeColors_EmployeeRef", IsUnique = true)]
        public virtual int EmployeeRef { get; set; }

        [Required, MaxLength(10)]
        public virtual string ColorCode { get; set; }
    }
}
