/*
 * Tests the migration chain offline: it scripts the chain to T-SQL once and searches the text.
 * CreateTable cuts one table's column list out of the script. One test checks chosen column
 * defaults, the function and the procedures; the other checks that every store column of
 * WorkPlanContext's model appears in its table's CREATE TABLE. OfflineDbConfiguration, installed
 * at module load, stops any connection from opening.
 */
using System;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Linq;
using System.Text.RegularExpressions;
using Fennotor.WorkPlan.Data.EFModels.Migrations;
using Xunit;

namespace Fennotor.WorkPlan.Data.EFModels.Tests
{
    public class MigrationScriptTests
    {
        /// <summary>
        /// The whole chain as T-SQL. EF refuses it when the last migration's Target is not the
        /// current model.
        /// </summary>
        private static readonly Lazy<string> Script = new Lazy<string>(() =>
            new MigratorScriptingDecorator(new DbMigrator(new Configuration())).ScriptUpdate(DbMigrator.InitialDatabase, null));

        private static string CreateTable(string schema, string table)
        {
            // Singleline lets the dot cross newlines. The lazy group stops at the first line
            // holding only a closing parenthesis, so group 1 holds this table's columns and
            // constraints and nothing from later tables.
            var create = Regex.Match(Script.Value, $@"CREATE TABLE \[{schema}\]\.\[{table}\] \((.*?)\n\s*\)\r?\n", RegexOptions.Singleline);
            Assert.True(create.Success, $"no CREATE TABLE [{schema}].[{table}]");
            return create.Groups[1].Value;
        }

        [Fact]
        public void TheChainScriptsWithColumnDefaultsProceduresAndTheFunction()
        {
            var rows = CreateTable("WorkPlan", "Rows");
            // The exact text, comma included, pins the column's type, nullability and default
            // together.
            Assert.Contains("[IsFinalized] [smallint] NOT NULL DEFAULT 0,", rows);
            Assert.Contains("[LastEdit] [datetime] NOT NULL DEFAULT GETUTCDATE(),", rows);
            Assert.Contains("[Created] [datetime] NOT NULL DEFAULT GETUTCDATE(),", CreateTable("WorkPlan", "OrderBudgets"));
            // The comma follows NOT NULL directly, with no IDENTITY, as
            // DatabaseGeneratedOption.None on OrderBudgetType.Id requires.
            Assert.Contains("[Id] [int] NOT NULL,", CreateTable("WorkPlan", "OrderBudgetTypes"));

            Assert.Contains("CREATE FUNCTION [WorkPlan].[fn_GetSubordinateUserIds]", Script.Value);
            foreach (var procedure in new[] { "usp_CleanupAbsenceRows", "usp_DeleteAdditionRow", "usp_RecalculateAbsenceRow",
                "usp_DeleteDeviationAbsenceLinks", "usp_DeleteWorkPlan", "usp_Import_WorkPlan", "usp_RevertDeviation",
                "usp_SetDeviationRowAmount", "usp_SetRuleStartEndDate", "usp_UpdateRuleRows", "usp_RethrowError" })
            {
                Assert.Contains($"CREATE PROCEDURE [WorkPlan].[{procedure}]", Script.Value);
            }
        }

        [Fact]
        public void EveryMappedColumnIsCreatedWithItsTable()
        {
            using (var context = new WorkPlanContext(OfflineDbConfiguration.ConnectionString, 0))
            {
                // The store-side (SSpace) container lists one EntitySet per table, with its
                // schema, table name and store columns.
                var storeSets = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace
                    .GetItems<EntityContainer>(DataSpace.SSpace).Single().BaseEntitySets.OfType<EntitySet>();
                foreach (var set in storeSets)
                {
                    var columns = CreateTable(set.Schema, set.Table);
                    foreach (var property in set.ElementType.Properties)
                    {
                        // The trailing space requires a column definition such as "[Id] [int]"; a
                        // name seen only in the primary key constraint, as "([Id])", does not
                        // count.
                        Assert.True(columns.Contains($"[{property.Name}] "), $"[{set.Schema}].[{set.Table}] lacks [{property.Name}]");
                    }
                }
            }
        }
    }
}
