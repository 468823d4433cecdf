namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Data.Entity.SqlServer;

    /// <summary>
    /// Writes the SqlDefaultValue column annotation as the column's SQL default, for every column
    /// that a CreateTable, AddColumn or AlterColumn writes.
    /// </summary>
    public class SqlDefaultValueMigrationSqlGenerator : SqlServerMigrationSqlGenerator
    {
        private const string SqlDefaultValueAnnotation = "SqlDefaultValue";

        protected override void Generate(ColumnModel column, IndentedTextWriter writer)
        {
            SetDefaultValueSql(column);
            base.Generate(column, writer);
        }

        /// <summary>
        /// AlterColumn drops the old default and adds the new one before it writes the column, so
        /// the default is set here first.
        /// </summary>
        protected override void Generate(AlterColumnOperation alterColumnOperation)
        {
            SetDefaultValueSql(alterColumnOperation.Column);
            base.Generate(alterColumnOperation);
        }

        private static void SetDefaultValueSql(ColumnModel column)
        {
            AnnotationValues values;
            if (column.Annotations.TryGetValue(SqlDefaultValueAnnotation, out values) && values.NewValue != null)
            {
                column.DefaultValueSql = (string)values.NewValue;
            }
        }
    }
}
