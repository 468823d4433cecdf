/*
 * Links a WorkPlanRule to one WorkPlanRow and records a Date.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanRuleLink {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Index("IX_WorkPlanRuleLinks_RuleRef")]
        public int RuleRef { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// Unique, so a row belongs to at most one rule link, while the non-unique RuleRef index
        /// lets a rule link to many rows.
        /// </summary>
        [Index("IX_WorkPlanRuleLinks_RowRef", IsUnique = true)]
        public int RowRef { get; set; }

        [ForeignKey("RuleRef")]
        public virtual WorkPlanRule Rule { get; set; }

        [ForeignKey("RowRef")]
        public virtual WorkPlanRow Row { get; set; }
    }
}
