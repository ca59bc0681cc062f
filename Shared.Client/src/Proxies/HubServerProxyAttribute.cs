/*
 * Declares an empty marker attribute that can only be applied to methods.
 */
using Shared.Interfaces;

namespace Shared.Client.Proxies;

[AttributeUsage(AttributeTargets.Method)]
internal class HubServerProxyAttribute : Attribute;
