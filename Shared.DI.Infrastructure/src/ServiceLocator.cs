/*
 * Static wrapper over one shared IServiceProvider, which must be assigned before any method runs;
 * each method forwards to the same-named dependency injection extension.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Shared.DI.Infrastructure
{
    public static class ServiceLocator
    {
        public static IServiceProvider ServiceProvider { get; set; }

        public static T GetRequiredService<T>( )
             where T : class
        {
            return ServiceProvider.GetRequiredService<T>( );
        }

        public static T GetRequiredKeyedService<T>( string key )
            where T : class
        {
            // Throws if nothing is registered for T under this key.
            return ServiceProvider.GetRequiredKeyedService<T>( key );
        }

        public static IServiceScope CreateScope() => ServiceProvider.CreateScope();
    }
}
