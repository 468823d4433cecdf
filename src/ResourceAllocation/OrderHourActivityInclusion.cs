/*
 * Pairs an order with an hour activity by two plain int columns; no navigation property links
 * them.
 */
namespace Fennotor.WorkPlan.Data.EFModels.ResourceAllocation {
    using System.ComponentModel.DataAnnotations;

    public class OrderHourActivityInclusion {
        [Key]
        public virtual int Id { get; set; }

        public virtual int OrderRef { get; set; }

        public virtual int HourActivityRef { get; set; }
    }
}
