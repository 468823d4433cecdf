/*
 * Entity Framework mapping for the c_Name table, which DEBITOR rows reference by ID.
 */
namespace Fennotor.WorkPlan.Data.EFModels.UniC {
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table(nameof(c_Name))]
    public class c_Name {
        /// <summary>
        /// IDs are supplied by the application, not generated by the database.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int ID { get; set; }

        [MaxLength(50)]
        public virtual string Name { get; set; }

        [MaxLength(20)]
        public virtual string Enhetsnr { get; set; }
    }
}
