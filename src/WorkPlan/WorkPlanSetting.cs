/*
 * A name and value setting.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class WorkPlanSetting {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        /// <summary>
        /// Names are required and unique by index; Value may be null, and each holds at most 255
        /// characters.
        /// </summary>
        [Required, MaxLength(255), Index("IX_Settings_Name", IsUnique = true)]
        public virtual string Name { get; set; }

        [MaxLength(255)]
        public virtual string Value { get; set; }
    }
}
