/*
 * Matches a requested interface type exactly against typeof(T) and returns either a registration
 * of client callbacks or a server-call proxy over the given SignalR connection. Any other type
 * throws ArgumentException.
 */
using System;
using Microsoft.AspNetCore.SignalR.Client;
using Shared.Interfaces;

namespace Shared.Client.Proxies
{
    public static partial class HubConnectionExtensions
    {
        [global::Shared.Client.Proxies.HubClientProxy]
        public static IDisposable ClientRegistration<T>(this HubConnection connection, T provider)
        {
            if (provider is null)
            {
                throw new ArgumentNullException(nameof(provider));
            }

            if (typeof(T) == typeof(global::Shared.Interfaces.IApiHubClientAutoGen))
            {
                // The provider is wrapped so the caller gets back one IDisposable.
                return new CallbackProviderRegistration(RegisterSharedInterfacesIApiHubClientAutoGen(connection, (global::Shared.Interfaces.IApiHubClientAutoGen)(object)provider));
            }
            throw new ArgumentException(nameof(T));
        }

        [global::Shared.Client.Proxies.HubServerProxy]
        public static T ServerProxy<T>(this HubConnection connection)
        {
            if (typeof(T) == typeof(global::Shared.Interfaces.IApiHub))
            {
                // Casting through object lets the concrete proxy be returned as T.
                return (T)(object)new GeneratedIApiHub(connection);
            }
            throw new ArgumentException(nameof(T));
        }
    }
}
