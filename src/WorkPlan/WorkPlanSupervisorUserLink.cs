/*
 * Pairs a supervisor user with a subordinate user. Both columns are indexed but not unique, so one
 * user may have several supervisors and several subordinates.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanSupervisorUserLink {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        [Index("IX_SupervisorUserLinks_SupervisorUserRef")]
        public virtual int SupervisorUserRef { get; set; }

        [Index("IX_SupervisorUserLinks_SubordinateUserRef")]
        public virtual int SubordinateUserRef { get; set; }
    }
}
