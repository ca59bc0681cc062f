/*
 * An authorization handler for SignalR hub invocations that writes a line to the console and then
 * marks the requirement as met.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Net.Http.Headers;
using System;
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace Server.Requirements
{
	public class LoginRequirement : AuthorizationHandler<LoginRequirement, HubInvocationContext>, IAuthorizationRequirement
	{
		
		protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, LoginRequirement requirement, HubInvocationContext resource)
		{
			Console.WriteLine("LoginRequirement");
			// The requirement succeeds for every invocation. The context, the user and the hub
			// resource are never inspected.
			context.Succeed(requirement);
			return Task.CompletedTask;
		}
	}	
}
