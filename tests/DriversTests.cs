/*
 * Drives the program as Program.CreateHostBuilder joins it, with its schema made by
 * MigrateDatabase, on a fresh SQLite file, and calls each action under the configured base path.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Ora02292;
using Ora02292.Extensions;
using Persistence;
using Xunit;

/// <summary>
/// Each instance starts the program's host with its migrations applied, on a new SQLite file under
/// the temp folder, then posts to the Drivers actions under /ins/api and checks the stored rows
/// through a fresh service scope.
/// </summary>
public class DriversTests : WebApplicationFactory<Program>
{
    private readonly HttpClient client;

    public DriversTests() => client = CreateClient();

    /// <summary>
    /// The new Guid in the file name gives each instance its own database file, so rows from one
    /// test never reach another.
    /// </summary>
    protected override void ConfigureWebHost(IWebHostBuilder builder) =>
      builder.ConfigureAppConfiguration(config => config.AddInMemoryCollection(new[]
      {
          new System.Collections.Generic.KeyValuePair<string, string>(
            "StoreOptions:ConnectionString",
            $"Data Source={Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db")}")
      }));

    protected override IHost CreateHost(IHostBuilder builder)
    {
        // Migrating before Start means the tables exist before the first request arrives.
        var host = builder.Build().MigrateDatabase();
        host.Start();
        return host;
    }

    private Task<HttpResponseMessage> Post(string action) =>
      client.PostAsync($"/ins/api/Drivers/{action}", null);

    /// <summary>
    /// The action is posted with no body, and its JSON answer is read as the new driver's id.
    /// </summary>
    private async Task<Guid> Add() =>
      await (await Post("addDriverAndCar")).Content.ReadFromJsonAsync<Guid>();

    /// <summary>
    /// A new scope resolves its own ApplicationContext, so the query reads what the requests saved
    /// rather than anything tracked earlier; the scope is disposed once the query returns.
    /// </summary>
    private T Read<T>(Func<ApplicationContext, T> query)
    {
        using var scope = Services.CreateScope();
        return query(scope.ServiceProvider.GetRequiredService<ApplicationContext>());
    }

    [Fact]
    public async Task AddDriverAndCar_AnswersANewStoredIdEachTime()
    {
        var first = await Add();
        var second = await Add();

        Assert.NotEqual(Guid.Empty, first);
        Assert.NotEqual(first, second);
        Assert.Equal(2, Read(db => db.Drivers.Count(d => d.Id == first || d.Id == second)));
        Assert.Equal(2, Read(db => db.Cars.Count(c => c.DriverId == first || c.DriverId == second)));
    }

    [Fact]
    public async Task RemoveDriver_RemovesThatDriverAndCarOnly_AndUnknownIdChangesNothing()
    {
        var removed = await Add();
        var kept = await Add();

        Assert.Equal(HttpStatusCode.OK, (await Post($"removeDriver?driverId={removed}")).StatusCode);
        // A random id matches no rows, yet the action still answers OK.
        Assert.Equal(HttpStatusCode.OK, (await Post($"removeDriver?driverId={Guid.NewGuid()}")).StatusCode);

        // After removing one driver and trying an unknown id, only kept should remain, in both the
        // driver and the car tables.
        Assert.Equal(new[] { kept }, Read(db => db.Drivers.Select(d => d.Id).ToArray()));
        Assert.Equal(new[] { kept }, Read(db => db.Cars.Select(c => c.DriverId).ToArray()));
    }

    [Fact]
    public async Task ThisWorks_AnswersEmptyOkAndStoresDriverWithCar()
    {
        var response = await Post("thisWorks");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("", await response.Content.ReadAsStringAsync());
        // Single fails unless exactly one driver was stored.
        var driverId = Read(db => db.Drivers.Single().Id);
        Assert.Equal(driverId, Read(db => db.Cars.Single().DriverId));
    }
}
