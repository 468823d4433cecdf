/*
 * An Entity Framework context that extends WorkPlanContext with eight entity sets for imports,
 * hour activities, payrolls and order links. It maps each of them to an explicit table in the dbo
 * schema, and the constructor passes the connection string and user id straight to the base
 * context.
 */
using System.Data.Entity;
using Fennotor.WorkPlan.Data.EFModels.ResourceAllocation;

namespace Fennotor.WorkPlan.Data.EFModels.UniT
{
    public class UniTDbContext : WorkPlanContext
    {
        /// <summary>
        /// Every ToTable call below uses this schema, so changing it moves all eight tables
        /// together.
        /// </summary>
        const string TimeregSchemaName = "dbo";

        public UniTDbContext(string connectionString, int userId)
            : base(connectionString, userId)
        {
            
        }

        public DbSet<Import_TransMain> Import_TransMain { get; set; }
        public DbSet<Import_TransInvoice> Import_TransInvoice { get; set; }
        public DbSet<Import_TransPayroll> Import_TransPayroll { get; set; }
        public DbSet<HourActivity> HourActivity { get; set; }
        public DbSet<HourActivityType> HourActivityType { get; set; }
        public DbSet<Payroll> Payrolls { get; set; }
        public DbSet<OrderLink> OrderLink { get; set; }
        public DbSet<OrderHourActivityInclusion> OrderHourActivityInclusions { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The base model configuration runs first, and only then are this context's table
            // mappings added.
            base.OnModelCreating(modelBuilder);

            modelBuilder.Entity<Payroll>().ToTable("Payroll", TimeregSchemaName);
            modelBuilder.Entity<OrderLink>().ToTable("OrderLink", TimeregSchemaName);
            // The table names differ from the class names here and on the next line: HourActivity
            // maps to Activities and HourActivityType maps to ActivityTypes.
            modelBuilder.Entity<HourActivity>().ToTable("Activities", TimeregSchemaName);
            modelBuilder.Entity<HourActivityType>().ToTable("ActivityTypes", TimeregSchemaName);
            modelBuilder.Entity<Import_TransMain>().ToTable("Import_TransMain", TimeregSchemaName);
            modelBuilder.Entity<Import_TransInvoice>().ToTable("Import_TransInvoice", TimeregSchemaName);
            modelBuilder.Entity<Import_TransPayroll>().ToTable("Import_TransPayroll", TimeregSchemaName);
            modelBuilder.Entity<OrderHourActivityInclusion>().ToTable("OrderHourActivityInclusions", TimeregSchemaName);
        }
    }
}
