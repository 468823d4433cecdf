/*
 * Pairs an order reference with an employee reference. No navigation properties are declared, so
 * both are plain integers.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanSubstituteCandidateLink {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        /// <summary>
        /// A composite unique index on OrderRef and EmployeeRef stores each pair at most once.
        /// </summary>
        [Index("IX_WorkPlanSubstituteCandidateLinks", IsUnique = true, Order = 0)]
        public virtual int OrderRef { get; set; }

        [Index("IX_WorkPlanSubstituteCandidateLinks", IsUnique = true, Order = 1)]
        public virtual int EmployeeRef { get; set; }
    }
}
