// The initial migration of the app schema's model; nothing in this library runs it.
namespace Fennotor.WorkPlan.Data.EFModels.Migrations.App
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Initial : DbMigration
    {
        /// <summary>
        /// Builds the whole starting database in one pass: it makes the app schema, creates
        /// thirteen tables across the app and dbo schemas, adds three stored procedures for
        /// ApprovalActions, then seeds one admin user and gives that user a role. The order matters
        /// only where something must exist first: the schema before any app table, and the User
        /// table and its rows before the role insert, which looks the user up by name.
        /// </summary>
        public override void Up()
        {
            // The four app-qualified tables further down would fail to create if the schema were
            // absent, so this has to run before the first CreateTable.
            EnsureSchemaExists("app");

            // Flag-like columns such as Disabled, IsAdmin and LockoutEnabled are stored as int
            // with a default of 0, so the seed at the end writes them as 0 or 1.
            // FailedLoginAttemptCount is a smallint, which caps it at 32767. A hyphenated GUID
            // string is exactly 36 characters, which is the length SecurityStamp allows.
            // CreatedUtc gets its value from the server clock whenever an insert leaves it out.
            CreateTable(
                "app.User",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserName = c.String(nullable: false, maxLength: 200),
                        NormalizedUserName = c.String(nullable: false, maxLength: 200),
                        PasswordHash = c.String(nullable: false, maxLength: 1000),
                        SecurityStamp = c.String(nullable: false, maxLength: 36),
                        Disabled = c.Int(nullable: false, defaultValue: 0),
                        LastActivity = c.DateTime(),
                        LastLockoutDate = c.DateTime(),
                        LockoutEnabled = c.Int(nullable: false, defaultValue: 0),
                        LockoutEndDate = c.DateTime(),
                        FailedLoginAttemptCount = c.Short(nullable: false, defaultValue: (short)0),
                        Email = c.String(maxLength: 200),
                        NormalizedEmail = c.String(maxLength: 200),
                        EmailConfirmed = c.Int(nullable: false, defaultValue: 0),
                        PhoneNumber = c.String(maxLength: 200),
                        PhoneNumberConfirmed = c.Int(nullable: false, defaultValue: 0),
                        TwoFactorEnabled = c.Int(nullable: false, defaultValue: 0),
                        IsAdmin = c.Int(nullable: false, defaultValue: 0),
                        IsLocked = c.Int(nullable: false, defaultValue: 0),
                        HasExternalLogin = c.Int(nullable: false, defaultValue: 0),
                        HasPassword = c.Int(nullable: false, defaultValue: 0),
                        CreatedUtc = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Because cascadeDelete is false, deleting a User row that still has provider rows
            // fails on this constraint. The caller has to remove those rows first.
            CreateTable(
                "app.UserExternalProvider",
                c => new
                    {
                        UserId = c.Int(nullable: false),
                        Provider = c.String(nullable: false, maxLength: 50),
                        ProviderKey = c.String(nullable: false, maxLength: 200),
                        DisplayName = c.String(maxLength: 200),
                        Email = c.String(maxLength: 200),
                        AvatarUrl = c.String(maxLength: 200),
                        Id = c.Int(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("app.User", t => t.UserId, cascadeDelete: false)
                .Index(t => t.UserId);
            
            // UserRole points at User three times. UserId must always be set, while
            // CreatedByUserId and RemovedByUserId may be null. The seeded role row relies on that,
            // because it sets neither. Each foreign key gets its own index on the referencing
            // column.
            CreateTable(
                "app.UserRole",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        RoleName = c.String(nullable: false, maxLength: 50),
                        CreatedAt = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(),
                        RemovedAt = c.DateTime(),
                        RemovedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("app.User", t => t.UserId, cascadeDelete: false)
                .ForeignKey("app.User", t => t.CreatedByUserId)
                .ForeignKey("app.User", t => t.RemovedByUserId)
                .Index(t => t.UserId)
                .Index(t => t.CreatedByUserId)
                .Index(t => t.RemovedByUserId);
            
            // The rowversion column is filled in by SQL Server on every insert and update and
            // cannot be written by callers. ApprovalScheduleId, CreatedByUserId and
            // ModifiedByUserId are plain ints with no constraint behind them. Only
            // ApprovalRequestId and ApprovalUserId are enforced as foreign keys.
            CreateTable(
                "dbo.ApprovalAssignments",
                c => new
                    {
                        ApprovalAssignmentId = c.Int(nullable: false, identity: true),
                        ApprovalAssignmentState = c.Int(nullable: false),
                        ApprovalUserId = c.Int(nullable: false),
                        ApprovalScheduleId = c.Int(),
                        ApprovalRequestId = c.Int(nullable: false),
                        NotificationKey = c.String(maxLength: 50),
                        DateCreated = c.DateTime(),
                        DateLastModified = c.DateTime(),
                        ApprovalAssignmentTimestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                        CreatedByUserId = c.Int(nullable: false),
                        ModifiedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.ApprovalAssignmentId)
                .ForeignKey("dbo.ApprovalRequests", t => t.ApprovalRequestId)
                .ForeignKey("app.User", t => t.ApprovalUserId)
                .Index(t => t.ApprovalUserId)
                .Index(t => t.ApprovalRequestId);
            
            // When an insert leaves ActionedUtc out, it defaults to the server's UTC time. An
            // explicit value, including NULL, bypasses that default, and a NULL then fails the NOT
            // NULL rule. The insert procedure below always passes the column, so the default never
            // applies on that path.
            CreateTable(
                "dbo.ApprovalActions",
                c => new
                    {
                        ApprovalActionId = c.Int(nullable: false, identity: true),
                        ApprovalAssignmentId = c.Int(nullable: false),
                        Action = c.String(nullable: false, maxLength: 50),
                        Comment = c.String(maxLength: 200),
                        ActionedUtc = c.DateTime(nullable: false, defaultValueSql: "GETUTCDATE()"),
                        DateCreated = c.DateTime(nullable: false),
                        DateLastModified = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        ModifiedByUserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ApprovalActionId)
                .ForeignKey("dbo.ApprovalAssignments", t => t.ApprovalAssignmentId)
                .Index(t => t.ApprovalAssignmentId);
            
            // Price uses decimal(19,4), which holds up to 15 digits before the point and 4 after,
            // so 1234.5 is stored as 1234.5000. Summary has no maxLength, which makes it
            // nvarchar(max).
            CreateTable(
                "dbo.ApprovalRequests",
                c => new
                    {
                        ApprovalRequestId = c.Int(nullable: false, identity: true),
                        OwningUserId = c.Int(nullable: false),
                        Title = c.String(nullable: false, maxLength: 200),
                        ApprovalItemType = c.String(maxLength: 50),
                        ApprovalItemKey = c.String(nullable: false, maxLength: 200),
                        ShortDescription = c.String(maxLength: 200),
                        Summary = c.String(),
                        Price = c.Decimal(nullable: false, precision: 19, scale: 4),
                        DateCreated = c.DateTime(nullable: false),
                        DateLastModified = c.DateTime(nullable: false),
                        ApprovalRequestTimestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                        CreatedByUserId = c.Int(nullable: false),
                        ModifiedByUserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ApprovalRequestId)
                .ForeignKey("app.User", t => t.OwningUserId)
                .Index(t => t.OwningUserId);
            
            // The key is UserId with no identity, so the caller supplies it and each user id can
            // have at most one settings row. No foreign key ties it to app.User. Defaults here are
            // given as SqlDefaultValue annotations rather than defaultValue. They become SQL
            // defaults only where the migration SQL generator acts on that annotation.
            CreateTable(
                "dbo.UserSettings",
                c => new
                    {
                        UserId = c.Int(nullable: false),
                        ShowCompleted = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        LastVisited = c.DateTime(),
                        DefaultPlanId = c.Int(),
                        ShowWeekends = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        EmailNotifications = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        CompactView = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        DateCreated = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                    })
                .PrimaryKey(t => t.UserId);
            
            // PlanId, AssignedUserId and ModifiedByUserId are bare ints with no foreign keys or
            // indexes, so nothing in the database checks that they refer to existing rows.
            // DateCreated and DateLastModified carry GETUTCDATE() through the same annotation
            // mechanism as UserSettings.
            CreateTable(
                "dbo.WorkItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PlanId = c.Int(nullable: false),
                        DateCreated = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        DateLastModified = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        Description = c.String(),
                        AssignedUserId = c.Int(),
                        StartDate = c.DateTime(),
                        DueDate = c.DateTime(),
                        ModifiedByUserId = c.Int(),
                        Status = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.Id);
            
            // Amount uses the same decimal(19,4) as Price. IsApproved is a smallint whose
            // annotated default is 0. PlanId and CreatedByUserId are not enforced as foreign keys.
            CreateTable(
                "dbo.Budgets",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PlanId = c.Int(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        IsApproved = c.Short(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "0") },
                            }),
                        DateCreated = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        DateLastModified = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        EffectiveDate = c.DateTime(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        PeriodStart = c.DateTime(nullable: false),
                        PeriodEnd = c.DateTime(nullable: false),
                        Description = c.String(maxLength: 200),
                    })
                .PrimaryKey(t => t.Id);
            
            // With only a surrogate key and no unique index on PlanId and UserId, the same user
            // can be listed on a plan more than once.
            CreateTable(
                "dbo.PlanMembers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PlanId = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The two work-item ids are plain ints with no constraint. Nothing in the database
            // stops a row from naming the same item on both sides, or a cycle from forming across
            // rows.
            CreateTable(
                "dbo.WorkItemDependencies",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WorkItemId = c.Int(nullable: false),
                        DependsOnWorkItemId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // A snapshot row records only which plan, when, and who. It has no foreign keys.
            CreateTable(
                "dbo.PlanSnapshots",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PlanId = c.Int(nullable: false),
                        SnapshotDate = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Hours is decimal(19,4), so a value such as 7.5 is stored as 7.5000. PlanId,
            // WorkItemId, BudgetId and ApprovalRequestId are all nullable and unconstrained, so an
            // entry can stand alone or be linked to any of them. Currency allows up to 16
            // characters.
            CreateTable(
                "dbo.TimeEntries",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        DateCreated = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        DateLastModified = c.DateTime(nullable: false,
                            annotations: new Dictionary<string, AnnotationValues>
                            {
                                { "SqlDefaultValue", new AnnotationValues(oldValue: null, newValue: "GETUTCDATE()") },
                            }),
                        Hours = c.Decimal(nullable: false, precision: 19, scale: 4),
                        StartTime = c.DateTime(nullable: false),
                        EndTime = c.DateTime(nullable: false),
                        CreatedByUserId = c.Int(nullable: false),
                        PlanId = c.Int(),
                        WorkItemId = c.Int(),
                        BudgetId = c.Int(),
                        ApprovalRequestId = c.Int(),
                        Currency = c.String(maxLength: 16),
                        ModifiedByUserId = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The procedure inserts the row, then reads back the new key. The first SELECT assigns
            // scope_identity() only if the INSERT touched a row. The second SELECT then tests
            // @@ROWCOUNT again, which now reflects that first SELECT, and returns the id as a
            // one-row result. For example, an insert that creates id 42 makes both counts 1 and
            // returns 42, while a failed insert returns no row.
            CreateStoredProcedure(
                "dbo.ApprovalActions_Insert",
                p => new
                    {
                        ApprovalAssignmentId = p.Int(),
                        Action = p.String(maxLength: 50),
                        Comment = p.String(maxLength: 200),
                        ActionedUtc = p.DateTime(),
                        DateCreated = p.DateTime(),
                        DateLastModified = p.DateTime(),
                        CreatedByUserId = p.Int(),
                        ModifiedByUserId = p.Int(),
                    },
                body:
                    @"INSERT [dbo].[ApprovalActions]([ApprovalAssignmentId], [Action], [Comment], [ActionedUtc], [DateCreated], [DateLastModified], [CreatedByUserId], [ModifiedByUserId])
                      VALUES (@ApprovalAssignmentId, @Action, @Comment, @ActionedUtc, @DateCreated, @DateLastModified, @CreatedByUserId, @ModifiedByUserId)
                      
                      DECLARE @ApprovalActionId int
                      SELECT @ApprovalActionId = [ApprovalActionId]
                      FROM [dbo].[ApprovalActions]
                      WHERE @@ROWCOUNT > 0 AND [ApprovalActionId] = scope_identity()
                      
                      SELECT t0.[ApprovalActionId]
                      FROM [dbo].[ApprovalActions] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[ApprovalActionId] = @ApprovalActionId"
            );
            
            // Every non-key column is overwritten with the supplied parameters, so a caller must
            // pass the full current row and not only the changed fields. The WHERE clause matches
            // on the key alone, with no rowversion check, because ApprovalActions has no such
            // column. An unknown id updates nothing and raises no error.
            CreateStoredProcedure(
                "dbo.ApprovalActions_Update",
                p => new
                    {
                        ApprovalActionId = p.Int(),
                        ApprovalAssignmentId = p.Int(),
                        Action = p.String(maxLength: 50),
                        Comment = p.String(maxLength: 200),
                        ActionedUtc = p.DateTime(),
                        DateCreated = p.DateTime(),
                        DateLastModified = p.DateTime(),
                        CreatedByUserId = p.Int(),
                        ModifiedByUserId = p.Int(),
                    },
                body:
                    @"UPDATE [dbo].[ApprovalActions]
                      SET [ApprovalAssignmentId] = @ApprovalAssignmentId, [Action] = @Action, [Comment] = @Comment, [ActionedUtc] = @ActionedUtc, [DateCreated] = @DateCreated, [DateLastModified] = @DateLastModified, [CreatedByUserId] = @CreatedByUserId, [ModifiedByUserId] = @ModifiedByUserId
                      WHERE ([ApprovalActionId] = @ApprovalActionId)"
            );
            
            // Deletes by key only. An id that does not exist deletes nothing and raises no error.
            CreateStoredProcedure(
                "dbo.ApprovalActions_Delete",
                p => new
                    {
                        ApprovalActionId = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[ApprovalActions]
                      WHERE ([ApprovalActionId] = @ApprovalActionId)"
            );

            // The IF NOT EXISTS guard makes this seed a no-op when a user named admin is already
            // present. The inserted user has IsAdmin and HasPassword set to 1 and every other flag
            // set to 0. Its lockout date and creation time come from SYSUTCDATETIME(). The
            // SecurityStamp literal must stay within that column's 36-character limit.
            Sql("IF NOT EXISTS(SELECT 1 FROM [app].[User] WHERE [UserName] = 'admin')  INSERT INTO [app].[User]  (UserName, NormalizedUserName, PasswordHash, SecurityStamp, Disabled, LastActivity, LastLockoutDate, LockoutEnabled, LockoutEndDate, FailedLoginAttemptCount, Email, NormalizedEmail, EmailConfirmed, PhoneNumber, PhoneNumberConfirmed, TwoFactorEnabled, IsAdmin, IsLocked, HasExternalLogin, HasPassword, CreatedUtc) SELECT N'admin', N'admin', N'<PASSWORD_HASH>', N'60BFE881-3856-4350-95D8-7C81A6BC8F92', 0, NULL, SYSUTCDATETIME(), 0, NULL, 0, N'root@localhost', 'root@localhost', 0, NULL, 0, 0, 1, 0, 0, 1, SYSUTCDATETIME()");
            // The user is found by name, so this has to follow the seed above. Unlike that seed,
            // it has no existence check and inserts one role row for each user named admin it
            // finds. CreatedAt comes from SYSDATETIME(), which is the server's local time rather
            // than UTC.
            Sql("INSERT INTO [app].[UserRole] (UserId,RoleName,CreatedAt) SELECT [Id],'RootAdmin',SYSDATETIME() FROM [app].[User] WHERE [UserName]='admin'");

            
        }
        
        /// <summary>
        /// Creates the schema when it is missing, the way EF's own scripts do.
        /// </summary>
        private void EnsureSchemaExists(string schema)
        {
            // SQL Server requires CREATE SCHEMA to be the first statement in its batch, so it is
            // wrapped in EXECUTE to run as its own batch inside the IF. The name is pasted into
            // the SQL as-is, and the only call passes the literal app.
            Sql($"IF schema_id('{schema}') IS NULL EXECUTE('CREATE SCHEMA [{schema}]')");
        }

        /// <summary>
        /// Undoes Up in the reverse order of dependency: procedures first, then foreign keys, then
        /// indexes, and finally tables. The seeded rows disappear with their tables. The app schema
        /// itself is left in place.
        /// </summary>
        public override void Down()
        {
            // The procedures are dropped first. They name ApprovalActions in their bodies, and
            // dropping them early leaves no object behind that refers to a missing table.
            DropStoredProcedure("dbo.ApprovalActions_Delete");
            DropStoredProcedure("dbo.ApprovalActions_Update");
            DropStoredProcedure("dbo.ApprovalActions_Insert");
            // A table cannot be dropped while another table's foreign key still points at it, so
            // all foreign keys are removed before any table. The later DropTable calls can then
            // run in any order.
            DropForeignKey("dbo.ApprovalRequests", "OwningUserId", "app.User");
            DropForeignKey("dbo.ApprovalAssignments", "ApprovalUserId", "app.User");
            DropForeignKey("dbo.ApprovalActions", "ApprovalAssignmentId", "dbo.ApprovalAssignments");
            DropForeignKey("dbo.ApprovalAssignments", "ApprovalRequestId", "dbo.ApprovalRequests");
            DropForeignKey("app.UserRole", "RemovedByUserId", "app.User");
            DropForeignKey("app.UserRole", "CreatedByUserId", "app.User");
            DropForeignKey("app.UserRole", "UserId", "app.User");
            DropForeignKey("app.UserExternalProvider", "UserId", "app.User");
            // Each index here was created by an Index call in Up on a foreign-key column, and is
            // dropped by listing the same column.
            DropIndex("dbo.ApprovalRequests", new[] { "OwningUserId" });
            DropIndex("dbo.ApprovalActions", new[] { "ApprovalAssignmentId" });
            DropIndex("dbo.ApprovalAssignments", new[] { "ApprovalRequestId" });
            DropIndex("dbo.ApprovalAssignments", new[] { "ApprovalUserId" });
            DropIndex("app.UserRole", new[] { "RemovedByUserId" });
            DropIndex("app.UserRole", new[] { "CreatedByUserId" });
            DropIndex("app.UserRole", new[] { "UserId" });
            DropIndex("app.UserExternalProvider", new[] { "UserId" });
            // Only the first nine tables dropped lack foreign keys of their own. ApprovalRequests,
            // ApprovalActions and ApprovalAssignments no longer carry constraints at this point,
            // because their keys were dropped above.
            DropTable("dbo.TimeEntries");
            DropTable("dbo.PlanSnapshots");
            DropTable("dbo.WorkItemDependencies");
            DropTable("dbo.PlanMembers");
            DropTable("dbo.Budgets");
            DropTable("dbo.WorkItems");
            DropTable("dbo.UserSettings");
            DropTable("dbo.ApprovalRequests");
            DropTable("dbo.ApprovalActions");
            DropTable("dbo.ApprovalAssignments");
            DropTable("app.UserRole");
            DropTable("app.UserExternalProvider");
            // User goes last. Every other app and dbo table that referenced it has already lost
            // its foreign key or been dropped.
            DropTable("app.User");
        }
    }
}
