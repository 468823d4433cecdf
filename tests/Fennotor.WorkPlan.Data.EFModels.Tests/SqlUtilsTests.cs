/*
 * Checks how SqlUtils.WrapInExecute escapes and indents a batch.
 */
using Fennotor.WorkPlan.Data.EFModels.Utils;
using Xunit;

namespace Fennotor.WorkPlan.Data.EFModels.Tests
{
    public class SqlUtilsTests
    {
        [Fact]
        public void WrapInExecuteDoublesQuotesAndIndentsEachLine()
        {
            // Quotes double, and only non-empty lines gain four spaces.
            Assert.Equal("EXECUTE('\n    SELECT ''a''\n    FROM t\n');", SqlUtils.WrapInExecute("\nSELECT 'a'\nFROM t\n"));
        }
    }
}
