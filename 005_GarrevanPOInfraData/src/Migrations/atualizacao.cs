/*
 * Applying or reverting this migration changes no schema; only its migration history entry is
 * recorded.
 */
namespace Garrevan.PO.Infra.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class atualizacao : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
