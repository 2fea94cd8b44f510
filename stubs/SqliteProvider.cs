// Stand-in, not part of the product: an Entity Framework 6 provider that lets Model1 run on SQLite
// (Microsoft.Data.Sqlite) in place of SQL Server. It keeps SQL Server's provider manifest, so the
// store model is the one SQL Server sees, and writes SQLite SQL for the command trees that EF sends.
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.SqlServer;
    using System.IO;
    using System.Linq;
    using Microsoft.Data.Sqlite;

    /// <summary>
    /// Chosen by the entityFramework section's codeConfigurationType; registers SQLite under the
    /// invariant name that the connection string's providerName gives.
    /// </summary>
    public class SqliteConfiguration : DbConfiguration
    {
        public SqliteConfiguration()
        {
            SetProviderFactory("Microsoft.Data.Sqlite", SqliteFactory.Instance);
            SetProviderServices("Microsoft.Data.Sqlite", new SqliteProviderServices());
        }
    }

    public class SqliteProviderServices : DbProviderServices
    {
        /// <summary>
        /// Returns "2008" without looking at the connection. The SQL Server provider, by contrast,
        /// reads the token from the server's version. The 2008 manifest then fixes every store
        /// type.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "2008";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) =>
            SqlProviderServices.Instance.GetProviderManifest(manifestToken);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SqliteCommand();
            foreach (var parameter in commandTree.Parameters)
            {
                // Parameters get only a name and a null value here. No DbType or size is set from
                // the tree, as the SQL Server provider would set them.
                command.Parameters.Add(new SqliteParameter(parameter.Key, null));
            }
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }

        protected override DbCommand CloneDbCommand(DbCommand fromDbCommand)
        {
            var clone = new SqliteCommand(fromDbCommand.CommandText);
            foreach (SqliteParameter parameter in fromDbCommand.Parameters)
            {
                clone.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
            }
            return clone;
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection) =>
            File.Exists(DataSource(connection));

        /// <summary>
        /// The commandTimeout argument is ignored. The database is created by opening the
        /// connection, unlike SQL Server's provider, which runs CREATE DATABASE under that timeout.
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            using (var created = new SqliteConnection(connection.ConnectionString))
            {
                created.Open();
                new SqliteCommand(DbCreateDatabaseScript(null, storeItemCollection), created).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one CREATE TABLE per entity set with only a primary key, and no foreign keys,
        /// unlike the SQL Server script. The manifest token is ignored, and "(max)" is cut from
        /// type names, so varchar(max) becomes varchar.
        /// </summary>
        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            var script = "";
            foreach (var set in storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets.OfType<EntitySet>()))
            {
                var columns = set.ElementType.Properties.Select(p => SqlWriter.Quote(p.Name) + (p.IsStoreGeneratedIdentity
                    ? " INTEGER PRIMARY KEY AUTOINCREMENT" : " " + p.TypeName.Replace("(max)", "") + (p.Nullable ? "" : " NOT NULL"))).ToList();
                if (!set.ElementType.Properties.Any(p => p.IsStoreGeneratedIdentity))
                {
                    columns.Add("PRIMARY KEY (" + string.Join(", ", set.ElementType.KeyProperties.Select(p => SqlWriter.Quote(p.Name))) + ")");
                }
                script += "CREATE TABLE " + SqlWriter.Table(set) + " (" + string.Join(", ", columns) + ");\n";
            }
            return script;
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            SqliteConnection.ClearAllPools();
            File.Delete(DataSource(connection));
        }

        private static string DataSource(DbConnection connection) => new SqliteConnectionStringBuilder(connection.ConnectionString).DataSource;
    }

    /// <summary>
    /// Writes the SQLite SQL of one command tree. Each relational node becomes a SELECT whose columns
    /// are named after its element type's members (a join's as "variable.member"); every constant
    /// becomes a parameter of the command.
    /// </summary>
    internal class SqlWriter
    {
        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
            { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
            { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
            { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " },
        };

        private readonly SqliteCommand command;

        public SqlWriter(SqliteCommand command)
        {
            this.command = command;
        }

        public static string Quote(string name) => "\"" + name + "\"";

        public string Write(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree query:
                    return Sql(query.Query);
                case DbInsertCommandTree insert:
                    var table = Table(insert.Target);
                    var sql = "INSERT INTO " + table + " (" + string.Join(", ", insert.SetClauses.Select(s => Column(s))) +
                        ") VALUES (" + string.Join(", ", insert.SetClauses.Select(s => Sql(((DbSetClause)s).Value))) + ")";
                    return insert.Returning == null ? sql : sql + "; SELECT " + Columns(insert.Returning) + " FROM " + table + " AS " +
                        Quote(insert.Target.VariableName) + " WHERE rowid = last_insert_rowid()";
                case DbUpdateCommandTree update:
                    return "UPDATE " + Table(update.Target) + " AS " + Quote(update.Target.VariableName) + " SET " +
                        string.Join(", ", update.SetClauses.Select(s => Column(s) + " = " + Sql(((DbSetClause)s).Value))) + " WHERE " + Sql(update.Predicate);
                case DbDeleteCommandTree delete:
                    return "DELETE FROM " + Table(delete.Target) + " AS " + Quote(delete.Target.VariableName) + " WHERE " + Sql(delete.Predicate);
            }
            throw new NotSupportedException(tree.CommandTreeKind + " is not supported by the SQLite stand-in.");
        }

        public static string Table(EntitySetBase set) => Quote(set.Table ?? set.Name);

        private static string Table(DbExpressionBinding target) => Table(((DbScanExpression)target.Expression).Target);

        private static string Column(DbModificationClause clause) => Quote(((DbPropertyExpression)((DbSetClause)clause).Property).Property.Name);

        private string From(DbExpressionBinding input) => "(" + Sql(input.Expression) + ") AS " + Quote(input.VariableName);

        private string OrderBy(IList<DbSortClause> keys) =>
            " ORDER BY " + string.Join(", ", keys.Select(k => Sql(k.Expression) + (k.Ascending ? "" : " DESC")));

        private string Columns(DbExpression projection)
        {
            var row = (DbNewInstanceExpression)projection;
            return string.Join(", ", row.Arguments.Select((a, i) => Sql(a) + " AS " + Quote(((RowType)row.ResultType.EdmType).Properties[i].Name)));
        }

        private string Count(DbAggregate aggregate) => ((DbFunctionAggregate)aggregate).Function.Name == "Count"
            ? "COUNT(" + Sql(aggregate.Arguments[0]) + ")" : throw new NotSupportedException(((DbFunctionAggregate)aggregate).Function.Name + " is not supported by the SQLite stand-in.");

        /// <summary>
        /// Only the expression kinds listed below are written. Any other kind, such as arithmetic,
        /// function calls, outer joins or aggregates other than Count, throws
        /// NotSupportedException, where the SQL Server provider writes SQL for them.
        /// </summary>
        private string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Table(scan.Target);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbProjectExpression project:
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(project.Input);
                case DbSortExpression sort:
                    return "SELECT * FROM " + From(sort.Input) + OrderBy(sort.SortOrder);
                case DbSkipExpression skip:
                    return "SELECT * FROM " + From(skip.Input) + OrderBy(skip.SortOrder) + " LIMIT -1 OFFSET " + Sql(skip.Count);
                case DbLimitExpression limit:
                    return "SELECT * FROM (" + Sql(limit.Argument) + ") LIMIT " + Sql(limit.Limit);
                case DbJoinExpression join when join.ExpressionKind == DbExpressionKind.InnerJoin:
                    return "SELECT " + string.Join(", ", new[] { join.Left, join.Right }.SelectMany(b => ((StructuralType)b.VariableType.EdmType).Members
                        .Select(m => Quote(b.VariableName) + "." + Quote(m.Name) + " AS " + Quote(b.VariableName + "." + m.Name)))) +
                        " FROM " + From(join.Left) + " INNER JOIN " + From(join.Right) + " ON " + Sql(join.JoinCondition);
                case DbGroupByExpression group:
                    var keys = group.Keys.Select(Sql).ToList();
                    var names = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    return "SELECT " + string.Join(", ", keys.Concat(group.Aggregates.Select(Count)).Select((c, i) => c + " AS " + Quote(names[i].Name))) + " FROM (" +
                        Sql(group.Input.Expression) + ") AS " + Quote(group.Input.VariableName) + (keys.Count == 0 ? "" : " GROUP BY " + string.Join(", ", keys));
                case DbPropertyExpression property:
                    var path = property.Property.Name;
                    var instance = property.Instance;
                    for (; instance is DbPropertyExpression outer; instance = outer.Instance)
                    {
                        path = outer.Property.Name + "." + path;
                    }
                    return Quote(((DbVariableReferenceExpression)instance).VariableName) + "." + Quote(path);
                case DbConstantExpression constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, constant.Value);
                    return "@" + name;
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbNullExpression _:
                    return "NULL";
                case DbBinaryExpression binary when Operators.ContainsKey(binary.ExpressionKind):
                    return "(" + Sql(binary.Left) + Operators[binary.ExpressionKind] + Sql(binary.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + Sql(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Sql(isNull.Argument) + " IS NULL)";
                case DbNewInstanceExpression literal when literal.ResultType.EdmType is CollectionType:
                    return "SELECT " + Sql(literal.Arguments.Single()) + " AS \"X\"";
                case DbIsEmptyExpression isEmpty:
                    return "(NOT EXISTS (" + Sql(isEmpty.Argument) + "))";
                case DbCaseExpression choice:
                    return "CASE" + string.Concat(choice.When.Select((w, i) => " WHEN " + Sql(w) + " THEN " + Sql(choice.Then[i]))) + " ELSE " + Sql(choice.Else) + " END";
                case DbLikeExpression like:
                    return "(" + Sql(like.Argument) + " LIKE " + Sql(like.Pattern) + (like.Escape is DbNullExpression ? "" : " ESCAPE " + Sql(like.Escape)) + ")";
            }
            throw new NotSupportedException(e.ExpressionKind + " is not supported by the SQLite stand-in.");
        }
    }
}
