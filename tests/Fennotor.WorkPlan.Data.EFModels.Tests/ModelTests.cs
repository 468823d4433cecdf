/*
 * Builds the models of the three contexts without a database by writing each as EDMX and searching
 * the text, and checks GetTableName's answers for entities of each context. Edmx serializes a
 * model to a string, and the XmlWriter is disposed before the text is read so that its buffered
 * output is flushed.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Xml;
using Fennotor.WorkPlan.Data.EFModels.Extensions;
using Fennotor.WorkPlan.Data.EFModels.ResourceAllocation;
using Fennotor.WorkPlan.Data.EFModels.UniC;
using Fennotor.WorkPlan.Data.EFModels.UniT;
using Fennotor.WorkPlan.Data.EFModels.WorkPlan;
using Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget;
using Xunit;

namespace Fennotor.WorkPlan.Data.EFModels.Tests
{
    public class ModelTests
    {
        private static string Edmx(DbContext context)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                EdmxWriter.WriteEdmx(context, writer);
            }
            return text.ToString();
        }

        [Fact]
        public void TheContextsBuildTheirModelsAndAnswerTheirTableNames()
        {
            using (var workPlan = new WorkPlanContext(OfflineDbConfiguration.ConnectionString, 1))
            using (var uniT = new UniTDbContext(OfflineDbConfiguration.ConnectionString, 1))
            using (var uniC = new UniCDbContext(OfflineDbConfiguration.ConnectionString))
            {
                Assert.Contains("Schema=\"WorkPlan\"", Edmx(workPlan));
                Assert.Contains("Schema=\"dbo\"", Edmx(uniT));
                Assert.Contains("Name=\"VARELNORDRE\"", Edmx(uniC));

                // GetTableName uses a table-name cache shared by every context in the process,
                // which is why OfflineDbConfiguration turns off test parallelization.
                Assert.Equal("Rows", workPlan.GetTableName<WorkPlanContext, WorkPlanRow>());
                Assert.Equal("Approval", workPlan.GetTableName<WorkPlanContext, Approval>());
                Assert.Equal("OrderBudgetTypes", workPlan.GetTableName<WorkPlanContext, OrderBudgetType>());
                // HourActivity maps to Activities, so this checks a table name that differs from
                // the class name.
                Assert.Equal("Activities", uniT.GetTableName<UniTDbContext, HourActivity>());
                Assert.Equal("DEBITOR", uniC.GetTableName<UniCDbContext, DEBITOR>());
            }
        }
    }
}
