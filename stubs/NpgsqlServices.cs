// Stand-in for an Entity Framework 6 provider for PostgreSQL, which no registry here serves.
// It runs over Npgsql, knows the two store types of the schema (int, text) and writes
// PostgreSQL for the command trees this site produces: select with filter, limit and
// projection, insert returning the key, update and delete. Values become command parameters.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Npgsql;

namespace EF6Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "pg";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            foreach (var parameter in commandTree.Parameters)
                command.Parameters.Add(new NpgsqlParameter { ParameterName = parameter.Key, DbType = DbTypeOf(parameter.Value) });
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }

        internal static DbType DbTypeOf(TypeUsage type)
        {
            // Only Int32 gets DbType.Int32 here; every other primitive kind becomes DbType.String,
            // whereas a full provider maps each kind to its own type.
            return ((PrimitiveType)type.EdmType).PrimitiveTypeKind == PrimitiveTypeKind.Int32 ? DbType.Int32 : DbType.String;
        }
    }

    class NpgsqlManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// Only int and text store types are declared here, while a full PostgreSQL provider
        /// declares many more, such as bigint, boolean and timestamp.
        /// </summary>
        const string Types = "<ProviderManifest Namespace=\"pg\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>"
            + "<Type Name=\"int\" PrimitiveTypeKind=\"Int32\" />"
            + "<Type Name=\"text\" PrimitiveTypeKind=\"String\"><FacetDescriptions>"
            + "<MaxLength DefaultValue=\"1073741823\" Constant=\"true\" />"
            + "<Unicode DefaultValue=\"true\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" />"
            + "</FacetDescriptions></Type></Types></ProviderManifest>";

        public NpgsqlManifest() : base(XmlReader.Create(new StringReader(Types))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            var edmType = PrimitiveType.GetEdmPrimitiveType(kind);
            return kind == PrimitiveTypeKind.String ? TypeUsage.CreateStringTypeUsage(edmType, true, false) : TypeUsage.CreateDefaultTypeUsage(edmType);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[kind == PrimitiveTypeKind.String ? "text" : "int"]);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every information type throws here, unlike a full provider, which returns the store
            // schema definition and mapping XML.
            throw new ProviderIncompatibleException(informationType);
        }
    }

    class SqlWriter
    {
        private readonly NpgsqlCommand command;

        public SqlWriter(NpgsqlCommand command)
        {
            this.command = command;
        }

        public string Write(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree query:
                    var project = (DbProjectExpression)query.Query;
                    return "SELECT " + Sql(project.Projection) + " FROM " + From(project.Input);
                case DbInsertCommandTree insert:
                    var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                    return "INSERT INTO " + From(insert.Target) + " (" + string.Join(", ", clauses.Select(c => Column(c.Property)))
                        + ") VALUES (" + string.Join(", ", clauses.Select(c => Sql(c.Value))) + ")" + Returning(insert.Returning);
                case DbUpdateCommandTree update:
                    return "UPDATE " + From(update.Target) + " SET "
                        + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property) + " = " + Sql(c.Value)))
                        + " WHERE " + Sql(update.Predicate) + Returning(update.Returning);
                case DbDeleteCommandTree delete:
                    return "DELETE FROM " + From(delete.Target) + " WHERE " + Sql(delete.Predicate);
            }
            throw new NotSupportedException(tree.GetType().Name);
        }

        private string Relation(DbExpression expression)
        {
            switch (expression)
            {
                case DbScanExpression scan:
                    return scan.Target.Name;
                case DbFilterExpression filter:
                    return "(SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate) + ")";
                case DbLimitExpression limit:
                    return "(SELECT * FROM " + Relation(limit.Argument) + " AS r LIMIT " + Sql(limit.Limit) + ")";
            }
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }

        private string From(DbExpressionBinding binding)
        {
            return Relation(binding.Expression) + " AS " + binding.VariableName;
        }

        private static string Column(DbExpression property)
        {
            return ((DbPropertyExpression)property).Property.Name;
        }

        private string Returning(DbExpression returning)
        {
            return returning == null ? "" : " RETURNING " + Sql(returning);
        }

        private string Sql(DbExpression expression)
        {
            switch (expression)
            {
                case DbPropertyExpression property:
                    return ((DbVariableReferenceExpression)property.Instance).VariableName + "." + property.Property.Name;
                case DbNewInstanceExpression row:
                    var columns = ((RowType)row.ResultType.EdmType).Properties;
                    return string.Join(", ", row.Arguments.Select((a, i) => Sql(a) + " AS " + columns[i].Name));
                case DbComparisonExpression comparison when comparison.ExpressionKind == DbExpressionKind.Equals:
                    return "(" + Sql(comparison.Left) + " = " + Sql(comparison.Right) + ")";
                case DbAndExpression and:
                    return "(" + Sql(and.Left) + " AND " + Sql(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + Sql(or.Left) + " OR " + Sql(or.Right) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Sql(isNull.Argument) + " IS NULL)";
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbNullExpression _:
                    return "NULL";
                case DbConstantExpression constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.Add(new NpgsqlParameter { ParameterName = name, DbType = NpgsqlServices.DbTypeOf(constant.ResultType), Value = constant.Value });
                    return "@" + name;
            }
            // Functions, casts, sorting, joins and all other comparisons besides equality throw
            // here, whereas a full provider translates them.
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }
    }
}
