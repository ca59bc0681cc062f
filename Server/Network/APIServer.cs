/*
 * Declares a public class with no fields, properties or methods beyond its constructor, so
 * instances hold no state.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.FileProviders;
using System.Net.Http;
using System.Net.NetworkInformation;
using Server.Services;
using Data.Entities;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Shared.Services;
using Serilog;

namespace Server.Network
{
	public class APIServer
	{

		/// <summary>
		/// The constructor body is empty, so creating an instance does no work and cannot fail.
		/// </summary>
		public APIServer() { }
	}
}
