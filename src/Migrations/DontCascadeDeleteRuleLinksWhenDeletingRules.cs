/*
 * Recreates the RuleLinks-to-Rules key on RuleRef without cascading, so a rule that still has
 * links can no longer be deleted.
 */
namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System.Data.Entity.Migrations;

    public partial class DontCascadeDeleteRuleLinksWhenDeletingRules : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("WorkPlan.RuleLinks", "RuleRef", "WorkPlan.Rules");
            AddForeignKey("WorkPlan.RuleLinks", "RuleRef", "WorkPlan.Rules", "Id");
        }
        
        /// <summary>
        /// Down recreates the same key with cascadeDelete set, which brings back automatic removal
        /// of links with their rule.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("WorkPlan.RuleLinks", "RuleRef", "WorkPlan.Rules");
            AddForeignKey("WorkPlan.RuleLinks", "RuleRef", "WorkPlan.Rules", "Id", cascadeDelete: true);
        }
    }
}
