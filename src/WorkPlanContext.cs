/*
 * Entity Framework 6 context that maps work plan, approval, import, settings and order budget
 * entities into the "WorkPlan" schema. The static constructor turns off database initialization
 * and collects, once per process, the logged entity types. Those are the DbSet element types of
 * UniTDbContext that carry LogChangesAttribute. SaveChanges adds one Change row per changed column
 * of each modified tracked entity of those types, stamped with the user id given at construction.
 * It also adds one ApprovalSyncChange row per changed column of each modified ApprovalRemark. It
 * then commits those rows together with the entity updates in one base save.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Fennotor.WorkPlan.Data.EFModels.WorkPlan;
using Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget;
using Fennotor.WorkPlan.Data.EFModels.Extensions;
using Fennotor.WorkPlan.Data.EFModels.UniT;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Reflection;

namespace Fennotor.WorkPlan.Data.EFModels
{
    public class WorkPlanContext : DbContext
    {
        public DbSet<WorkPlan.WorkPlan> WorkPlans { get; set; }
        public DbSet<WorkPlanRow> WorkPlanRows { get; set; }
        public DbSet<WorkPlanFinalizationStatus> WorkPlanFinalizationStatus { get; set; }
        public DbSet<WorkPlanFinalizedRow> WorkPlanFinalizedRows { get; set; }
        public DbSet<WorkPlanRule> WorkPlanRules { get; set; }
        public DbSet<WorkPlanRuleLink> WorkPlanRuleLinks { get; set; }
        public DbSet<WorkPlanAdditionLink> WorkPlanAdditionLinks { get; set; }
        public DbSet<WorkPlanAbsenceLink> WorkPlanAbsenceLinks { get; set; }
        public DbSet<WorkPlanSubstituteCandidateLink> WorkPlanSubstituteCandidateLinks { get; set; }
        public DbSet<WorkPlanInvoiceRow> WorkPlanInvoiceRows { get; set; }
        public DbSet<WorkPlanPayrollRow> WorkPlanPayrollRows { get; set; }
        public DbSet<WorkPlanEmployeeColor> WorkPlanEmployeeColors { get; set; }
        public DbSet<Change> Changes { get; set; }
        public DbSet<Import_WorkPlan> Import_WorkPlans { get; set; }
        public DbSet<Import_WorkPlanRow> Import_WorkPlanRows { get; set; }
        public DbSet<WorkPlanSetting> WorkPlanSettings { get; set; }
        public DbSet<WorkPlanSupervisorUserLink> WorkPlanSupervisorUserLinks { get; set; }
        public DbSet<RecordLock> RecordLocks { get; set; }
        public DbSet<Approval> Approval { get; set; }
        public DbSet<ApprovalRemark> ApprovalRemarks { get; set; }
        public DbSet<ApprovalSyncChange> ApprovalSyncChanges { get; set; }
        public DbSet<OrderBudgetType> OrderBudgetTypes { get; set; }
        public DbSet<OrderBudgetTemplate> OrderBudgetTemplates { get; set; }
        public DbSet<OrderBudgetTemplateDetail> OrderBudgetTemplateDetails { get; set; }
        public DbSet<OrderBudget> OrderBudgets { get; set; }
        public DbSet<OrderBudgetDetail> OrderBudgetDetails { get; set; }
        public DbSet<OrderBudgetDetailAdjustment> OrderBudgetDetailAdjustments { get; set; }

        /// <summary>
        /// Used both as the default schema and in every explicit ToTable call below.
        /// </summary>
        private const string WorkPlanSchemaName = "WorkPlan";
        /// <summary>
        /// Written to every Change row; stays 0 when the parameterless constructor is used.
        /// </summary>
        private readonly int userId;

        /// <summary>
        /// Runs once per AppDomain before first use, so the reflection scan below is not repeated
        /// per context instance.
        /// </summary>
        static WorkPlanContext()
        {
            // With a null initializer EF neither creates nor checks the database, so the tables
            // must already exist.
            Database.SetInitializer<WorkPlanContext>(null);


            // Types come from UniTDbContext's DbSet<T> properties, not this context's. Distinct
            // collapses repeated T. The false argument means only attributes declared directly on
            // the type count.
            LogChangesForModelTypes =
                (from p in typeof(UniTDbContext).GetProperties()
                 let ptype = p.PropertyType
                 where ptype.IsGenericType
                 where ptype.GetGenericTypeDefinition() == typeof(DbSet<>)
                 select ptype.GetGenericArguments().Single()).Distinct()
                 .Where(mt => mt.GetCustomAttributes(typeof(LogChangesAttribute), false).Any())
                 .ToArray();
        }

        public WorkPlanContext()
        {

        }

        /// <summary>
        /// The userId captured here is what SaveChanges later records as the author of each logged
        /// change.
        /// </summary>
        public WorkPlanContext(string connectionString, int userId)
            : base(connectionString)
        {
            this.userId = userId;
        }

        /// <summary>
        /// EF6 caches the built model per context type, so this runs once, not per instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            modelBuilder.HasDefaultSchema(WorkPlanSchemaName);
            // Every decimal column becomes decimal(19,4): at most 15 digits before the point and 4
            // after, so 12.34567 cannot keep its fifth decimal.
            modelBuilder.Properties<decimal>().Configure(c => c.HasPrecision(19, 4));

            // For each property with SqlDefaultValueAttribute, its string is stored as column
            // annotation "SqlDefaultValue"; Single expects exactly one such attribute per
            // property.
            modelBuilder.Conventions.Add(new AttributeToColumnAnnotationConvention<SqlDefaultValueAttribute, string>("SqlDefaultValue",
                                                                                                         (p, attributes) => attributes.Single().SqlDefaultValue));

            modelBuilder.Entity<WorkPlan.WorkPlan>().ToTable("WorkPlans", WorkPlanSchemaName);

            // Required, non-cascading: a WorkPlan cannot be deleted while Rows still reference it.
            modelBuilder.Entity<WorkPlanRow>().ToTable("Rows", WorkPlanSchemaName).HasRequired(t => t.WorkPlan).WithMany(t => t.Rows).WillCascadeOnDelete(false);

            modelBuilder.Entity<WorkPlanRule>().ToTable("Rules", WorkPlanSchemaName);

            // Both keys are required and non-cascading, so neither a row nor a rule can be deleted
            // while a link points at it.
            var ruleLinks = modelBuilder.Entity<WorkPlanRuleLink>().ToTable("RuleLinks", WorkPlanSchemaName);
            ruleLinks.HasRequired(t => t.Row).WithMany(t => t.RuleLinks).WillCascadeOnDelete(false);
            ruleLinks.HasRequired(t => t.Rule).WithMany(t => t.RuleLinks).WillCascadeOnDelete(false);

            modelBuilder.Entity<WorkPlanSubstituteCandidateLink>().ToTable("SubstituteCandidateLinks", WorkPlanSchemaName);

            // Both foreign keys point at Rows; with cascade on both, SQL Server would reject the
            // two cascade paths to one table.
            var absenceLinks = modelBuilder.Entity<WorkPlanAbsenceLink>()
                .ToTable("AbsenceLinks", WorkPlanSchemaName);
            absenceLinks.HasRequired(t => t.AbsenceRow)
                    .WithMany(t => t.AbsenceDeviationLinks).WillCascadeOnDelete(false);
            absenceLinks.HasRequired(t => t.DeviationRow)
                    .WithMany(t => t.DeviationAbsenceLinks).WillCascadeOnDelete(false);

            // Same two-path pattern as AbsenceLinks, for addition rows.
            var additionLinks = modelBuilder.Entity<WorkPlanAdditionLink>()
                .ToTable("AdditionLinks", WorkPlanSchemaName);
            additionLinks.HasRequired(t => t.AdditionRow)
                    .WithMany(t => t.AdditionDeviationLinks).WillCascadeOnDelete(false);
            additionLinks.HasRequired(t => t.DeviationRow)
                    .WithMany(t => t.DeviationAdditionLinks).WillCascadeOnDelete(false);

            modelBuilder.Entity<WorkPlanEmployeeColor>().ToTable("EmployeeColors", WorkPlanSchemaName);
            modelBuilder.Entity<WorkPlanFinalizationStatus>().ToTable("FinalizationStatus", WorkPlanSchemaName);
            modelBuilder.Entity<WorkPlanFinalizedRow>().ToTable("FinalizedRows", WorkPlanSchemaName);
            modelBuilder.Entity<WorkPlanInvoiceRow>().ToTable("InvoiceRows", WorkPlanSchemaName);
            modelBuilder.Entity<WorkPlanPayrollRow>().ToTable("PayrollRows", WorkPlanSchemaName);

            //Approval
            modelBuilder.Entity<Approval>().ToTable("Approval", WorkPlanSchemaName)
                .HasRequired(i => i.Row).WithOptional(i => i.ApprovalRow)
                .WillCascadeOnDelete(true);

            // Deleting an Approval deletes its remarks; above, an Approval requires a Row and is
            // deleted with it.
            modelBuilder.Entity<ApprovalRemark>().ToTable("ApprovalRemarks", WorkPlanSchemaName)
                .HasOptional(i => i.Approval).WithMany(i => i.Remarks)
                .WillCascadeOnDelete(true);

            // Filled by SaveChanges from modified ApprovalRemark entries.
            modelBuilder.Entity<ApprovalSyncChange>().ToTable("ApprovalSyncChanges", WorkPlanSchemaName);

            // Import
            modelBuilder.Entity<Import_WorkPlan>().ToTable("Import_WorkPlans", WorkPlanSchemaName);
            modelBuilder.Entity<Import_WorkPlanRow>().ToTable("Import_Rows", WorkPlanSchemaName);

            modelBuilder.Entity<WorkPlanSetting>().ToTable("Settings", WorkPlanSchemaName);
            modelBuilder.Entity<WorkPlanSupervisorUserLink>().ToTable("SupervisorUserLinks", WorkPlanSchemaName);
            // Receives the per-column log rows built in SaveChanges.
            modelBuilder.Entity<Change>().ToTable("Changes", WorkPlanSchemaName);
            modelBuilder.Entity<RecordLock>().ToTable("RecordLocks", WorkPlanSchemaName);

            modelBuilder.Entity<OrderBudgetType>().ToTable("OrderBudgetTypes", WorkPlanSchemaName);
            modelBuilder.Entity<OrderBudgetTemplate>().ToTable("OrderBudgetTemplates", WorkPlanSchemaName);
            modelBuilder.Entity<OrderBudgetTemplateDetail>().ToTable("OrderBudgetTemplateDetails", WorkPlanSchemaName);
            modelBuilder.Entity<OrderBudget>().ToTable("OrderBudgets", WorkPlanSchemaName);
            modelBuilder.Entity<OrderBudgetDetail>().ToTable("OrderBudgetDetails", WorkPlanSchemaName);
        }

        /// <summary>
        /// Set once by the static constructor and shared read-only by all instances.
        /// </summary>
        private static readonly Type[] LogChangesForModelTypes;

        public override int SaveChanges()
        {
            // One UTC timestamp shared by every log row of this save.
            var now = DateTime.UtcNow;
            foreach (var modelType in LogChangesForModelTypes)
            {
                var tableName = this.GetTableName(modelType);
                // Exactly one [Key] property is required; Single throws for none or several, so
                // composite-key types cannot be logged.
                var key = modelType.GetProperties().Where(p => p.GetCustomAttributes(typeof(KeyAttribute), false).Any()).Single();
                // Only Modified entries are logged, not Added or Deleted. GetObjectType maps
                // lazy-loading proxy types back to the entity type so proxies still match
                // modelType. Change rows added here are in Added state, so later passes never pick
                // them up.
                foreach (var e in this.ChangeTracker.Entries().Where(e => e.State == EntityState.Modified).Where(e => ObjectContext.GetObjectType(e.Entity.GetType()) == modelType))
                {
                    foreach (var propertyName in e.OriginalValues.PropertyNames)
                    {
                        // LastEdit is skipped, so bumping only that column produces no log row.
                        if (propertyName == "LastEdit")
                            continue;
                        var originalValue = e.OriginalValues[propertyName];
                        var currentValue = e.CurrentValues[propertyName];
                        // object.Equals compares boxed values and nulls: 5 vs 5 logs nothing,
                        // while null to "x" logs OldValue null and NewValue "x".
                        if (!object.Equals(currentValue, originalValue))
                        {
                            var change = this.Changes.Create();
                            change.TableName = tableName;
                            change.ColumnName = propertyName;
                            change.ChangeType = "UPDATE";
                            // The key value must be an int; any other key type throws
                            // InvalidCastException here.
                            change.RowId = (int)key.GetValue(e.Entity, null);
                            change.ChangedDateTime = now;
                            // ToString uses the current culture, so decimal 1.5 may be stored as
                            // "1,5".
                            change.OldValue = originalValue != null ? originalValue.ToString() : null;
                            change.NewValue = currentValue != null ? currentValue.ToString() : null;
                            change.UserId = userId;

                            this.Changes.Add(change);

                        }
                    }
                }
            }
            // ApprovalRemark is handled regardless of LogChangesAttribute, and these rows carry no
            // user id.
            foreach (var entry in this.ChangeTracker.Entries<ApprovalRemark>().Where(e => e.State == EntityState.Modified))
            {
                foreach (var propertyName in entry.OriginalValues.PropertyNames)
                {
                    if (propertyName == "LastEdit")
                        continue;
                    var originalValue = entry.OriginalValues[propertyName];
                    var currentValue = entry.CurrentValues[propertyName];
                    if (!object.Equals(currentValue, originalValue))
                    {
                        // Create builds an instance that is not tracked until the Add below.
                        var change = this.ApprovalSyncChanges.Create();
                        change.TableName = "ApprovalRemarks";
                        change.ColumnName = propertyName;
                        change.ChangeType = "UPDATE";
                        // The record id is read from Id directly, not via a [Key] lookup.
                        change.RecordId = entry.Entity.Id;
                        change.ChangedDateTime = now;
                        change.OldValue = originalValue != null ? originalValue.ToString() : null;
                        change.NewValue = currentValue != null ? currentValue.ToString() : null;

                        this.ApprovalSyncChanges.Add(change);
                    }
                }
            }

            // The count returned includes the Change and ApprovalSyncChange rows added above.
            return base.SaveChanges();
        }
    }
}
