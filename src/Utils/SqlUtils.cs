/*
 * Wraps an SQL batch in EXECUTE('...'), doubling single quotes and indenting each line four
 * spaces.
 */
namespace Fennotor.WorkPlan.Data.EFModels.Utils {
    using System;
    using System.Linq;

    public static class SqlUtils {
        public static string WrapInExecute(string sql) {
            var lines = sql.Trim().Replace("'", "''").Split('\n').Select(l => "    " + l);
            return "EXECUTE('\n" + string.Join("\n", lines) + "\n');";
        }
    }
}
