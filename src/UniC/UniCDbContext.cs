/*
 * EF6 context for a database whose connection string, or configured connection name, the caller
 * supplies; it exposes four tables as queryable, change-tracked sets.
 */
using System.Data.Entity;

namespace Fennotor.WorkPlan.Data.EFModels.UniC
{
    public class UniCDbContext : DbContext
    {
        public UniCDbContext(string connectionString) : base(connectionString)
        {
            
        }

        public DbSet<tl_Employee> tl_Employee { get; set; }
        public DbSet<DEBITOR> DEBITOR { get; set; }
        public DbSet<ORDRE> ORDRE { get; set; }
        public DbSet<VARELNORDRE> VARELNORDRE { get; set; }
    }
}
