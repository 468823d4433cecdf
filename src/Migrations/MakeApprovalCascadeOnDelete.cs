/*
 * Reroutes deletes from Rows through Approval: a deleted row cascades to its Approval record, and
 * from there to that record's ApprovalRemarks.
 */
namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class MakeApprovalCascadeOnDelete : DbMigration
    {
        public override void Up()
        {
            // All three keys are dropped before any is re-added. The direct
            // ApprovalRemarks-to-Rows key is not recreated, so remarks are reached only through
            // Approval.
            DropForeignKey("WorkPlan.ApprovalRemarks", "RowId", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.ApprovalRemarks", "RowId", "WorkPlan.Approval");
            DropForeignKey("WorkPlan.Approval", "RowId", "WorkPlan.Rows");
            AddForeignKey("WorkPlan.ApprovalRemarks", "RowId", "WorkPlan.Approval", "RowId", cascadeDelete: true);
            AddForeignKey("WorkPlan.Approval", "RowId", "WorkPlan.Rows", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            // Down brings back all three keys without cascading, including the direct
            // remarks-to-rows key.
            DropForeignKey("WorkPlan.Approval", "RowId", "WorkPlan.Rows");
            DropForeignKey("WorkPlan.ApprovalRemarks", "RowId", "WorkPlan.Approval");
            AddForeignKey("WorkPlan.Approval", "RowId", "WorkPlan.Rows", "Id");
            AddForeignKey("WorkPlan.ApprovalRemarks", "RowId", "WorkPlan.Approval", "RowId");
            AddForeignKey("WorkPlan.ApprovalRemarks", "RowId", "WorkPlan.Rows", "Id");
        }
    }
}
