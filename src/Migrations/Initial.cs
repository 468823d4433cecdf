namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Initial : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"
IF EXISTS(SELECT * FROM sys.extended_properties WHERE name = 'WorkPlanDatabaseVersion')
BEGIN
    IF (SELECT value FROM sys.extended_properties WHERE name = 'WorkPlanDatabaseVersion') <> 7
    BEGIN
        RAISERROR ('Existing data model found, but not up to date. Run database update first.', 15, 10);
    END
END
ELSE
BEGIN
    EXEC sp_addextendedproperty @name = 'WorkPlanDatabaseVersion', @value = 7;
END
");
            CreateTable(
                "WorkPlan.Approval",
                c => new
                    {
                        RowId = c.Int(nullable: false),
                        ApprovedByTimesheet = c.Short(nullable: false, defaultValue: (short)0),
                        ApprovedByTimesheetTimestamp = c.DateTime(),
                        ApprovedBy = c.Int(),
                        Approved = c.Short(nullable: false, defaultValue: (short)0),
                        Rejected = c.Short(nullable: false, defaultValue: (short)0),
                        Checked = c.Short(nullable: false, defaultValue: (short)0),
                        Timestamp = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                    })
                .PrimaryKey(t => t.RowId)
                .ForeignKey("WorkPlan.Rows", t => t.RowId)
                .Index(t => t.RowId);
            
            CreateTable(
                "WorkPlan.ApprovalRemarks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RowId = c.Int(nullable: false),
                        AuthorRef = c.Int(nullable: false),
                        Timestamp = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                        RemarkTimestamp = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                        RemarkFieldId = c.Int(nullable: false),
                        RemarkType = c.Int(),
                        RemarkValues = c.Int(),
                        RemarkTimestampOverride = c.DateTime(),
                        RemarkText = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.Rows", t => t.RowId)
                .ForeignKey("WorkPlan.Approval", t => t.RowId)
                .Index(t => t.RowId);
            
            CreateTable(
                "WorkPlan.Rows",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WorkPlanRef = c.Int(nullable: false),
                        Date = c.DateTime(nullable: false),
                        PlannedStart = c.Int(nullable: false),
                        PlannedEnd = c.Int(nullable: false),
                        PlannedLength = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Created = c.DateTime(nullable: false),
                        Changed = c.DateTime(nullable: false),
                        Customer = c.String(maxLength: 200),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.WorkPlans", t => t.WorkPlanRef)
                .Index(t => t.WorkPlanRef, name: "IX_WorkPlanRows_WorkPlanRef")
                .Index(t => new { t.WorkPlanRef, t.Date }, unique: true, name: "IX_WorkPlanRows_WorkPlanRef_Date")
                .Index(t => t.Date, name: "IX_WorkPlanRows_Date");
            
            CreateTable(
                "WorkPlan.AbsenceLinks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AbsenceRowRef = c.Int(nullable: false),
                        DeviationRowRef = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.Rows", t => t.AbsenceRowRef)
                .ForeignKey("WorkPlan.Rows", t => t.DeviationRowRef)
                .Index(t => t.AbsenceRowRef)
                .Index(t => t.DeviationRowRef, unique: true, name: "IX_WorkPlanAbsenceLinks_DeviationRowRef");
            
            CreateTable(
                "WorkPlan.AdditionLinks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AdditionRowRef = c.Int(nullable: false),
                        DeviationRowRef = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.Rows", t => t.AdditionRowRef)
                .ForeignKey("WorkPlan.Rows", t => t.DeviationRowRef)
                .Index(t => t.AdditionRowRef, unique: true, name: "IX_WorkPlanAdditionLinks_AdditionRowRef")
                .Index(t => t.DeviationRowRef);
            
            CreateTable(
                "WorkPlan.RuleLinks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RuleRef = c.Int(nullable: false),
                        RowRef = c.Int(nullable: false),
                        Date = c.DateTime(nullable: false),
                        MappedIndex = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.Rules", t => t.RuleRef, cascadeDelete: true)
                .ForeignKey("WorkPlan.Rows", t => t.RowRef)
                .Index(t => t.RuleRef, name: "IX_WorkPlanRuleLinks_RuleRef")
                .Index(t => t.RowRef, unique: true, name: "IX_WorkPlanRuleLinks_RowRef");
            
            CreateTable(
                "WorkPlan.Rules",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WorkPlanRef = c.Int(nullable: false),
                        Created = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                        Changed = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                        SortOrder = c.Int(nullable: false),
                        AutomaticStartSpecified = c.Int(),
                        AutomaticEndSpecified = c.Int(),
                        IntervalType = c.Int(nullable: false),
                        LengthType = c.Int(nullable: false),
                        Length = c.Int(),
                        PatternType = c.Int(nullable: false),
                        Sa = c.String(maxLength: 16),
                        LengthSpecified = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.WorkPlans", t => t.WorkPlanRef)
                .Index(t => t.WorkPlanRef, name: "IX_WorkPlanRules_WorkPlanRef");
            
            CreateTable(
                "WorkPlan.WorkPlans",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OrderRef = c.Int(nullable: false),
                        PeriodStart = c.DateTime(nullable: false),
                        PeriodEnd = c.DateTime(nullable: false),
                        PeriodLength = c.Int(nullable: false),
                        EmployeeRef = c.Int(nullable: false),
                        Created = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                        Changed = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                        SourceGeneratorHashCode = c.Int(nullable: false, defaultValue: 0),
                        SourceInstanceId = c.Int(nullable: false, defaultValue: 0),
                        SourceVersion = c.Int(nullable: false, defaultValue: 0),
                        TargetVersion = c.Int(nullable: false, defaultValue: 0),
                        FinalizeReason = c.Int(nullable: false, defaultValue: 0),
                        FinalizeTo = c.Int(nullable: false, defaultValue: 0),
                        SchemaVersion = c.Int(nullable: false, defaultValue: 0),
                        Type = c.Int(nullable: false, defaultValue: 0),
                        Tag = c.String(nullable: false, maxLength: 100, defaultValueSql: "''"),
                        Hours = c.Int(nullable: false, defaultValue: 0),
                        Earned = c.Int(nullable: false, defaultValue: 0),
                        Holiday = c.Int(nullable: false, defaultValue: 0),
                        HolidayPayment = c.Int(nullable: false, defaultValue: 0),
                        Vacation = c.Int(nullable: false, defaultValue: 0),
                        VacationPayment = c.Int(nullable: false, defaultValue: 0),
                        SickLeave = c.Int(nullable: false, defaultValue: 0),
                        SickLeavePayment = c.Int(nullable: false, defaultValue: 0),
                        VabDays = c.Int(nullable: false, defaultValue: 0),
                        VabPayment = c.Int(nullable: false, defaultValue: 0),
                        SalesValue = c.Int(nullable: false, defaultValue: 0),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Type, name: "IX_WorkPlanWorkPlans_Type")
                .Index(t => t.OrderRef, name: "IX_WorkPlanWorkPlans_OrderRef")
                .Index(t => t.EmployeeRef, name: "IX_WorkPlanWorkPlans_EmployeeRef");
            
            CreateTable(
                "WorkPlan.InvoiceRows",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WorkPlanRef = c.Int(nullable: false),
                        InvoicedUnits = c.Decimal(nullable: false, precision: 19, scale: 4),
                        InvoicedPrice = c.Decimal(nullable: false, precision: 19, scale: 4),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.WorkPlans", t => t.WorkPlanRef)
                .Index(t => t.WorkPlanRef, unique: true, name: "IX_InvoiceRows_WorkPlanRef");
            
            CreateTable(
                "WorkPlan.PayrollRows",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WorkPlanRef = c.Int(nullable: false),
                        PayrollRef = c.Int(nullable: false),
                        PayrollVersion = c.Int(nullable: false),
                        PayrollUnits = c.Decimal(nullable: false, precision: 19, scale: 4),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.WorkPlans", t => t.WorkPlanRef)
                .Index(t => t.WorkPlanRef, name: "IX_PayrollRows_WorkPlanRef")
                .Index(t => new { t.WorkPlanRef, t.PayrollRef }, unique: true, name: "IX_PayrollRows_WorkPlanRef_PayrollRef");
            
            CreateTable(
                "WorkPlan.Changes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Timestamp = c.DateTime(nullable: false),
                        User = c.String(nullable: false, maxLength: 100),
                        Message = c.String(nullable: false, maxLength: 100),
                        Detail = c.String(nullable: false, maxLength: 100),
                        WorkPlanRef = c.Int(nullable: false),
                        OrderRef = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "WorkPlan.Import_Rows",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Import_WorkPlanRef = c.Int(nullable: false),
                        Date = c.DateTime(nullable: false),
                        PlannedStart = c.Int(nullable: false, defaultValue: 0),
                        Created = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                        PlannedLength = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Registered = c.DateTime(nullable: false),
                        Changed = c.DateTime(nullable: false),
                        CustomReference = c.String(maxLength: 200),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.Import_WorkPlans", t => t.Import_WorkPlanRef)
                .Index(t => t.Import_WorkPlanRef);
            
            CreateTable(
                "WorkPlan.Import_WorkPlans",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OrderRef = c.Int(nullable: false, defaultValue: 0),
                        Type = c.Int(nullable: false),
                        ProcessingVersion = c.Int(nullable: false),
                        PeriodStart = c.DateTime(nullable: false),
                        PeriodEnd = c.DateTime(nullable: false),
                        PeriodLength = c.Int(nullable: false),
                        EmployeeRef = c.Int(nullable: false),
                        FinalizeReason = c.Int(nullable: false),
                        FinalizeTo = c.Int(nullable: false),
                        SchemaVersion = c.Int(nullable: false),
                        Tag = c.String(nullable: false, maxLength: 100, defaultValueSql: "''"),
                        ActualHours = c.Int(nullable: false, defaultValue: 0),
                        ActualEarned = c.Int(nullable: false, defaultValue: 0),
                        ActualHoliday = c.Int(nullable: false, defaultValue: 0),
                        ActualHolidayPayment = c.Int(nullable: false, defaultValue: 0),
                        ActualVacation = c.Int(nullable: false, defaultValue: 0),
                        ActualVacationPayment = c.Int(nullable: false, defaultValue: 0),
                        ActualSickLeave = c.Int(nullable: false, defaultValue: 0),
                        ActualSickLeavePayment = c.Int(nullable: false, defaultValue: 0),
                        ActualVabDays = c.Int(nullable: false, defaultValue: 0),
                        ActualVabPayment = c.Int(nullable: false, defaultValue: 0),
                        HashCode = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "WorkPlan.ApprovalSyncChanges",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Ident = c.String(nullable: false, maxLength: 100),
                        RowVersion = c.String(nullable: false, maxLength: 100),
                        Action = c.String(nullable: false),
                        Timestamp = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "WorkPlan.EmployeeColors",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EmployeeRef = c.Int(nullable: false),
                        Color = c.String(nullable: false, maxLength: 10),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.EmployeeRef, unique: true, name: "IX_EmployeeColors_EmployeeRef");
            
            CreateTable(
                "WorkPlan.FinalizationStatus",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RowRef = c.Int(nullable: false),
                        HashCode = c.Int(nullable: false),
                        Timestamp = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.Rows", t => t.RowRef)
                .Index(t => t.RowRef, unique: true, name: "IX_FinalizationStatus_RowRef");
            
            CreateTable(
                "WorkPlan.FinalizedRows",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WorkPlanRowRef = c.Int(nullable: false),
                        ChangedTimestamp = c.DateTime(nullable: false),
                        PlannedStart = c.Int(nullable: false),
                        PlannedLength = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Created = c.DateTime(nullable: false),
                        Changed = c.DateTime(nullable: false),
                        Customer = c.String(nullable: false, maxLength: 200),
                        ApprovedByRef = c.Int(nullable: false),
                        ApprovedTimestamp = c.DateTime(nullable: false),
                        ApprovedManuallyRef = c.Int(nullable: false),
                        AbsenceRef = c.Int(nullable: false),
                        AbsenceDateRef = c.Int(nullable: false),
                        AdditionRef = c.Int(nullable: false),
                        ArchivedDataRow = c.Int(nullable: false),
                        ArchivedDataApproval = c.Int(nullable: false),
                        ArchivedDataRemarks = c.Int(nullable: false),
                        ArchivedDataLinks = c.Int(nullable: false),
                        SearchPattern = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.Rows", t => t.WorkPlanRowRef)
                .Index(t => t.WorkPlanRowRef, unique: true, name: "IX_WorkPlanFinalizedRows_WorkPlanRowRef");
            
            CreateTable(
                "WorkPlan.Settings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 255),
                        Value = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Name, unique: true, name: "IX_Settings_Name");
            
            CreateTable(
                "WorkPlan.SubstituteCandidateLinks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WorkPlanRef = c.Int(nullable: false),
                        OrderRef = c.Int(nullable: false),
                        EmployeeRef = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => new { t.OrderRef, t.EmployeeRef }, unique: true, name: "IX_WorkPlanSubstituteCandidateLinks");
            
            CreateTable(
                "WorkPlan.SupervisorUserLinks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SupervisorUserRef = c.Int(nullable: false),
                        SubordinateUserRef = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.SupervisorUserRef, name: "IX_SupervisorUserLinks_SupervisorUserRef")
                .Index(t => t.SubordinateUserRef, name: "IX_SupervisorUserLinks_SubordinateUserRef");
            
        }
    }
}
