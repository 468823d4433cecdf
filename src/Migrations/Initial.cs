namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data.Entity.Infrastructure.Annotations;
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
                        CompanyApprovalStatus = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        EmployeeApprovalStatus = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        IsApproved = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        IsConfirmed = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        LastEdit = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                    })
                .PrimaryKey(t => t.RowId)
                .ForeignKey("WorkPlan.Rows", t => t.RowId)
                .Index(t => t.RowId);
            
            CreateTable(
                "WorkPlan.ApprovalRemarks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RowId = c.Int(),
                        Text = c.String(),
                        CreatedDateTime = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastEdit = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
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
                        Status = c.Int(nullable: false),
                        IsFinalized = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Created = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastEdit = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        Date = c.DateTime(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        FromTime = c.DateTime(nullable: false),
                        ToTime = c.DateTime(nullable: false),
                        Description = c.String(maxLength: 200),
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
                        Date = c.DateTime(nullable: false),
                        RowRef = c.Int(nullable: false),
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
                        Created = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastEdit = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        FromTime = c.DateTime(nullable: false),
                        ToTime = c.DateTime(nullable: false),
                        Type = c.Int(nullable: false),
                        Interval = c.Int(),
                        Day = c.Int(),
                        Month = c.Int(),
                        WeekDay = c.Int(),
                        WeekDays = c.String(maxLength: 16),
                        Number = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.WorkPlans", t => t.WorkPlanRef)
                .Index(t => t.WorkPlanRef, name: "IX_WorkPlanRules_WorkPlanRef");
            
            CreateTable(
                "WorkPlan.WorkPlans",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Type = c.Int(nullable: false),
                        AdmUserRef = c.Int(nullable: false),
                        Description = c.String(maxLength: 200),
                        OrderRef = c.Int(nullable: false),
                        EmployeeRef = c.Int(nullable: false),
                        CustomerRef = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        HourActivityRef = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim1 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim2 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim3 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim4 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim5 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim6 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim7 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim8 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim9 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim10 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Reference = c.String(nullable: false, maxLength: 100,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "''") },
                            }),
                        StartDate = c.DateTime(nullable: false),
                        EndDate = c.DateTime(nullable: false),
                        Created = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastEdit = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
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
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Price = c.Decimal(nullable: false, precision: 19, scale: 4),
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
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Rate = c.Decimal(nullable: false, precision: 19, scale: 4),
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
                        TableName = c.String(nullable: false, maxLength: 100),
                        ColumnName = c.String(nullable: false, maxLength: 100),
                        ChangeType = c.String(nullable: false, maxLength: 10),
                        RowId = c.Int(nullable: false),
                        ChangedDateTime = c.DateTime(nullable: false),
                        OldValue = c.String(),
                        NewValue = c.String(),
                        UserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "WorkPlan.Import_Rows",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Import_WorkPlanRef = c.Int(nullable: false),
                        Status = c.Int(nullable: false),
                        IsFinalized = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        LastEdit = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        Date = c.DateTime(nullable: false),
                        FromTime = c.DateTime(nullable: false),
                        ToTime = c.DateTime(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Description = c.String(maxLength: 200),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.Import_WorkPlans", t => t.Import_WorkPlanRef)
                .Index(t => t.Import_WorkPlanRef);
            
            CreateTable(
                "WorkPlan.Import_WorkPlans",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Type = c.Int(nullable: false),
                        AdmUserRef = c.Int(nullable: false),
                        Description = c.String(maxLength: 200),
                        OrderRef = c.Int(nullable: false),
                        EmployeeRef = c.Int(nullable: false),
                        CustomerRef = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        HourActivityRef = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim1 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim2 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim3 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim4 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim5 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim6 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim7 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim8 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim9 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Dim10 = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        Reference = c.String(nullable: false, maxLength: 100,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "''") },
                            }),
                        Import_Status = c.Int(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        WorkPlanRef = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "WorkPlan.ApprovalSyncChanges",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TableName = c.String(nullable: false, maxLength: 100),
                        ColumnName = c.String(nullable: false, maxLength: 100),
                        ChangeType = c.String(nullable: false, maxLength: 10),
                        RecordId = c.Int(nullable: false),
                        ChangedDateTime = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        OldValue = c.String(),
                        NewValue = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "WorkPlan.EmployeeColors",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EmployeeRef = c.Int(nullable: false),
                        ColorCode = c.String(nullable: false, maxLength: 10),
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
                        Finalized = c.DateTime(nullable: false),
                        WorkPlanRowRef = c.Int(nullable: false),
                        Date = c.DateTime(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Description = c.String(nullable: false, maxLength: 200),
                        AdmUserRef = c.Int(nullable: false),
                        FromTime = c.DateTime(nullable: false),
                        ToTime = c.DateTime(nullable: false),
                        OrderRef = c.Int(nullable: false),
                        EmployeeRef = c.Int(nullable: false),
                        CustomerRef = c.Int(nullable: false),
                        HourActivityRef = c.Int(nullable: false),
                        Dim1 = c.Int(nullable: false),
                        Dim2 = c.Int(nullable: false),
                        Dim3 = c.Int(nullable: false),
                        Dim4 = c.Int(nullable: false),
                        Dim5 = c.Int(nullable: false),
                        Dim6 = c.Int(nullable: false),
                        Dim7 = c.Int(nullable: false),
                        Dim8 = c.Int(nullable: false),
                        Dim9 = c.Int(nullable: false),
                        Dim10 = c.Int(nullable: false),
                        Reference = c.String(nullable: false, maxLength: 100),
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
            
            CreateTable(
                "WorkPlan.RecordLocks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TableName = c.String(nullable: false, maxLength: 100),
                        RowId = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
    }
}
