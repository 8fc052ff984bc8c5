using Garrevan.ST.Data;
using Garrevan.ST.Data.SqlClient;
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;

namespace Data.Garrevan.STData
{
    public static class DbConnectionManager
    {
        /// <summary>
        /// Builds an unopened connection through the provider factory registered under
        /// providerName; the caller opens and disposes it.
        /// </summary>
        public static DbConnection CreateDbConnection(string providerName, String connectionString)
        {
            var connection = DbProviderFactories
                .GetFactory(providerName)
                .CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        /// <summary>
        /// Resolves the named connection string through the token-based GarrevanSqlConnection, then
        /// rebuilds a plain provider connection from the resulting string. A name missing from
        /// config gives a null settings entry and a NullReferenceException.
        /// </summary>
        public static DbConnection GetSqlConnectionToken(string connStringName)
        {
            ConnectionStringSettings settings;
            settings = ConfigurationManager.ConnectionStrings[connStringName];

            // Gera a conexão da Segurança Ambiental conforme em web.config
            GarrevanDbConnection garrevanDbConnection = new GarrevanSqlConnection
            {
                ConnectionString = settings.ConnectionString
            };

            var connectionToken = garrevanDbConnection.GetTypedConnection<SqlConnection>();

            // The provider still comes from config; only the connection string is taken from the
            // token connection.
            return CreateDbConnection(settings.ProviderName, connectionToken.ConnectionString);
        }

        /// <summary>
        /// Reads provider and connection string from the named config entry; an unknown name throws
        /// NullReferenceException.
        /// </summary>
        public static DbConnection CreateDbConnection(string connStringName)
        {
            ConnectionStringSettings settings;
            settings = ConfigurationManager.ConnectionStrings[connStringName];

            return CreateDbConnection(settings.ProviderName, settings.ConnectionString);
        }

        /// <summary>
        /// Returns an adapter with no command or connection attached; the caller must set both.
        /// </summary>
        public static DbDataAdapter CreateDbDataAdapter(string connStringName)
        {
            ConnectionStringSettings settings;
            settings = ConfigurationManager.ConnectionStrings[connStringName];
            DbProviderFactory factory;
            factory = DbProviderFactories.GetFactory(settings.ProviderName);
            return factory.CreateDataAdapter();
        }
    }
}
