using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Authorization;
using Serilog;
using Server.Hubs;
using Server.Infrastructure;
using Server.Requirements;
using Shared.Common.Enums;
using Shared.Common.JsonConverters;
using Shared.Common.JsonResolvers;
using Shared.Data.Interfaces;
using Shared.Interfaces;
using Shared.Services;
using Velopack.Locators;

// Serilog first: ConfigureServices hands the static Log.Logger to the logging pipeline.
var logsDirectory = new AppHelperService(ApplicationType.Server, VelopackLocator.CreateDefaultForPlatform().CurrentlyInstalledVersion != null).LogsDirectory;
Log.Logger = new LoggerConfiguration()
    .MinimumLevel.Warning() // ConfigureServices wants Warning, but AddSerilog lets every level through to Serilog
    .WriteTo.Console()
    .WriteTo.File(Path.Join(logsDirectory, "server-.log"), rollingInterval: RollingInterval.Day)
    .CreateLogger();

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets(); // the terminal's files from the build output too, not only in Development
builder.Logging.ClearProviders(); // only Serilog, which ConfigureServices adds
builder.Services.ConfigureServices();
// Same JSON protocol as the client's ApiClient.
builder.Services.AddSignalR(options =>
    {
        options.MaximumReceiveMessageSize = null;
        options.EnableDetailedErrors = true; // the exception's message reaches the caller
    })
    .AddJsonProtocol(options =>
    {
        options.PayloadSerializerOptions.ReferenceHandler = ReferenceHandler.Preserve;
        options.PayloadSerializerOptions.IncludeFields = true;
        options.PayloadSerializerOptions.Converters.Add(new SemanticVersionJsonConverter());
        options.PayloadSerializerOptions.TypeInfoResolverChain.Insert(0, new BaseEntityResolver());
    });
builder.Services.AddSingleton<IAuthorizationHandler, LoginRequirement>();
builder.Services.AddAuthorization(options => options.AddPolicy(nameof(LoginRequirement), policy => policy.AddRequirements(new LoginRequirement())));

var app = builder.Build();
app.MapHub<ApiHub>("/apiHub");
// The scan terminal: its files under /scan-terminal/, and its pages on reload or deep link, also
// when the last segment holds a dot (barcodes like GT.A000123).
app.MapStaticAssets();
app.MapFallbackToFile("/scan-terminal/{*path}", "scan-terminal/index.html");
// Terminals fetch their newest package from the Updates folder (ApiReleaseService.DownloadApplicationUpdate).
app.MapGet("/api/update/{app}", async (ApplicationType app, VelopackService velopack, IAppHelperService helper, CancellationToken ct) =>
    await velopack.GetLocalUpdateInfo(app, ct) is { } asset
        ? Results.File(Path.Join(helper.UpdatesDirectory, app.ToString(), asset.FileName), "application/octet-stream", asset.FileName)
        : Results.NotFound());

// The database is brought up to date before the host starts listening.
using (var scope = app.Services.CreateScope())
    await scope.ServiceProvider.GetRequiredService<IMigrationService>().MigrateAsync();

await app.RunAsync();
