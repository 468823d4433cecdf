/*
 * Creates, and on downgrade drops, a procedure that a T-SQL CATCH block can call to raise the
 * error it caught again, carrying that error's number, severity, state, procedure and line.
 */
namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CreateRethrowErrorStoredProcedure : DbMigration
    {
        public override void Up()
        {
            // Outside a CATCH block ERROR_NUMBER() is NULL, so the procedure returns without
            // raising. Percent signs in the caught message are doubled because RAISERROR reads its
            // first argument as a format string. The original number is passed only as a %d
            // argument, so the raised error carries RAISERROR's own number.
            CreateStoredProcedure("[WorkPlan].[usp_RethrowError]", body:
@"
-- Return if there is no error information to retrieve.
IF ERROR_NUMBER() IS NULL
    RETURN;

DECLARE
    @ErrorMessage    NVARCHAR(4000),
    @ErrorNumber     INT,
    @ErrorSeverity   INT,
    @ErrorState      INT,
    @ErrorLine       INT,
    @ErrorProcedure  NVARCHAR(200);

-- Assign variables to error-handling functions that
-- capture information for RAISERROR.
SELECT
    @ErrorNumber = ERROR_NUMBER(),
    @ErrorSeverity = ERROR_SEVERITY(),
    @ErrorState = ERROR_STATE(),
    @ErrorLine = ERROR_LINE(),
    @ErrorProcedure = ISNULL(ERROR_PROCEDURE(), '-');

-- Build the message string that will contain original
-- error information.
SELECT @ErrorMessage =
    N'Error %d, Level %d, State %d, Procedure %s, Line %d, ' +
        'Message: '+ REPLACE(ERROR_MESSAGE(), '%', '%%');

-- Raise an error: msg_str parameter of RAISERROR will contain
-- the original error information.
RAISERROR
    (
    @ErrorMessage,
    @ErrorSeverity,
    1,
    @ErrorNumber,    -- parameter: original error number.
    @ErrorSeverity,  -- parameter: original error severity.
    @ErrorState,     -- parameter: original error state.
    @ErrorProcedure, -- parameter: original error procedure name.
    @ErrorLine       -- parameter: original error line number.
    );
");
        }
        
        /// <summary>
        /// Down drops the procedure by the same schema-qualified name that Up created it under.
        /// </summary>
        public override void Down()
        {
            DropStoredProcedure("[WorkPlan].[usp_RethrowError]");
        }
    }
}
