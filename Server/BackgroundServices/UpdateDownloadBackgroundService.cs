/*
 * Polls the update feed for every application type, first at startup and then once per hour. It
 * downloads a package only when the feed has a newer full release than the one already stored.
 */
using Server.Services;
using Shared.Common.Enums;

namespace Server.BackgroundServices
{
    /// <summary>
    /// Every hour, downloads into the Updates folder the newest release of each application type
    /// found on the update feed.
    /// </summary>
    public class UpdateDownloadBackgroundService(UpdateDownloaderService updateDownloaderService, ILogger<UpdateDownloadBackgroundService> logger) : BackgroundService
    {
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            using var timer = new PeriodicTimer(TimeSpan.FromHours(1));
            // With do-while the first pass runs at once instead of waiting an hour. The loop ends
            // when WaitForNextTickAsync is cancelled at shutdown.
            do
            {
                foreach (var applicationType in Enum.GetValues<ApplicationType>())
                {
                    // Each application type is tried on its own, so one failing feed does not stop
                    // the others from being checked in the same pass.
                    try
                    {
                        if (await updateDownloaderService.CheckForUpdatesAsync(applicationType, stoppingToken))
                            await updateDownloaderService.DownloadUpdatesAsync(applicationType, stoppingToken);
                    }
                    catch (Exception ex) when (!stoppingToken.IsCancellationRequested)
                    {
                        logger.LogWarning(ex, "Update download for {ApplicationType} failed", applicationType);
                    }
                }
            } while (await timer.WaitForNextTickAsync(stoppingToken));
        }
    }
}
