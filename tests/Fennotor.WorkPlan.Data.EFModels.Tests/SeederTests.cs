/*
 * Runs the migration Seed method on a context whose OrderBudgetTypes and WorkPlanSettings are
 * replaced by in-memory sets, so seeding touches no database. The tests check three things: empty
 * sets get three budget types and 22 settings, a second run adds nothing, and an existing budget
 * type is matched by Id and left unchanged.
 */
using System.Linq;
using System.Reflection;
using Fennotor.WorkPlan.Data.EFModels.Migrations;
using Fennotor.WorkPlan.Data.EFModels.WorkPlan;
using Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget;
using Xunit;

namespace Fennotor.WorkPlan.Data.EFModels.Tests
{
    public class SeederTests
    {
        /// <summary>
        /// Runs Configuration.Seed, which EF calls after migrating.
        /// </summary>
        private static void Seed(WorkPlanContext context)
        {
            // Seed is non-public, so reflection finds it by its exact parameter list. If that
            // signature changes, GetMethod returns null and Invoke throws a
            // NullReferenceException.
            typeof(Configuration)
                .GetMethod("Seed", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(WorkPlanContext) }, null)
                .Invoke(new Configuration(), new object[] { context });
        }

        [Fact]
        public void SeedingEmptySetsAddsTheDefaultsOnceAndKeepsExistingRows()
        {
            using (var context = new WorkPlanContext(OfflineDbConfiguration.ConnectionString, 0))
            {
                context.OrderBudgetTypes = new InMemoryDbSet<OrderBudgetType>();
                context.WorkPlanSettings = new InMemoryDbSet<WorkPlanSetting>();

                Seed(context);

                Assert.Equal(new[] { 1, 2, 3 }, context.OrderBudgetTypes.Local.Select(t => t.Id));
                Assert.Equal(22, context.WorkPlanSettings.Local.Count);

                Seed(context);

                Assert.Equal(3, context.OrderBudgetTypes.Local.Count);
                Assert.Equal(22, context.WorkPlanSettings.Local.Count);
            }
        }

        [Fact]
        public void AnExistingBudgetTypeWithAnotherNameIsLeftAsItIs()
        {
            using (var context = new WorkPlanContext(OfflineDbConfiguration.ConnectionString, 0))
            {
                var existing = new OrderBudgetType { Id = 2, Name = "Renamed" };
                context.OrderBudgetTypes = new InMemoryDbSet<OrderBudgetType>(existing);
                context.WorkPlanSettings = new InMemoryDbSet<WorkPlanSetting>();

                Seed(context);

                // Id 2 already exists, so it stays first and only 1 and 3 are appended. Its name
                // is not overwritten with the default.
                Assert.Equal(new[] { 2, 1, 3 }, context.OrderBudgetTypes.Local.Select(t => t.Id));
                Assert.Equal("Renamed", existing.Name);
            }
        }
    }
}
