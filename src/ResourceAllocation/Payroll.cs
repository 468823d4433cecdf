namespace Fennotor.WorkPlan.Data.EFModels.ResourceAllocation {
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// An existing table of the time-registration database; nothing here reads its columns.
    /// </summary>
    public class Payroll {
        [Key]
        public virtual int Id { get; set; }
    }
}
