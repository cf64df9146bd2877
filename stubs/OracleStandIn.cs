/*
 * Stand-in for the Oracle server, which cannot be had on this machine: compiled in only when built
 * with -p:OracleStandIn=true, it hands UseOracle on to SQLite, so the connection string must then
 * be in SQLite's form (for example "Data Source=drivers.db").
 */
namespace Microsoft.EntityFrameworkCore
{
    public static class OracleStandIn
    {
        public static DbContextOptionsBuilder UseOracle(
          this DbContextOptionsBuilder optionsBuilder,
          string connectionString) => optionsBuilder.UseSqlite(connectionString);
    }
}
