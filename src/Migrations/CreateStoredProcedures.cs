namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using Utils;
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    public partial class CreateStoredProcedures : DbMigration
    {
        public override void Up()
        {
            Sql(SqlUtils.WrapInExecute($@"
CREATE FUNCTION [WorkPlan].[fn_GetSubordinateUserIds]
(
    @UserId INT
)
RETURNS TABLE
AS
RETURN
(
    WITH SupervisorLinksCTE (SupervisorUserId, SubordinateUserId)
    AS
    (
        SELECT sul.SupervisorUserRef, sul.SubordinateUserRef
        FROM [WorkPlan].[SupervisorUserLinks] AS sul
        WHERE SupervisorUserRef = @UserId
        
        UNION ALL
        
        SELECT sul.SupervisorUserRef, sul.SubordinateUserRef
        FROM [WorkPlan].[SupervisorUserLinks] AS sul
        INNER JOIN SupervisorLinksCTE AS cte ON cte.SubordinateUserId = sul.SupervisorUserRef
    )
    SELECT DISTINCT SubordinateUserId FROM SupervisorLinksCTE
);
"), suppressTransaction: false);

            CreateStoredProcedure("[WorkPlan].[usp_CleanupAbsenceRows]", $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

-- Insert statements for procedure here
DELETE wpr
FROM [WorkPlan].[Rows] AS wpr
INNER JOIN [WorkPlan].[WorkPlans] AS wp ON wp.Id = wpr.WorkPlanRef
WHERE wp.Type = 10
    AND wpr.IsFinalized = 0
    AND NOT EXISTS(SELECT * FROM [WorkPlan].[AbsenceLinks] WHERE AbsenceRowRef = wpr.Id);

DELETE wp
FROM [WorkPlan].[WorkPlans] AS wp
WHERE wp.Type = 10
    AND NOT EXISTS(SELECT * FROM [WorkPlan].[Rows] WHERE WorkPlanRef = wp.Id);
");

            CreateStoredProcedure("[WorkPlan].[usp_DeleteAdditionRow]", 
                p => new
                {
                    AdditionRowId = p.Int()
                },
                $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

-- Insert statements for procedure here

-- Make sure row isn't finalized
IF EXISTS(SELECT * FROM [WorkPlan].[Rows] WHERE Id = @AdditionRowId AND IsFinalized <> 0)
BEGIN
    RAISERROR ('usp_DeleteAdditionRow: Addition row %d is finalized and cannot be deleted.', 18, 1, @AdditionRowId);
    RETURN;
END;

DECLARE @WorkPlanId INT;
SET @WorkPlanId = (SELECT WorkPlanRef FROM [WorkPlan].[Rows] WHERE Id = @AdditionRowId);

BEGIN TRANSACTION;

DELETE FROM [WorkPlan].[AdditionLinks] WHERE AdditionRowRef = @AdditionRowId;
DELETE FROM [WorkPlan].[Rows] WHERE Id = @AdditionRowId AND IsFinalized = 0;
DELETE wp FROM [WorkPlan].[WorkPlans] AS wp WHERE wp.Id = @WorkPlanId AND NOT EXISTS(SELECT * FROM [WorkPlan].[Rows] WHERE WorkPlanRef = wp.Id);

COMMIT TRANSACTION;
");

            CreateStoredProcedure("[WorkPlan].[usp_RecalculateAbsenceRow]",
                p => new
                {
                    AbsenceRowId = p.Int()
                },
                body: $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

-- Insert statements for procedure here
DECLARE @AbsenceSum DECIMAL(19,4);

SET @AbsenceSum = ISNULL((SELECT SUM(rul.Amount - wpr1.Amount)
    FROM [WorkPlan].[AbsenceLinks] AS lnk
    INNER JOIN [WorkPlan].[Rows] AS wpr1 ON wpr1.Id = lnk.DeviationRowRef
    INNER JOIN [WorkPlan].[RuleLinks] AS rl ON rl.RowRef = wpr1.Id
    INNER JOIN [WorkPlan].[Rules] AS rul ON rul.Id = rl.RuleRef
    WHERE lnk.AbsenceRowRef = @AbsenceRowId),0);

UPDATE wpr
SET Amount = (CASE WHEN @AbsenceSum > 0 THEN @AbsenceSum ELSE 0 END)
FROM [WorkPlan].[Rows] AS wpr
INNER JOIN [WorkPlan].[WorkPlans] AS wp ON wp.Id = wpr.WorkPlanRef
WHERE wp.Type = 10 And wpr.IsFinalized = 0 AND wpr.Id = @AbsenceRowId;
");

            CreateStoredProcedure("[WorkPlan].[usp_DeleteDeviationAbsenceLinks]",
                p => new
                {
                    DeviationRowId = p.Int()
                },
                $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

-- Insert statements for procedure here
DECLARE @AffectedAbsenceRows TABLE(Id INT);

DELETE link
OUTPUT deleted.AbsenceRowRef INTO @AffectedAbsenceRows(Id)
FROM [WorkPlan].[AbsenceLinks] AS link
WHERE link.DeviationRowRef = @DeviationRowId;

-- BEGIN REFRESH AFFECTED ABSENCE ROWS --
DECLARE @AbsenceRowRef INT;
DECLARE cur CURSOR LOCAL FAST_FORWARD FOR
    SELECT Id FROM @AffectedAbsenceRows;
    
OPEN cur;
FETCH cur INTO @AbsenceRowRef;

WHILE (@@FETCH_STATUS = 0)
BEGIN
    EXEC [WorkPlan].[usp_RecalculateAbsenceRow] @AbsenceRowId = @AbsenceRowRef;
    FETCH cur INTO @AbsenceRowRef;
END;
-- END REFRESH AFFECTED ABSENCE ROWS --
");
            
            CreateStoredProcedure("[WorkPlan].[usp_DeleteWorkPlan]",
                p => new
                {
                    WorkPlanId = p.Int()
                },
                $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

-- Insert statements for procedure here
IF NOT EXISTS(SELECT * FROM [WorkPlan].[Rows] WHERE WorkPlanRef = @WorkPlanId AND IsFinalized <> 0)
BEGIN
    DECLARE @WorkPlanType INT;
    SET @WorkPlanType = (SELECT Type FROM [WorkPlan].[WorkPlans] WHERE Id = @WorkPlanId);

    BEGIN TRANSACTION;

    BEGIN TRY
        IF @WorkPlanType = 1
        BEGIN
            -- Delete rule links
            DELETE link FROM [WorkPlan].[RuleLinks] AS link WHERE link.[RuleRef] IN (SELECT [Id] FROM [WorkPlan].[Rules] WHERE [WorkPlanRef] = @WorkPlanId);

            -- BEGIN DELETE ADDITIONS --
            DECLARE @AdditionRowRef INT;
            DECLARE cur CURSOR LOCAL FAST_FORWARD FOR
                SELECT [AdditionRowRef] FROM [WorkPlan].[AdditionLinks] AS link WHERE link.[DeviationRowRef] IN (SELECT [Id] FROM [WorkPlan].[Rows] WHERE [WorkPlanRef] = @WorkPlanId);
    
            OPEN cur;
            FETCH cur INTO @AdditionRowRef;

            WHILE (@@FETCH_STATUS = 0)
            BEGIN
                EXEC [WorkPlan].[usp_DeleteAdditionRow] @AdditionRowId = @AdditionRowRef;
                FETCH cur INTO @AdditionRowRef;
            END;
            -- END DELETE ADDITIONS --

            -- Delete addition links
            DELETE link FROM [WorkPlan].[AdditionLinks] AS link WHERE link.[DeviationRowRef] IN (SELECT [Id] FROM [WorkPlan].[Rows] WHERE [WorkPlanRef] = @WorkPlanId);

            -- Delete rules
            DELETE FROM [WorkPlan].[Rules] WHERE WorkPlanRef = @WorkPlanId;

            -- Delete absence links
            DELETE link FROM [WorkPlan].[AbsenceLinks] AS link WHERE link.[DeviationRowRef] IN (SELECT [Id] FROM [WorkPlan].[Rows] WHERE [WorkPlanRef] = @WorkPlanId);
        END;
        ELSE IF @WorkPlanType = 3
        BEGIN
            -- Delete addition links
            DELETE link FROM [WorkPlan].[AdditionLinks] AS link WHERE link.[AdditionRowRef] IN (SELECT [Id] FROM [WorkPlan].[Rows] WHERE WorkPlanRef = @WorkPlanId);
        END;
        ELSE IF @WorkPlanType = 10
        BEGIN
            -- Delete absence links
            DELETE link FROM [WorkPlan].[AbsenceLinks] AS link WHERE link.[AbsenceRowRef] IN (SELECT [Id] FROM [WorkPlan].[Rows] WHERE WorkPlanRef = @WorkPlanId);
        END;

        -- Delete workplan rows
        DELETE FROM [WorkPlan].[Rows] WHERE WorkPlanRef = @WorkPlanId AND IsFinalized = 0;

        -- Delete the workplan itself
        DELETE FROM [WorkPlan].[WorkPlans] WHERE Id = @WorkPlanId;

        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        ROLLBACK TRANSACTION;

        DECLARE @ErrorMessage NVARCHAR(4000);
        DECLARE @ErrorSeverity INT;

        SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY();

        RAISERROR ('usp_DeleteWorkPlan: %s', @ErrorSeverity, 1, @ErrorMessage);
    END CATCH;
END;
ELSE
    RAISERROR ('usp_DeleteWorkPlan: Workplan %d has finalized rows and cannot be deleted.', 18, 1, @WorkPlanId);
");

            CreateStoredProcedure("[WorkPlan].[usp_Import_WorkPlan]",
                p => new
                {
                    Import_WorkplanId = p.Int()
                },
                $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

DECLARE @ImportedWorkPlans TABLE (Import_WorkPlanId INT, Id INT);

-- Import WorkPlans
INSERT INTO [WorkPlan].[WorkPlans]
            ([Type]
            ,[AdmUserRef]
            ,[Description]
            ,[OrderRef]
            ,[EmployeeRef]
            ,[CustomerRef]
            ,[HourActivityRef]
            ,[Dim1]
            ,[Dim2]
            ,[Dim3]
            ,[Dim4]
            ,[Dim5]
            ,[Dim6]
            ,[Dim7]
            ,[Dim8]
            ,[Dim9]
            ,[Dim10]
            ,[Reference]
            ,[StartDate]
            ,[EndDate])
OUTPUT @Import_WorkPlanId, inserted.[Id] INTO @ImportedWorkPlans (Import_WorkPlanId, Id)
SELECT [Type]
        ,[AdmUserRef]
        ,[Description]
        ,[OrderRef]
        ,[EmployeeRef]
        ,[CustomerRef]
        ,[HourActivityRef]
        ,[Dim1]
        ,[Dim2]
        ,[Dim3]
        ,[Dim4]
        ,[Dim5]
        ,[Dim6]
        ,[Dim7]
        ,[Dim8]
        ,[Dim9]
        ,[Dim10]
        ,[Reference]
        , (SELECT MIN(iwr1.DATE) FROM [WorkPlan].[Import_Rows] AS iwr1 WHERE iwr1.Import_WorkPlanRef = iw.[id])
        , (SELECT MAX(iwr1.DATE) FROM [WorkPlan].[Import_Rows] AS iwr1 WHERE iwr1.Import_WorkPlanRef = iw.[id])
    FROM [WorkPlan].[Import_WorkPlans] AS iw
    WHERE [Id] = @Import_WorkPlanId;

-- Import rows belonging to the imported WorkPlans
INSERT INTO [WorkPlan].[Rows]
            ([WorkPlanRef]
            ,[Status]
            ,[IsFinalized]
            ,[Date]
            ,[Amount]
            ,[FromTime]
            ,[ToTime]
            ,[Description])
SELECT imported.[Id]
        ,[Status]
        ,[IsFinalized]
        ,[Date]
        ,[Amount]
        ,[FromTime]
        ,[ToTime]
        ,[Description]
    FROM [WorkPlan].[Import_Rows] AS ir
    INNER JOIN @ImportedWorkPlans AS imported ON imported.[Import_WorkPlanId] = ir.[Import_WorkPlanRef];

-- Update status to completed and set WorkPlanRef
UPDATE iwp
SET [Import_Status] = 1, [WorkPlanRef] = imported.[Id]
FROM [WorkPlan].[Import_WorkPlans] AS iwp
INNER JOIN @ImportedWorkPlans AS imported ON imported.[Import_WorkPlanId] = iwp.[Id];

-- Select out the table of mappings between Import_WorkPlan IDs and their imported ID
SELECT * FROM @ImportedWorkPlans;
");

            CreateStoredProcedure("[WorkPlan].[usp_RevertDeviation]",
                p => new
                {
                    DeviationRowId = p.Int()
                },
                $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

-- Insert statements for procedure here

-- Make sure deviation row is actually a deviation row
IF NOT EXISTS(SELECT * FROM [WorkPlan].[Rows] AS wpr
                INNER JOIN [WorkPlan].[WorkPlans] AS wp ON wp.Id = wpr.WorkPlanRef
                WHERE wpr.Id = @DeviationRowId AND wp.Type = 1 AND wpr.Status = 1)
BEGIN
    RAISERROR ('usp_RevertDeviation: Row %d is not a deviation!', 18, 1, @DeviationRowId);
    RETURN;
END;

-- Make sure deviation row is not finalized
IF (SELECT IsFinalized FROM [WorkPlan].[Rows] WHERE Id = @DeviationRowId) <> 0
BEGIN
    RAISERROR ('usp_RevertDeviation: Row %d is finalized and cannot be modified!', 18, 1, @DeviationRowId);
    RETURN;
END;

BEGIN TRANSACTION;

-- Delete addition row links
DELETE FROM [WorkPlan].[AdditionLinks] WHERE DeviationRowRef = @DeviationRowId;

-- Delete absence row links
EXEC [WorkPlan].[usp_DeleteDeviationAbsenceLinks] @DeviationRowId = @DeviationRowId;

-- Revert the deviation
UPDATE wpr
SET wpr.Amount = rul.Amount
    , wpr.Status = 0
FROM [WorkPlan].[Rows] AS wpr
INNER JOIN [WorkPlan].[RuleLinks] AS rl ON rl.RowRef = wpr.Id
INNER JOIN [WorkPlan].[Rules] AS rul ON rul.Id = rl.RuleRef
WHERE wpr.Id = @DeviationRowId AND IsFinalized = 0;

COMMIT TRANSACTION;
");

            CreateStoredProcedure("[WorkPlan].[usp_SetDeviationRowAmount]",
                p => new
                {
                    DeviationRowId = p.Int(),
                    Amount = p.Decimal(precision: 19, scale: 4)
                },
                $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

IF NOT EXISTS(SELECT * FROM [WorkPlan].[Rows] AS wpr
                INNER JOIN [WorkPlan].[WorkPlans] AS wp ON wp.[Id] = wpr.[WorkPlanRef]
                WHERE wpr.[Id] = @DeviationRowId AND wp.[Type] = 1)
BEGIN
    RAISERROR ('usp_SetDeviationRowAmount: Row %d is not a rule or deviation!', 18, 1, @DeviationRowId);
    RETURN;
END;

-- Insert statements for procedure here
DECLARE @RuleAmount DECIMAL(19,4);
SET @RuleAmount = (SELECT rul.[Amount] FROM [WorkPlan].[Rules] AS rul
                    INNER JOIN [WorkPlan].[RuleLinks] AS rl ON rl.[RuleRef] = rul.[Id]
                    WHERE rl.[RowRef] = @DeviationRowId);

IF @Amount = @RuleAmount
BEGIN
    -- A row that is not a deviation already has its rule amount
    IF EXISTS(SELECT * FROM [WorkPlan].[Rows] WHERE [Id] = @DeviationRowId AND [Status] = 1)
        EXEC [WorkPlan].[usp_RevertDeviation] @DeviationRowId = @DeviationRowId;
END;
ELSE
    UPDATE [WorkPlan].[Rows] SET [Status] = 1, [Amount] = @Amount WHERE Id = @DeviationRowId AND IsFinalized = 0;
");

            CreateStoredProcedure("[WorkPlan].[usp_SetRuleStartEndDate]",
                p => new
                {
                    WorkPlanId = p.Int(),
                    StartDate = p.DateTime(),
                    EndDate = p.DateTime()
                },
                $@"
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

            CreateStoredProcedure("[WorkPlan].[usp_UpdateRuleRows]",
                p => new
                {
                    RuleId = p.Int()
                },
                $@"
-- SET NOCOUNT ON added to prevent extra result sets from
-- interfering with SELECT statements.
SET NOCOUNT ON;

-- Insert statements for procedure here
UPDATE wpr
SET Amount = rul.Amount
FROM [WorkPlan].[Rows] AS wpr
INNER JOIN [WorkPlan].[RuleLinks] AS rl ON rl.RowRef = wpr.Id
INNER JOIN [WorkPlan].[Rules] AS rul ON rul.Id = rl.RuleRef
WHERE rul.Id = @RuleId AND wpr.Status = 0 AND wpr.IsFinalized = 0;
");

        }
        
        public override void Down()
        {
            DropStoredProcedure("[WorkPlan].[usp_UpdateRuleRows]");
            DropStoredProcedure("[WorkPlan].[usp_SetRuleStartEndDate]");
            DropStoredProcedure("[WorkPlan].[usp_SetDeviationRowAmount]");
            DropStoredProcedure("[WorkPlan].[usp_RevertDeviation]");
            DropStoredProcedure("[WorkPlan].[usp_Import_WorkPlan]");
            DropStoredProcedure("[WorkPlan].[usp_DeleteWorkPlan]");
            DropStoredProcedure("[WorkPlan].[usp_DeleteDeviationAbsenceLinks]");
            DropStoredProcedure("[WorkPlan].[usp_RecalculateAbsenceRow]");
            DropStoredProcedure("[WorkPlan].[usp_DeleteAdditionRow]");
            DropStoredProcedure("[WorkPlan].[usp_CleanupAbsenceRows]");
            Sql("DROP FUNCTION [WorkPlan].[fn_GetSubordinateUserIds];");
        }
    }
}
