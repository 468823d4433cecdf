namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// The two timestamp columns that every budget table but OrderBudgetTypes carries.
    /// </summary>
    public abstract class ModelBase {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity), SqlDefaultValue("GETUTCDATE()")]
        public DateTime Created { get; set; }

        [SqlDefaultValue("GETUTCDATE()")]
        public DateTime LastModified { get; set; }
    }
}
