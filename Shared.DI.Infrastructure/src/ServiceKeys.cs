/*
 * Two string constants whose values match their field names, usable as service keys.
 */
namespace Shared.DI.Infrastructure
{
    public static class ServiceKeys
    {
        public const string DB  = "DB";
        public const string Api = "Api";
    }
}
