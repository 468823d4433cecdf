using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Reflection;
using Fennotor.WorkPlan.Data.EFModels.Migrations;

namespace Fennotor.WorkPlan.Data.EFModels.Examples
{
    /// <summary>
    /// Brings a SQL Server database to the WorkPlan model: the migrations, then the seeders. With
    /// --script it prints the T-SQL of the whole chain instead, without contacting any server.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: MigrateDatabase \"<SQL Server connection string>\" | --script");
                return 2;
            }
            if (args[0] == "--script")
            {
                DbConfiguration.SetConfiguration(new ScriptOnlyConfiguration());
                var scripter = new MigratorScriptingDecorator(new DbMigrator(new Configuration()));
                Console.WriteLine(scripter.ScriptUpdate(DbMigrator.InitialDatabase, null));
                return 0;
            }
            var migrator = new DbMigrator(new Configuration
            {
                TargetDatabase = new DbConnectionInfo(args[0], "System.Data.SqlClient")
            });
            migrator.Update();
            Console.WriteLine("The database is migrated and seeded.");
            return 0;
        }

        /// <summary>
        /// EF takes the manifest token of SQL Server 2012 and later instead of asking a server, and
        /// no connection opens, so it takes the database for an empty one.
        /// </summary>
        private class ScriptOnlyConfiguration : DbConfiguration
        {
            public ScriptOnlyConfiguration()
            {
                SetManifestTokenResolver(new SqlServer2012ManifestToken());
                AddInterceptor(DispatchProxy.Create<IDbConnectionInterceptor, NoConnectionOpens>());
            }
        }

        private class SqlServer2012ManifestToken : IManifestTokenResolver
        {
            public string ResolveManifestToken(DbConnection connection) => "2012";
        }

        public class NoConnectionOpens : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IDbConnectionInterceptor.Opening))
                {
                    throw new InvalidOperationException("--script contacts no server.");
                }
                return null;
            }
        }
    }
}
