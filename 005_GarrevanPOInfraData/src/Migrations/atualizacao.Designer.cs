namespace Garrevan.PO.Infra.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class atualizacao : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(atualizacao));
        
        string IMigrationMetadata.Id
        {
            get { return "201906251914249_atualizacao"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return Resources.GetString("Source"); }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
