/*
 * Replaces the procedure that sets a workplan's start and end dates and removes its rows outside
 * the new range, together with the links and linked rows tied to them. The new version runs inside
 * a transaction with a savepoint and TRY/CATCH, and passes errors to usp_RethrowError. It also
 * deletes the RuleLinks entries that point at out-of-range rows before deleting those rows. Down
 * reinstates the previous body, which has neither the transaction nor the RuleLinks cleanup.
 */
namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SetRuleStartEndDate_DeleteLinksBeforeRows : DbMigration
    {
        /// <summary>
        /// Deletion order in the new body starts with addition links whose deviation row is out of
        /// range, capturing their AdditionRowRef. Next go those addition rows, when their workplan
        /// has Type 3 and they are not finalized. Absence links go the same way, capturing
        /// AbsenceRowRef. Captured absence rows are then deleted when their workplan has Type 10,
        /// they are unfinalized and no links remain. usp_RecalculateAbsenceRow then runs once per
        /// distinct captured id. Only then are out-of-range row ids stored, their RuleLinks
        /// deleted, the rows deleted and the new dates written.
        /// </summary>
        public override void Up()
        {
            // The procedure is dropped and recreated, so its parameters and body are restated in
            // full. Its CATCH block calls usp_RethrowError, which a migration whose Id sorts
            // earlier creates.
            DropStoredProcedure("[WorkPlan].[usp_SetRuleStartEndDate]");
            // The workplan must exist with Type 1, and none of its finalized rows may fall outside
            // the range. Each failed check raises severity 18, which inside TRY jumps to CATCH,
            // rolls back to the savepoint and rethrows. Bounds are inclusive: a row dated on
            // EndDate stays, and one dated a day later is removed. The error message prints both
            // dates with CONVERT style 23.
            CreateStoredProcedure("[WorkPlan].[usp_SetRuleStartEndDate]",
                    p => new
                    {
                        WorkPlanId = p.Int(),
                        StartDate = p.DateTime(),
                        EndDate = p.DateTime()
                }, body:
                    @"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

BEGIN TRANSACTION;
SAVE TRANSACTION usp_SetRuleStartEndDate_Tran;

BEGIN TRY
    IF NOT EXISTS (SELECT * FROM [WorkPlan].[WorkPlans] WHERE [Id] = @WorkPlanId AND [Type] = 1)
    BEGIN
        RAISERROR ('usp_SetRuleStartEndDate: Workplan %d is not a rule.', 18, 1, @WorkPlanId);
        RETURN;
    END;

    -- Make sure there are no finalized rows outside the specified range
    IF EXISTS(SELECT * FROM [WorkPlan].[Rows] WHERE [WorkPlanRef] = @WorkPlanId AND [IsFinalized] <> 0 AND ([Date] < @StartDate OR [Date] > @EndDate))
    BEGIN
        DECLARE @StartDateString VARCHAR(10);
        DECLARE @EndDateString VARCHAR(10);

        SET @StartDateString = CONVERT(VARCHAR(10), @StartDate, 23);
        SET @EndDateString = CONVERT(VARCHAR(10), @EndDate, 23);

        RAISERROR ('usp_SetRuleStartEndDate: Workplan %d has finalized rows outside the specified date range (%s - %s).', 18, 1, @WorkPlanId, @StartDateString, @EndDateString);
        RETURN;
    END;

    DECLARE @AdditionRows TABLE (Id INT);

    -- Delete addition links for deviations outside the new range
    DELETE al
    OUTPUT deleted.AdditionRowRef INTO @AdditionRows (Id)
    FROM [WorkPlan].[AdditionLinks] AS al
    INNER JOIN [WorkPlan].[Rows] AS wpr ON wpr.[Id] = al.[DeviationRowRef]
    WHERE wpr.[WorkPlanRef] = @WorkPlanId AND (wpr.[Date] < @StartDate OR wpr.[Date] > @EndDate);

    -- Delete addition rows belonging to deleted links
    DELETE wpr
    FROM [WorkPlan].[Rows] AS wpr
    INNER JOIN WorkPlan.WorkPlans AS wp ON wp.Id = wpr.WorkPlanRef
    WHERE wpr.[Id] IN (SELECT Id FROM @AdditionRows)
        AND wp.Type = 3
        AND wpr.IsFinalized = 0;

    DECLARE @AbsenceRows TABLE (Id INT);

    -- Delete absence links for deviations outside the new range
    DELETE al
    OUTPUT deleted.AbsenceRowRef INTO @AbsenceRows (Id)
    FROM [WorkPlan].[AbsenceLinks] AS al
    INNER JOIN [WorkPlan].[Rows] AS wpr ON wpr.[Id] = al.[DeviationRowRef]
    WHERE wpr.[WorkPlanRef] = @WorkPlanId AND (wpr.[Date] < @StartDate OR wpr.[Date] > @EndDate);

    -- Delete previously linked absence rows with no links
    DELETE wpr
    FROM WorkPlan.Rows AS wpr
    INNER JOIN WorkPlan.WorkPlans AS wp ON wp.Id = wpr.WorkPlanRef
    WHERE wpr.[Id] IN (SELECT Id FROM @AbsenceRows)
        AND wp.Type = 10
        AND wpr.IsFinalized = 0
        AND NOT EXISTS(SELECT * FROM WorkPlan.AbsenceLinks AS al1 WHERE al1.AbsenceRowRef = wpr.Id);

    -- Recalculate the absence rows that keep links to deviations inside the range
    DECLARE @AbsenceRowRef INT;
    DECLARE cur CURSOR LOCAL FAST_FORWARD FOR
        SELECT DISTINCT Id FROM @AbsenceRows;

    OPEN cur;
    FETCH cur INTO @AbsenceRowRef;

    WHILE (@@FETCH_STATUS = 0)
    BEGIN
        EXEC [WorkPlan].[usp_RecalculateAbsenceRow] @AbsenceRowId = @AbsenceRowRef;
        FETCH cur INTO @AbsenceRowRef;
    END;

    DECLARE @RowsOutsideRangeIds TABLE (Id INT);

    -- Get list of IDs of rows outside the specified range
    INSERT INTO @RowsOutsideRangeIds (Id)
    SELECT [Id] FROM [WorkPlan].[Rows] WHERE [WorkPlanRef] = @WorkPlanId AND ([Date] < @StartDate OR [Date] > @EndDate);

    -- Delete rule links belonging to rows outside the specified range
    DELETE rl FROM [WorkPlan].[RuleLinks] AS rl WHERE EXISTS(SELECT * FROM @RowsOutsideRangeIds AS ror1 WHERE ror1.Id = rl.RowRef);

    -- Delete existing rows outside the specified range
    DELETE r FROM [WorkPlan].[Rows] AS r WHERE EXISTS(SELECT * FROM @RowsOutsideRangeIds AS ror1 WHERE ror1.Id = r.Id);

    -- Update workplan with new date range
    UPDATE [WorkPlan].[WorkPlans]
    SET [StartDate] = @StartDate,
    [EndDate] = @EndDate
    WHERE [Id] = @WorkPlanId;
END TRY
BEGIN CATCH
    ROLLBACK TRANSACTION usp_SetRuleStartEndDate_Tran;
    EXEC [WorkPlan].[usp_RethrowError];
END CATCH;

COMMIT TRANSACTION;
");
        }
        
        /// <summary>
        /// Down restores the earlier body, with the same checks and link cleanup but no transaction
        /// or TRY/CATCH. Each statement therefore commits on its own unless the caller holds a
        /// transaction.
        /// </summary>
        public override void Down()
        {
            // Dropped first because CreateStoredProcedure issues a CREATE PROCEDURE, which fails
            // while a procedure of that name exists.
            DropStoredProcedure("[WorkPlan].[usp_SetRuleStartEndDate]");
            // In this body the check failures raise and RETURN directly, with no CATCH to
            // intercept them. Out-of-range rows are deleted straight from Rows after the absence
            // recalculation, without removing their RuleLinks first.
            CreateStoredProcedure("[WorkPlan].[usp_SetRuleStartEndDate]",
                    p => new
                    {
                        WorkPlanId = p.Int(),
                        StartDate = p.DateTime(),
                        EndDate = p.DateTime()
                }, body:
                    @"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

IF NOT EXISTS (SELECT * FROM [WorkPlan].[WorkPlans] WHERE [Id] = @WorkPlanId AND [Type] = 1)
BEGIN
    RAISERROR ('usp_SetRuleStartEndDate: Workplan %d is not a rule.', 18, 1, @WorkPlanId);
    RETURN;
END;

-- Make sure there are no finalized rows outside the specified range
IF EXISTS(SELECT * FROM [WorkPlan].[Rows] WHERE [WorkPlanRef] = @WorkPlanId AND [IsFinalized] <> 0 AND ([Date] < @StartDate OR [Date] > @EndDate))
BEGIN
    DECLARE @StartDateString VARCHAR(10);
    DECLARE @EndDateString VARCHAR(10);

    SET @StartDateString = CONVERT(VARCHAR(10), @StartDate, 23);
    SET @EndDateString = CONVERT(VARCHAR(10), @EndDate, 23);

    RAISERROR ('usp_SetRuleStartEndDate: Workplan %d has finalized rows outside the specified date range (%s - %s).', 18, 1, @WorkPlanId, @StartDateString, @EndDateString);
    RETURN;
END;

DECLARE @AdditionRows TABLE (Id INT);

-- Delete addition links for deviations outside the new range
DELETE al
OUTPUT deleted.AdditionRowRef INTO @AdditionRows (Id)
FROM [WorkPlan].[AdditionLinks] AS al
INNER JOIN [WorkPlan].[Rows] AS wpr ON wpr.[Id] = al.[DeviationRowRef]
WHERE wpr.[WorkPlanRef] = @WorkPlanId AND (wpr.[Date] < @StartDate OR wpr.[Date] > @EndDate);

-- Delete addition rows belonging to deleted links
DELETE wpr
FROM [WorkPlan].[Rows] AS wpr
INNER JOIN WorkPlan.WorkPlans AS wp ON wp.Id = wpr.WorkPlanRef
WHERE wpr.[Id] IN (SELECT Id FROM @AdditionRows)
    AND wp.Type = 3
    AND wpr.IsFinalized = 0;

DECLARE @AbsenceRows TABLE (Id INT);

-- Delete absence links for deviations outside the new range
DELETE al
OUTPUT deleted.AbsenceRowRef INTO @AbsenceRows (Id)
FROM [WorkPlan].[AbsenceLinks] AS al
INNER JOIN [WorkPlan].[Rows] AS wpr ON wpr.[Id] = al.[DeviationRowRef]
WHERE wpr.[WorkPlanRef] = @WorkPlanId AND (wpr.[Date] < @StartDate OR wpr.[Date] > @EndDate);

-- Delete previously linked absence rows with no links
DELETE wpr
FROM WorkPlan.Rows AS wpr
INNER JOIN WorkPlan.WorkPlans AS wp ON wp.Id = wpr.WorkPlanRef
WHERE wpr.[Id] IN (SELECT Id FROM @AbsenceRows)
    AND wp.Type = 10
    AND wpr.IsFinalized = 0
    AND NOT EXISTS(SELECT * FROM WorkPlan.AbsenceLinks AS al1 WHERE al1.AbsenceRowRef = wpr.Id);

-- Recalculate the absence rows that keep links to deviations inside the range
DECLARE @AbsenceRowRef INT;
DECLARE cur CURSOR LOCAL FAST_FORWARD FOR
    SELECT DISTINCT Id FROM @AbsenceRows;

OPEN cur;
FETCH cur INTO @AbsenceRowRef;

WHILE (@@FETCH_STATUS = 0)
BEGIN
    EXEC [WorkPlan].[usp_RecalculateAbsenceRow] @AbsenceRowId = @AbsenceRowRef;
    FETCH cur INTO @AbsenceRowRef;
END;

-- Delete existing rows outside the specified range
DELETE FROM [WorkPlan].[Rows] WHERE [WorkPlanRef] = @WorkPlanId AND ([Date] < @StartDate OR [Date] > @EndDate);

-- Update workplan with new date range
UPDATE [WorkPlan].[WorkPlans]
SET [StartDate] = @StartDate,
    [EndDate] = @EndDate
WHERE [Id] = @WorkPlanId;
");
        }
    }
}
