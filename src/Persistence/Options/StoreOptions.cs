/*
 * Binds the settings section that holds the database connection string.
 */
namespace Persistence.Options
{
    public class StoreOptions
    {
        public const string Name = "StoreOptions";

        public string ConnectionString { get; set; }
    }
}
