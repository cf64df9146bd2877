/*
 * Names the conventional controller route that Startup maps.
 */
namespace Ora02292
{
    public static class ControllerConstants
    {
        public const string Default = "default";

        public const string DefaultPattern = "{controller}/{action}/{id?}";
    }
}
