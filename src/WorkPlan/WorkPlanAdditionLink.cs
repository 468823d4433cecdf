/*
 * Links an addition row to a deviation row; both are WorkPlanRows.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanAdditionLink {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        /// <summary>
        /// The unique index lets an addition row appear in one link only, while a deviation row may
        /// have many additions.
        /// </summary>
        [Index("IX_WorkPlanAdditionLinks_AdditionRowRef", IsUnique = true)]
        public virtual int AdditionRowRef { get; set; }

        public virtual int DeviationRowRef { get; set; }

        [ForeignKey("AdditionRowRef")]
        public virtual WorkPlanRow AdditionRow { get; set; }

        [ForeignKey("DeviationRowRef")]
        public virtual WorkPlanRow DeviationRow { get; set; }
    }
}
