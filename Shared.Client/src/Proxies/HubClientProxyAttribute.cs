/*
 * Declares an empty marker attribute that can only be applied to methods.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Shared.Common.Models;

namespace Shared.Client.Proxies;

[AttributeUsage(AttributeTargets.Method)]
class HubClientProxyAttribute: Attribute
{
}
