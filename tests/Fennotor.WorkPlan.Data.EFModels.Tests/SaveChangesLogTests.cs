/*
 * Checks that WorkPlanContext.SaveChanges stages audit records before it reaches the database.
 * Each test attaches an entity as unchanged, edits it, and saves against a connection with no
 * server. The staged records are then read from the Local collections of Changes and
 * ApprovalSyncChanges, which still hold them after the save fails.
 */
using System;
using System.Data.Entity.Core;
using Fennotor.WorkPlan.Data.EFModels.WorkPlan;
using Xunit;

namespace Fennotor.WorkPlan.Data.EFModels.Tests
{
    public class SaveChangesLogTests
    {
        private static WorkPlanContext NewContext()
        {
            // The second argument, 7, is the user id that each staged change carries, as the first
            // test checks.
            return new WorkPlanContext(OfflineDbConfiguration.ConnectionString, 7);
        }

        private static void SaveChangesUpToTheConnection(WorkPlanContext context)
        {
            // The save must fail at the connection, with the offline configuration's
            // NoServerException inside an EntityException; any other exception fails the test.
            var refused = Assert.Throws<EntityException>(() => context.SaveChanges());
            Assert.IsType<OfflineDbConfiguration.NoServerException>(refused.InnerException);
        }

        [Fact]
        public void AnEditedRowStagesOneChangePerEditedFieldButLastEdit()
        {
            using (var context = NewContext())
            {
                var row = new WorkPlanRow { Id = 5, WorkPlanRef = 1, Amount = 1.5m, LastEdit = new DateTime(2024, 1, 1) };
                context.WorkPlanRows.Attach(row);
                row.Amount = 2.5m;
                row.LastEdit = new DateTime(2024, 1, 2);

                SaveChangesUpToTheConnection(context);

                // Two fields changed, yet only Amount is staged and LastEdit is left out. Old and
                // new values are stored as strings, so 1.5 and 2.5 are compared through ToString
                // in the current culture.
                var change = Assert.Single(context.Changes.Local);
                Assert.Equal("Rows", change.TableName);
                Assert.Equal("Amount", change.ColumnName);
                Assert.Equal("UPDATE", change.ChangeType);
                Assert.Equal(5, change.RowId);
                Assert.Equal(1.5m.ToString(), change.OldValue);
                Assert.Equal(2.5m.ToString(), change.NewValue);
                Assert.Equal(7, change.UserId);
                Assert.Empty(context.ApprovalSyncChanges.Local);
            }
        }

        [Fact]
        public void AnUntouchedEntityStagesNothing()
        {
            using (var context = NewContext())
            {
                context.WorkPlanRows.Attach(new WorkPlanRow { Id = 5, WorkPlanRef = 1, Amount = 1.5m });

                // With no modified entity, SaveChanges returns 0 instead of throwing, so this test
                // needs no connection at all.
                Assert.Equal(0, context.SaveChanges());

                Assert.Empty(context.Changes.Local);
            }
        }

        [Fact]
        public void AnEditedRemarkStagesAnApprovalSyncChange()
        {
            using (var context = NewContext())
            {
                var remark = new ApprovalRemark { Id = 9, Text = "before" };
                context.ApprovalRemarks.Attach(remark);
                remark.Text = "after";

                SaveChangesUpToTheConnection(context);

                // Remark edits carry RecordId rather than RowId and leave Changes empty.
                var change = Assert.Single(context.ApprovalSyncChanges.Local);
                Assert.Equal("ApprovalRemarks", change.TableName);
                Assert.Equal("Text", change.ColumnName);
                Assert.Equal("UPDATE", change.ChangeType);
                Assert.Equal(9, change.RecordId);
                Assert.Equal("before", change.OldValue);
                Assert.Equal("after", change.NewValue);
                Assert.Empty(context.Changes.Local);
            }
        }
    }
}
