/*
 * Registers controllers, the Oracle-backed data context and application services, then mounts the
 * app under a configured base path and routes requests by the default controller pattern.
 */
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using NSwag;
using NSwag.Generation.Processors.Security;
using Ora02292.Extensions;

namespace Ora02292
{
  public class Startup
  {
    public Startup(IConfiguration configuration)
    {
      Configuration = configuration;
    }

    public IConfiguration Configuration { get; }

    public void ConfigureServices(IServiceCollection services)
    {
      services.AddControllers();
      services.AddPersistence(Configuration);
      services.AddApplication();
    }

    public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
    {
      // Slashes are trimmed and one leading slash added, so a BaseUrl of "/ins/" or "ins" both
      // give the path base "/ins".
      app.UsePathBase($"/{Configuration["AppSettings:BaseUrl"].Trim('/')}");
      app.UseRouting();

      app.UseEndpoints(endpoints =>
      {
        endpoints.MapControllerRoute(
                  name: ControllerConstants.Default,
                  pattern: ControllerConstants.DefaultPattern);
      });
    }
  }
}
