/*
 * Maps a rule for a WorkPlan with an amount, a time window, a Type and optional Interval, Day,
 * Month, WeekDay, WeekDays and Number fields. RuleLinks collects the WorkPlanRuleLink rows that
 * tie this rule to WorkPlanRow entries by date.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [LogChanges]
    public class WorkPlanRule {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        [Index("IX_WorkPlanRules_WorkPlanRef")]
        public virtual int WorkPlanRef { get; set; }

        /// <summary>
        /// Store-generated on insert, so a value set in code is not sent. LastEdit lacks that
        /// marking, so EF writes it from the entity.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity), SqlDefaultValue("GETUTCDATE()")]
        public virtual DateTime Created { get; set; }

        [SqlDefaultValue("GETUTCDATE()")]
        public virtual DateTime LastEdit { get; set; }

        public virtual decimal Amount { get; set; }

        public virtual DateTime FromTime { get; set; }

        public virtual DateTime ToTime { get; set; }

        public virtual int Type { get; set; }

        /// <summary>
        /// Each of these fields is nullable, so it can stay unset whatever the Type.
        /// </summary>
        public virtual int? Interval { get; set; }

        public virtual int? Day { get; set; }

        public virtual int? Month { get; set; }

        public virtual int? WeekDay { get; set; }

        [MaxLength(16)]
        public virtual string WeekDays { get; set; }

        public virtual int? Number { get; set; }

        [ForeignKey("WorkPlanRef")]
        public virtual WorkPlan WorkPlan { get; set; }

        [InverseProperty("Rule")]
        public virtual ICollection<WorkPlanRuleLink> RuleLinks { get; set; }
    }
}
