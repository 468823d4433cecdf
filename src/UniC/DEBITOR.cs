/*
 * Entity Framework mapping for the DEBITOR table, where each row points at one c_Name row through
 * NameID.
 */
namespace Fennotor.WorkPlan.Data.EFModels.UniC {
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table(nameof(DEBITOR))]
    public class DEBITOR {
        /// <summary>
        /// Key values come from the application; the database generates none.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int Kontonr { get; set; }

        public virtual int NameID { get; set; }

        public virtual int? Ikke_Aktiv { get; set; }

        [ForeignKey("NameID")]
        public virtual c_Name c_Name { get; set; }
    }
}
