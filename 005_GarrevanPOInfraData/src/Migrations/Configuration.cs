/*
 * Migration settings for PortalOperacoesContext: automatic migrations let Entity Framework apply
 * model changes that have no explicit migration class, and Seed inserts no data.
 */
namespace Garrevan.PO.Infra.Data.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using Garrevan.PO.Infra.Data.Context;

    internal sealed class Configuration : DbMigrationsConfiguration<PortalOperacoesContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
        }

        protected override void Seed(PortalOperacoesContext context)
        {
        }
    }
}
