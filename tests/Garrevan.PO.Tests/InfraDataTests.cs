/*
 * Checks data access against the fresh SQLite database that BancoFixture builds once for the
 * class: plain ADO.NET through DbConnectionManager with the named connection string
 * "PortalOperacoesAdo", and an Entity Framework model of Menu and Permissao together with the
 * entity configurations they refer to.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Data.Garrevan.STData;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Infra.Data.Context;
using Garrevan.PO.Infra.Data.EntityConfig;
using Xunit;

namespace Garrevan.PO.Tests
{
    public class InfraDataTests : IClassFixture<BancoFixture>
    {
        private static DbCommand Comando(DbConnection conexao, string sql, string nome)
        {
            var comando = conexao.CreateCommand();
            comando.CommandText = sql;
            var parametro = comando.CreateParameter();
            parametro.ParameterName = "@nome";
            parametro.Value = nome;
            comando.Parameters.Add(parametro);
            return comando;
        }

        [Fact]
        public void DbConnectionManager_ConexoesDaStringNomeada_DiretaEPeloGarrevanSqlConnection()
        {
            // A unique name makes the select match exactly the row inserted here, so Rows[0] is
            // that row.
            var nome = "param-" + Guid.NewGuid().ToString("N");
            using (var conexao = DbConnectionManager.CreateDbConnection("PortalOperacoesAdo"))
            using (var pelaToken = DbConnectionManager.GetSqlConnectionToken("PortalOperacoesAdo"))
            {
                conexao.Open();
                Comando(conexao, "INSERT INTO Parametro (Nome, Valor, DataInclusao) VALUES (@nome, 'gravado', CURRENT_TIMESTAMP)", nome).ExecuteNonQuery();

                // The select runs on the second connection, which is never opened:
                // DbDataAdapter.Fill opens and closes a closed connection itself, and it must see
                // the row written through the first connection.
                var adaptador = DbConnectionManager.CreateDbDataAdapter("PortalOperacoesAdo");
                adaptador.SelectCommand = Comando(pelaToken, "SELECT Valor FROM Parametro WHERE Nome = @nome", nome);
                var tabela = new DataTable();
                adaptador.Fill(tabela);

                Assert.Equal("gravado", tabela.Rows[0]["Valor"]);
            }
        }

        [Fact]
        public void ModeloEF_MenuEPermissao_ChavesEstrangeirasValidas()
        {
            // A context first, so that EF takes its configuration (SQLite, App.config) before any model is built.
            new PortalOperacoesContext().Dispose();
            // Only the configurations for Usuario, Area and Perfil are added besides Menu and
            // Permissao. Build checks the mapping, including the foreign keys, against SQL Server
            // provider info without a connection, and Compile must return a model.
            var modelo = new DbModelBuilder();
            modelo.Configurations.Add(new UsuarioConfiguration());
            modelo.Configurations.Add(new AreaConfiguration());
            modelo.Configurations.Add(new PerfilConfiguration());
            modelo.Entity<Menu>();
            modelo.Entity<Permissao>();

            Assert.NotNull(modelo.Build(new DbProviderInfo("System.Data.SqlClient", "2008")).Compile());
        }
    }
}
