/*
 * Configures Entity Framework code-first migrations for WorkPlanContext on SQL Server, with a
 * custom history context and SQL generator. After migrating, it seeds the database by calling each
 * discovered seeder in turn.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.History;
using System.Data.Entity.Migrations.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    public sealed class Configuration : DbMigrationsConfiguration<WorkPlanContext>
    {
        private static readonly ISeeder[] Seeders;

        static Configuration()
        {
            // Built once per process from the exported, concrete classes in this assembly that
            // implement ISeeder and whose names end in Seeder, each created through its
            // parameterless constructor.
            Seeders = Assembly.GetExecutingAssembly().GetExportedTypes()
                .Where(t => t.IsClass && !t.IsAbstract)
                .Where(t => typeof(ISeeder).IsAssignableFrom(t))
                .Where(t => t.Name.EndsWith("Seeder"))
                .Select(t => Activator.CreateInstance(t) as ISeeder)
                .ToArray();
        }
        public Configuration()
        {
            AutomaticMigrationsEnabled = false; // always use migrate command
            SetHistoryContextFactory("System.Data.SqlClient", (connection, s) => new HistoryContext(connection, s));
            SetSqlGenerator("System.Data.SqlClient", new SqlDefaultValueMigrationSqlGenerator());
        }

        protected override void Seed(WorkPlanContext context)
        {
            foreach (var seeder in Seeders)
            {
                seeder.Seed(context);
            }
        }
    }
}
