/*
 * Creates and removes the order budget tables in the WorkPlan schema as an Entity Framework 6
 * code-first migration. Up builds a tree of cascading foreign keys with OrderBudgetTypes at the
 * root and OrderBudgetTemplates under it. OrderBudgets and OrderBudgetTemplateDetails each sit
 * under a template, OrderBudgetDetails under a budget, and OrderBudgetDetailAdjustments under a
 * detail. Down reverses this by dropping every foreign key, then every index, then every table.
 * The migrator calls Up when the database moves forward past this migration and Down when it moves
 * back below it. The other partial part of the class supplies the migration Id and the target
 * model.
 */
namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    
    public partial class AddBudgetModels : DbMigration
    {
        /// <summary>
        /// This creates six tables in the WorkPlan schema, each with an Id key (an identity one,
        /// but for OrderBudgetTypes, whose Ids BudgetTypeSeeder sets) and an index on every
        /// foreign key column. Created and LastModified default to GETUTCDATE(),
        /// which is UTC server time rather than local time.
        /// </summary>
        public override void Up()
        {
            // Each adjustment belongs to exactly one OrderBudgetDetails row, because its key
            // column is not nullable, and deleting that detail deletes its adjustments.
            // AmountChange is decimal(19,4), which allows up to 15 digits before the point and 4
            // after: 12345.6789 fits, but a fifth decimal place is not kept. Comment and Signature
            // reject NULL and hold at most 255 characters.
            CreateTable(
                "WorkPlan.OrderBudgetDetailAdjustments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OrderBudgetDetailId = c.Int(nullable: false),
                        Comment = c.String(nullable: false, maxLength: 255),
                        AmountChange = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Signature = c.String(nullable: false, maxLength: 255),
                        Created = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastModified = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.OrderBudgetDetails", t => t.OrderBudgetDetailId, cascadeDelete: true)
                .Index(t => t.OrderBudgetDetailId);
            
            // Deleting an OrderBudgets row cascades to its details and from there to their
            // adjustments. FromDate and ToDate are both required, but no constraint relates them,
            // so the database accepts a ToDate earlier than FromDate. CostPerHour and Amount use
            // the same decimal(19,4) range as the other money columns.
            CreateTable(
                "WorkPlan.OrderBudgetDetails",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OrderBudgetId = c.Int(nullable: false),
                        CostPerHour = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        FromDate = c.DateTime(nullable: false),
                        ToDate = c.DateTime(nullable: false),
                        Created = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastModified = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.OrderBudgets", t => t.OrderBudgetId, cascadeDelete: true)
                .Index(t => t.OrderBudgetId);
            
            // Code is required, but it has no unique index, so two budgets may share a Code.
            // Deleting a template removes its budgets, their details and those details'
            // adjustments in one cascade, three levels deep.
            CreateTable(
                "WorkPlan.OrderBudgets",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 255),
                        OrderBudgetTemplateId = c.Int(nullable: false),
                        OrganizationUnitId = c.Int(nullable: false),
                        FromDate = c.DateTime(nullable: false),
                        ToDate = c.DateTime(nullable: false),
                        ForeignId = c.Int(nullable: false),
                        Created = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastModified = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.OrderBudgetTemplates", t => t.OrderBudgetTemplateId, cascadeDelete: true)
                .Index(t => t.OrderBudgetTemplateId);
            
            // OrderRef has no foreign key or index here, so the database does not check that it
            // matches an existing order. The same holds for OrganizationUnitId and ForeignId in
            // OrderBudgets and PositionId in OrderBudgetTemplateDetails.
            CreateTable(
                "WorkPlan.OrderBudgetTemplates",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false, maxLength: 255),
                        OrderRef = c.Int(nullable: false),
                        BudgetTypeId = c.Int(nullable: false),
                        DistributionKey = c.Int(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        StartDate = c.DateTime(nullable: false),
                        ConfirmedEndDate = c.DateTime(),
                        Created = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastModified = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.OrderBudgetTypes", t => t.BudgetTypeId, cascadeDelete: true)
                .Index(t => t.BudgetTypeId);
            
            // With identity set to false, the database generates no Id, so every insert must carry
            // its own value, and a second row with an Id already in use violates the primary key.
            // This table has no foreign key of its own and is the root of the cascade. Deleting a
            // type removes every template of that type, and from those templates every budget,
            // detail, adjustment and template detail.
            CreateTable(
                "WorkPlan.OrderBudgetTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Name = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => t.Id);
            
            // Seq and Hours are smallint, so they hold -32768 to 32767, and a value such as 40000
            // does not fit. No unique index covers OrderBudgetTemplateId with Seq, so duplicate
            // Seq values within one template are allowed. ValidTo and ConfirmedEndDate in
            // OrderBudgetTemplates are the only columns in this migration that accept NULL. The
            // eight salary and overhead columns are all required decimal(19,4).
            CreateTable(
                "WorkPlan.OrderBudgetTemplateDetails",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OrderBudgetTemplateId = c.Int(nullable: false),
                        Comment = c.String(nullable: false, maxLength: 255),
                        Seq = c.Short(nullable: false),
                        StartupDepartmentSalary = c.Decimal(nullable: false, precision: 19, scale: 4),
                        StartupDepartmentOverhead = c.Decimal(nullable: false, precision: 19, scale: 4),
                        PlanningSalary = c.Decimal(nullable: false, precision: 19, scale: 4),
                        PlanningOverhead = c.Decimal(nullable: false, precision: 19, scale: 4),
                        ExecutionSalary = c.Decimal(nullable: false, precision: 19, scale: 4),
                        ExecutionOverhead = c.Decimal(nullable: false, precision: 19, scale: 4),
                        EndingDepartmentSalary = c.Decimal(nullable: false, precision: 19, scale: 4),
                        EndingDepartmentOverhead = c.Decimal(nullable: false, precision: 19, scale: 4),
                        PositionId = c.Int(nullable: false),
                        Hours = c.Short(nullable: false),
                        ValidFrom = c.DateTime(nullable: false),
                        ValidTo = c.DateTime(),
                        Created = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        LastModified = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("WorkPlan.OrderBudgetTemplates", t => t.OrderBudgetTemplateId, cascadeDelete: true)
                .Index(t => t.OrderBudgetTemplateId);
            
        }
        
        /// <summary>
        /// Reverses Up and leaves none of the six tables behind, so every row they held is lost.
        /// Running Up again afterwards recreates empty tables.
        /// </summary>
        public override void Down()
        {
            // Foreign keys go first so that no table is still referenced when the drops below
            // reach it. The five calls among themselves can run in any order, since each removes
            // one constraint. Each call gives the dependent table, its column and the principal
            // table, and EF builds from these the same default constraint name it used in Up.
            // Renaming a table or column in only one of the two methods would make the drop miss
            // its constraint.
            DropForeignKey("WorkPlan.OrderBudgetTemplateDetails", "OrderBudgetTemplateId", "WorkPlan.OrderBudgetTemplates");
            DropForeignKey("WorkPlan.OrderBudgetTemplates", "BudgetTypeId", "WorkPlan.OrderBudgetTypes");
            DropForeignKey("WorkPlan.OrderBudgets", "OrderBudgetTemplateId", "WorkPlan.OrderBudgetTemplates");
            DropForeignKey("WorkPlan.OrderBudgetDetails", "OrderBudgetId", "WorkPlan.OrderBudgets");
            DropForeignKey("WorkPlan.OrderBudgetDetailAdjustments", "OrderBudgetDetailId", "WorkPlan.OrderBudgetDetails");
            // Each index is found by its table and column list, which yields the default name Up
            // gave it. There are five, one for each foreign key column created in Up.
            DropIndex("WorkPlan.OrderBudgetTemplateDetails", new[] { "OrderBudgetTemplateId" });
            DropIndex("WorkPlan.OrderBudgetTemplates", new[] { "BudgetTypeId" });
            DropIndex("WorkPlan.OrderBudgets", new[] { "OrderBudgetTemplateId" });
            DropIndex("WorkPlan.OrderBudgetDetails", new[] { "OrderBudgetId" });
            DropIndex("WorkPlan.OrderBudgetDetailAdjustments", new[] { "OrderBudgetDetailId" });
            // removedColumnAnnotations passes the SqlDefaultValue annotation of Created and
            // LastModified to the SQL generator as removed. It mirrors the newValue that Up set on
            // those columns. Each of the five annotated tables gets the same two entries.
            DropTable("WorkPlan.OrderBudgetTemplateDetails",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "Created", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                    { "LastModified", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                });
            // OrderBudgetTypes has no Created or LastModified columns, so it passes no
            // annotations. Dropping it before OrderBudgetTemplates works only because the foreign
            // key from the templates was already removed at the start of Down.
            DropTable("WorkPlan.OrderBudgetTypes");
            DropTable("WorkPlan.OrderBudgetTemplates",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "Created", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                    { "LastModified", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                });
            DropTable("WorkPlan.OrderBudgets",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "Created", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                    { "LastModified", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                });
            DropTable("WorkPlan.OrderBudgetDetails",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "Created", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                    { "LastModified", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                });
            // The tables are not dropped leaf-first; OrderBudgetDetailAdjustments goes last
            // although it was the deepest dependent. This order holds only because every foreign
            // key was dropped earlier in Down. Moving any table drop ahead of those calls would
            // make the database refuse to drop a table that is still referenced.
            DropTable("WorkPlan.OrderBudgetDetailAdjustments",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    { "Created", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                    { "LastModified", new Dictionary<string, object>
                        {
                            { "SqlDefaultValue", "GETUTCDATE()" },
                        }
                    },
                });
        }
    }
}
