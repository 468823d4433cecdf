/*
 * Reverses the WorkPlan schema built by this migration and supplies the metadata Entity Framework
 * 6 uses to track the migration. Down works in three phases. It drops foreign keys first, then
 * indexes, then tables, so the constraints it removes no longer link the tables when they are
 * dropped. The explicit IMigrationMetadata members give the migration's history key and the
 * serialized target model, which is read from embedded resources through the Resources field.
 * Tables that carried SqlDefaultValue column annotations pass them to their drop operations, so
 * each operation still records those column defaults.
 */
namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System.Collections.Generic;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Initial : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Because it is built from typeof(Initial), this ResourceManager looks up resources under
        /// this class's full name. That is where the Target model string is stored. The manager is
        /// created once per migration instance.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(Initial));
        
        /// <summary>
        /// Entity Framework records this key in its migration history table and orders migrations
        /// by it. If the key changes, the framework treats this as a different migration that has
        /// not been applied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201705121048381_Initial"; }
        }
        
        /// <summary>
        /// No source model snapshot is supplied; only Target carries a serialized model.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// This is the model snapshot as it stands after this migration, stored as the resource
        /// entry named Target. The string is opaque data and must not be edited by hand, and the
        /// entry name must match the resource exactly.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Runs when the database is migrated back past this migration. Each call here only queues
        /// an operation. Entity Framework turns the queued list into SQL afterward, keeping the
        /// order written here.
        /// </summary>
        public override void Down()
        {
            // Each foreign key is identified by dependent table, dependent column and principal
            // table, so its constraint name is derived by convention. All keys are dropped first
            // so that later table drops are not blocked by them. For example, Rows can be dropped
            // before Approval because Approval.RowId no longer references it.
            DropForeignKey("WorkPlan.FinalizedRows", "WorkPlanRowRef", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.FinalizationStatus", "RowRef", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.Import_Rows", "Import_WorkPlanRef", "WorkPlan.Import_WorkPlans");
            DropForeignKey("WorkPlan.Approval", "RowId", "WorkPlan.Rows");
            // ApprovalRemarks.RowId references both Approval and Rows, so two separate constraints
            // on the same column are dropped.
            DropForeignKey("WorkPlan.ApprovalRemarks", "RowId", "WorkPlan.Approval");
            DropForeignKey("WorkPlan.ApprovalRemarks", "RowId", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.Rows", "WorkPlanRef", "WorkPlan.WorkPlans");
            DropForeignKey("WorkPlan.RuleLinks", "RowRef", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.Rules", "WorkPlanRef", "WorkPlan.WorkPlans");
            DropForeignKey("WorkPlan.PayrollRows", "WorkPlanRef", "WorkPlan.WorkPlans");
            DropForeignKey("WorkPlan.InvoiceRows", "WorkPlanRef", "WorkPlan.WorkPlans");
            DropForeignKey("WorkPlan.RuleLinks", "RuleRef", "WorkPlan.Rules");
            DropForeignKey("WorkPlan.AdditionLinks", "DeviationRowRef", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.AdditionLinks", "AdditionRowRef", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.AbsenceLinks", "DeviationRowRef", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.AbsenceLinks", "AbsenceRowRef", "WorkPlan.Rows");
            // Named index drops must use exactly the names the indexes were created with. If a
            // name does not match, the generated DROP INDEX fails.
            DropIndex("WorkPlan.SupervisorUserLinks", "IX_SupervisorUserLinks_SubordinateUserRef");
            DropIndex("WorkPlan.SupervisorUserLinks", "IX_SupervisorUserLinks_SupervisorUserRef");
            DropIndex("WorkPlan.SubstituteCandidateLinks", "IX_WorkPlanSubstituteCandidateLinks");
            DropIndex("WorkPlan.Settings", "IX_Settings_Name");
            DropIndex("WorkPlan.FinalizedRows", "IX_WorkPlanFinalizedRows_WorkPlanRowRef");
            DropIndex("WorkPlan.FinalizationStatus", "IX_FinalizationStatus_RowRef");
            DropIndex("WorkPlan.EmployeeColors", "IX_EmployeeColors_EmployeeRef");
            // The column-array overload lets Entity Framework build the default index name from
            // the listed columns, here IX_Import_WorkPlanRef.
            DropIndex("WorkPlan.Import_Rows", new[] { "Import_WorkPlanRef" });
            DropIndex("WorkPlan.PayrollRows", "IX_PayrollRows_WorkPlanRef_PayrollRef");
            DropIndex("WorkPlan.PayrollRows", "IX_PayrollRows_WorkPlanRef");
            DropIndex("WorkPlan.InvoiceRows", "IX_InvoiceRows_WorkPlanRef");
            DropIndex("WorkPlan.WorkPlans", "IX_WorkPlanWorkPlans_EmployeeRef");
            DropIndex("WorkPlan.WorkPlans", "IX_WorkPlanWorkPlans_OrderRef");
            DropIndex("WorkPlan.WorkPlans", "IX_WorkPlanWorkPlans_Type");
            DropIndex("WorkPlan.Rules", "IX_WorkPlanRules_WorkPlanRef");
            DropIndex("WorkPlan.RuleLinks", "IX_WorkPlanRuleLinks_RowRef");
            DropIndex("WorkPlan.RuleLinks", "IX_WorkPlanRuleLinks_RuleRef");
            DropIndex("WorkPlan.AdditionLinks", new[] { "DeviationRowRef" });
            DropIndex("WorkPlan.AdditionLinks", "IX_WorkPlanAdditionLinks_AdditionRowRef");
            DropIndex("WorkPlan.AbsenceLinks", "IX_WorkPlanAbsenceLinks_DeviationRowRef");
            DropIndex("WorkPlan.AbsenceLinks", new[] { "AbsenceRowRef" });
            DropIndex("WorkPlan.Rows", "IX_WorkPlanRows_Date");
            DropIndex("WorkPlan.Rows", "IX_WorkPlanRows_WorkPlanRef_Date");
            DropIndex("WorkPlan.Rows", "IX_WorkPlanRows_WorkPlanRef");
            DropIndex("WorkPlan.ApprovalRemarks", new[] { "RowId" });
            DropIndex("WorkPlan.Approval", new[] { "RowId" });
            // Tables are dropped only after their keys and indexes are gone. Tables without column
            // annotations, such as RecordLocks and Changes, need no extra data.
            DropTable("WorkPlan.RecordLocks");
            DropTable("WorkPlan.SupervisorUserLinks");
            DropTable("WorkPlan.SubstituteCandidateLinks");
            DropTable("WorkPlan.Settings");
            DropTable("WorkPlan.FinalizedRows");
            DropTable("WorkPlan.FinalizationStatus");
            DropTable("WorkPlan.EmployeeColors");
            // removedColumnAnnotations is keyed by column name, then by annotation name. Each
            // SqlDefaultValue holds a SQL expression as text, such as 0 or GETUTCDATE(), so a
            // generator reading the annotation sees the default the column had.
            DropTable("WorkPlan.Import_WorkPlans",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "CustomerRef", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim1", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim10", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim2", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim3", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim4", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim5", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim6", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim7", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim8", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim9", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "HourActivityRef", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Import_Status", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Reference", new Dictionary<string, object> { { "SqlDefaultValue", "''" } } },
                });
            // Import_Rows is dropped after Import_WorkPlans even though it referenced that table.
            // This works only because its Import_WorkPlanRef key was removed in the first phase.
            DropTable("WorkPlan.Import_Rows",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "IsFinalized", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "LastEdit", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                });
            DropTable("WorkPlan.Changes");
            // Only ChangedDateTime carried a default annotation in this table, so it is the single
            // entry.
            DropTable("WorkPlan.ApprovalSyncChanges",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "ChangedDateTime", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                });
            DropTable("WorkPlan.PayrollRows");
            DropTable("WorkPlan.InvoiceRows");
            // WorkPlans is dropped before Rules and Rows, which referenced it through WorkPlanRef.
            // That order holds only because those keys were dropped at the start.
            DropTable("WorkPlan.WorkPlans",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "Created", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                    { "CustomerRef", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim1", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim10", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim2", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim3", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim4", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim5", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim6", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim7", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim8", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "Dim9", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "HourActivityRef", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "LastEdit", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                    { "Reference", new Dictionary<string, object> { { "SqlDefaultValue", "''" } } },
                });
            DropTable("WorkPlan.Rules",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "Created", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                    { "LastEdit", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                });
            DropTable("WorkPlan.RuleLinks");
            DropTable("WorkPlan.AdditionLinks");
            DropTable("WorkPlan.AbsenceLinks");
            // Most of the dropped keys pointed at Rows. Its Created and LastEdit columns default
            // to GETUTCDATE(), the server's current UTC time, and IsFinalized defaults to 0.
            DropTable("WorkPlan.Rows",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "Created", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                    { "IsFinalized", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "LastEdit", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                });
            DropTable("WorkPlan.ApprovalRemarks",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "CreatedDateTime", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                    { "LastEdit", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                });
            // Approval is dropped after ApprovalRemarks, the one table whose key pointed at it. So
            // this pair would drop in a valid order even without the first phase.
            DropTable("WorkPlan.Approval",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "CompanyApprovalStatus", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "EmployeeApprovalStatus", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "IsApproved", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "IsConfirmed", new Dictionary<string, object> { { "SqlDefaultValue", "0" } } },
                    { "LastEdit", new Dictionary<string, object> { { "SqlDefaultValue", "GETUTCDATE()" } } },
                });
        }
    }
}
