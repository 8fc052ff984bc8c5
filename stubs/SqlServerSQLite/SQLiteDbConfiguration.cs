// Stand-in for SQL Server, which can't be had here: the code-based EF6 configuration that makes
// Entity Framework use SQLite through System.Data.SQLite.EF6 (the site's config names this type).
// The model's SQL Server type 'ntext' is taken as an unbounded text column, as SQLite stores it.
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace SqlServerSQLite
{
    public class SQLiteDbConfiguration : DbConfiguration
    {
        public SQLiteDbConfiguration()
        {
            var services = new NtextProviderServices((DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", services);
            SetProviderServices("System.Data.SQLite.EF6", services);
            SetProviderFactoryResolver(new FactoryResolver());
        }

        private class FactoryResolver : System.Data.Entity.Infrastructure.IDbProviderFactoryResolver
        {
            public System.Data.Common.DbProviderFactory ResolveProviderFactory(System.Data.Common.DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteFactory.Instance : System.Data.Common.DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
