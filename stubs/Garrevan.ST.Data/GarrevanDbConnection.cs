// Stand-in for the maker's Garrevan.ST.Data library, which is not served here: a connection holder
// that hands out a provider connection of the asked type on the connection string it was given.
using System;
using System.Data.Common;

namespace Garrevan.ST.Data
{
    public abstract class GarrevanDbConnection
    {
        public string ConnectionString { get; set; }

        public T GetTypedConnection<T>() where T : DbConnection, new()
        {
            return new T { ConnectionString = ConnectionString };
        }
    }
}

namespace Garrevan.ST.Data.SqlClient
{
    public class GarrevanSqlConnection : GarrevanDbConnection
    {
    }
}
