// Part of the SQL Server stand-in: SQLite's EF6 provider manifest has no 'ntext' store type, which the
// model uses for Post.Descricao and Parametro.Valor. This wraps the SQLite provider services and adds
// 'ntext' to the manifest as an unbounded string (SQLite stores it as TEXT).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace SqlServerSQLite
{
    internal class NtextProviderServices : DbProviderServices
    {
        private readonly DbProviderServices _inner;

        public NtextProviderServices(DbProviderServices inner) { _inner = inner; }

        protected override string GetDbProviderManifestToken(DbConnection connection) { return _inner.GetProviderManifestToken(connection); }
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) { return new NtextManifest(_inner.GetProviderManifest(manifestToken)); }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree commandTree)
        {
            var m = manifest as NtextManifest;
            return _inner.CreateCommandDefinition(m != null ? m.Inner : manifest, commandTree);
        }

        public override DbCommandDefinition CreateCommandDefinition(DbCommand prototype) { return _inner.CreateCommandDefinition(prototype); }
        public override object GetService(Type type, object key) { return _inner.GetService(type, key); }
        public override IEnumerable<object> GetServices(Type type, object key) { return _inner.GetServices(type, key); }
    }

    internal class NtextManifest : DbProviderManifest
    {
        public readonly DbProviderManifest Inner;
        private readonly PrimitiveType _ntext;
        private readonly PrimitiveType _nvarchar;
        private readonly ReadOnlyCollection<PrimitiveType> _types;

        public NtextManifest(DbProviderManifest inner)
        {
            Inner = inner;
            _nvarchar = inner.GetStoreTypes().Single(t => t.Name == "nvarchar");
            var ctor = typeof(PrimitiveType).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(string), typeof(string), typeof(DataSpace), typeof(PrimitiveType), typeof(DbProviderManifest) }, null);
            _ntext = (PrimitiveType)ctor.Invoke(new object[] { "ntext", inner.NamespaceName, DataSpace.SSpace, PrimitiveType.GetEdmPrimitiveType(PrimitiveTypeKind.String), this });
            _types = new ReadOnlyCollection<PrimitiveType>(inner.GetStoreTypes().Concat(new[] { _ntext }).ToList());
        }

        public override string NamespaceName { get { return Inner.NamespaceName; } }
        public override ReadOnlyCollection<PrimitiveType> GetStoreTypes() { return _types; }
        public override ReadOnlyCollection<EdmFunction> GetStoreFunctions() { return Inner.GetStoreFunctions(); }
        public override ReadOnlyCollection<FacetDescription> GetFacetDescriptions(EdmType edmType) { return Inner.GetFacetDescriptions(edmType == _ntext ? _nvarchar : edmType); }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            if (storeType.EdmType == _ntext)
                return TypeUsage.CreateStringTypeUsage(PrimitiveType.GetEdmPrimitiveType(PrimitiveTypeKind.String), true, false);
            return Inner.GetEdmType(storeType);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType) { return Inner.GetStoreType(edmType); }
        protected override XmlReader GetDbInformation(string informationType) { return Inner.GetInformation(informationType); }
        public override bool SupportsEscapingLikeArgument(out char escapeCharacter) { return Inner.SupportsEscapingLikeArgument(out escapeCharacter); }
        public override string EscapeLikeArgument(string argument) { return Inner.EscapeLikeArgument(argument); }
        public override bool SupportsInExpression() { return Inner.SupportsInExpression(); }
        public override bool SupportsIntersectAndUnionAllFlattening() { return Inner.SupportsIntersectAndUnionAllFlattening(); }
    }
}
