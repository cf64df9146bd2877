/*
 * Registers what the application services need: DriversService.Instance reaches the current
 * request's data context through the HTTP context accessor.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Ora02292.Extensions
{
    public static class ApplicationExtensions
    {
        public static IServiceCollection AddApplication(this IServiceCollection services)
        {
            return services.AddHttpContextAccessor();
        }
    }
}
