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
            AnnotationValues values;
            if (column.Annotations.TryGetValue(SqlDefaultValueAnnotation, out values) && values.NewValue != null)
            {
                column.DefaultValueSql = (string)values.NewValue;
            }
            base.Generate(column, writer);
        }
    }
}
