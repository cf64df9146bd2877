/*
 * Builds the web host with Startup, makes sure the database schema exists, then starts serving
 * requests.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Ora02292.Extensions;

namespace Ora02292
{
  public class Program
  {
    public static void Main(string[] args)
    {
      // Schema creation needs the built services and must finish before Run blocks.
      CreateHostBuilder(args)
        .Build()
        .MigrateDatabase()
        .Run();
    }

    public static IHostBuilder CreateHostBuilder(string[] args) =>
      Host.CreateDefaultBuilder(args)
          .ConfigureWebHostDefaults(webBuilder =>
          {
            webBuilder.UseStartup<Startup>();
          });
  }
}
