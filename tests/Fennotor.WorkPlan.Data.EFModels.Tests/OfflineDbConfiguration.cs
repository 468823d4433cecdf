using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Interception;
using System.Reflection;
using System.Runtime.CompilerServices;
using Fennotor.WorkPlan.Data.EFModels.UniC;
using Fennotor.WorkPlan.Data.EFModels.UniT;

// The table-name cache of ContextExtensions is shared by every context of a process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Fennotor.WorkPlan.Data.EFModels.Tests
{
    /// <summary>
    /// Test set-up: EF gets its manifest token without asking a server, the contexts get no
    /// database initializer, and no connection opens: a save stops there, and the migration
    /// script takes the database for one that does not exist.
    /// </summary>
    internal class OfflineDbConfiguration : DbConfiguration
    {
        public const string ConnectionString = "Data Source=localhost;Initial Catalog=WorkPlan;Integrated Security=True";

        public OfflineDbConfiguration()
        {
            SetManifestTokenResolver(new FixedManifestTokenResolver());
            SetDatabaseInitializer<UniTDbContext>(null);
            SetDatabaseInitializer<UniCDbContext>(null);
            AddInterceptor(DispatchProxy.Create<IDbConnectionInterceptor, RefuseOpening>());
        }

        [ModuleInitializer]
        internal static void Install()
        {
            SetConfiguration(new OfflineDbConfiguration());
        }

        private class FixedManifestTokenResolver : IManifestTokenResolver
        {
            public string ResolveManifestToken(DbConnection connection)
            {
                return "2012";
            }
        }

        public class NoServerException : Exception
        {
        }

        /// <summary>
        /// Throws where a connection would open and lets every other connection call pass.
        /// </summary>
        public class RefuseOpening : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IDbConnectionInterceptor.Opening))
                {
                    throw new NoServerException();
                }
                return null;
            }
        }
    }
}
