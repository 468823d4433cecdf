/*
 * Links an absence row to a deviation row; both are WorkPlanRows.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanAbsenceLink {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        public virtual int AbsenceRowRef { get; set; }

        /// <summary>
        /// The unique index lets each deviation row link to at most one absence row, while one
        /// absence row may link to many.
        /// </summary>
        [Index("IX_WorkPlanAbsenceLinks_DeviationRowRef", IsUnique = true)]
        public virtual int DeviationRowRef { get; set; }

        [ForeignKey("AbsenceRowRef")]
        public virtual WorkPlanRow AbsenceRow { get; set; }

        [ForeignKey("DeviationRowRef")]
        public virtual WorkPlanRow DeviationRow { get; set; }
    }
}
