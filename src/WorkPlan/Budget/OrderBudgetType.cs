/*
 * A named budget type whose Id the caller writes, not the database; the migration script creates
 * its Id column without IDENTITY.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget {
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class OrderBudgetType {
        /// <summary>
        /// Not generated: BudgetTypeSeeder sets the Ids itself.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        [Required, MaxLength(100)]
        public string Name { get; set; }
    }
}
