using System;
using System.Data.SqlClient;
using TeldaTec.Db;
using Xunit;

namespace TeldaTec.Tests.Database
{
    /// <summary>
    /// The tests of this folder talk to the SQL Server stand-in on 127.0.0.1,1433 through the
    /// program's shared connections, so they run one after another in this collection.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<Datenbanken> { }

    /// <summary>
    /// Before the first test the stand-in builds the databases from the scripts, one after the other; a
    /// program's login waiting behind that build on a busy machine fails, so they are opened first.
    /// </summary>
    public class Datenbanken
    {
        public Datenbanken()
        {
            foreach (string name in new[] { "TeldaTec", "rvs_user", "rvs_Master" })
            {
                var builder = new SqlConnectionStringBuilder(Db.Catalog(name));
                builder.ConnectTimeout = 300;
                using (var connection = new SqlConnection(builder.ConnectionString))
                    connection.Open();
            }
        }
    }

    /// <summary>Plain SqlClient access for arranging rows and checking them afterwards.</summary>
    static class Db
    {
        class Verbindung : BaseDataTable
        {
            public Verbindung() : base("") { }
            public string ConnectionString { get { return Connection.ConnectionString; } }
        }

        /// <summary>The program's own connection string of the company database.</summary>
        public static readonly string Main = new Verbindung().ConnectionString;

        public static string Catalog(string name)
        {
            var builder = new SqlConnectionStringBuilder(Main);
            builder.InitialCatalog = name;
            return builder.ConnectionString;
        }

        public static object Scalar(string sql, string connectionString = null)
        {
            using (var connection = new SqlConnection(connectionString ?? Main))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>Inserts a row and returns its Id.</summary>
        public static long Insert(string sql, string connectionString = null)
        {
            return Convert.ToInt64(Scalar(sql + "; SELECT CAST(SCOPE_IDENTITY() AS BIGINT)", connectionString));
        }

        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }
    }
}
