namespace Fennotor.WorkPlan.Data.EFModels.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class SetRuleStartEndDate_DeleteLinksBeforeRows : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SetRuleStartEndDate_DeleteLinksBeforeRows));
        string IMigrationMetadata.Id
        {
            get { return "201711241223500_SetRuleStartEndDate_DeleteLinksBeforeRows"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
