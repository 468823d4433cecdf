/*
 * Maps one dated row of a WorkPlan, with its times, amount, status and finalization flag. A row
 * can be tied to a rule through WorkPlanRuleLink and to one Approval. Through the addition and
 * absence link tables, it can also be tied to other rows, on either end of each link. The unique
 * index on WorkPlanRef and Date allows one row per work plan per day.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [LogChanges]
    public class WorkPlanRow {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        [Index("IX_WorkPlanRows_WorkPlanRef_Date", IsUnique = true, Order = 0), Index("IX_WorkPlanRows_WorkPlanRef")]
        public virtual int WorkPlanRef { get; set; }

        public virtual int Status { get; set; }

        [SqlDefaultValue("0")]
        public virtual short IsFinalized { get; set; }

        /// <summary>
        /// Marked store-generated, so EF leaves it out of inserts and updates and reads the
        /// database value back after an insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity), SqlDefaultValue("GETUTCDATE()")]
        public virtual DateTime Created { get; set; }

        /// <summary>
        /// Not store-generated, so EF writes whatever value the entity holds.
        /// </summary>
        [SqlDefaultValue("GETUTCDATE()")]
        public virtual DateTime LastEdit { get; set; }

        [Index("IX_WorkPlanRows_WorkPlanRef_Date", IsUnique = true, Order = 1), Index("IX_WorkPlanRows_Date")]
        public virtual DateTime Date { get; set; }

        public virtual decimal Amount { get; set; }

        public virtual DateTime FromTime { get; set; }

        public virtual DateTime ToTime { get; set; }

        [MaxLength(200)]
        public virtual string Description { get; set; }

        [ForeignKey("WorkPlanRef")]
        public virtual WorkPlan WorkPlan { get; set; }

        [InverseProperty("Row")]
        public virtual ICollection<WorkPlanRuleLink> RuleLinks { get; set; }

        /// <summary>
        /// A link table references two rows, so each link type has two collections here;
        /// InverseProperty pairs each collection with the matching end of the link.
        /// </summary>
        [InverseProperty("DeviationRow")]
        public virtual ICollection<WorkPlanAdditionLink> DeviationAdditionLinks { get; set; }

        [InverseProperty("AdditionRow")]
        public virtual ICollection<WorkPlanAdditionLink> AdditionDeviationLinks { get; set; }

        [InverseProperty("DeviationRow")]
        public virtual ICollection<WorkPlanAbsenceLink> DeviationAbsenceLinks { get; set; }

        [InverseProperty("AbsenceRow")]
        public virtual ICollection<WorkPlanAbsenceLink> AbsenceDeviationLinks { get; set; }

        [InverseProperty("Row")]
        public virtual Approval ApprovalRow { get; set; }
    }
}
