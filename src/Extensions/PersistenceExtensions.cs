/*
 * Registers the Oracle data context from the configuration section named by StoreOptions.Name and,
 * at startup, creates the database schema through a short-lived scope.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Persistence;
using Persistence.Options;

namespace Ora02292.Extensions
{
    public static class PersistenceExtensions
    {
        public static IServiceCollection AddPersistence(
          this IServiceCollection services,
          IConfiguration configuration)
        {
            // Without this section no context is registered, and MigrateDatabase then gets null
            // from GetService.
            if (configuration.GetSection(StoreOptions.Name).Exists())
            {
                var factory = LoggerFactory.Create(builder => builder.AddConsole());
                var options = configuration.GetSection(StoreOptions.Name).Get<StoreOptions>();
                services.AddDbContext<ApplicationContext>(opt => opt
                  .UseOracle(options.ConnectionString)
                  .UseLoggerFactory(factory));
            }
            return services;
        }

        public static IHost MigrateDatabase(this IHost host)
        {
            // The context is scoped, so it comes from a scope that disposes it on return.
            using var scope = host.Services.CreateScope();
            var context = scope.ServiceProvider.GetService<ApplicationContext>();
            // Creates the schema from the model only if missing; it applies no migrations.
            context.Database.EnsureCreated();
            return host;
        }
    }
}
