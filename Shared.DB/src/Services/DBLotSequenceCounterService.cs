using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

/// <summary>
/// Hands out lot sequence numbers, one counter per (production day, packing centre, series).
/// Each call returns a number no other call got: the counter row is updated under its Version
/// concurrency token (and a new row under the table's unique key), and a call that lost a race
/// reads the counter again and retries.
/// </summary>
public class DBLotSequenceCounterService : ILotSequenceCounterService
{
    private const int MaxAttempts = 25;

    private readonly AppDbContext _dbContext;
    private readonly ILotSequenceCounterRepository _lotSequenceCounterRepository;

    public DBLotSequenceCounterService(
        AppDbContext dbContext,
        ILotSequenceCounterRepository lotSequenceCounterRepository)
    {
        _dbContext = dbContext;
        _lotSequenceCounterRepository = lotSequenceCounterRepository;
    }

    /// <summary>
    /// The first call for a key returns 1 and stores NextNumber 2; later calls return the stored
    /// NextNumber and store it plus one. Only the day of productionDate counts.
    /// </summary>
    public async Task<int> GetNextSequenceNumberAsync(Guid? seriesId, Guid? packingCenterLocationId, DateTime productionDate)
    {
        var productionDay = productionDate.Date;

        for (var attempt = 1; ; attempt++)
        {
            var counter = await _lotSequenceCounterRepository.FindByKeyAsync(productionDay, packingCenterLocationId, seriesId);
            try
            {
                if (counter == null)
                {
                    // A racing insert of the same key fails on the unique index and retries as
                    // an update of the row the other call created.
                    await _lotSequenceCounterRepository.AddAsync(new LotSequenceCounter
                    {
                        ProductionDate = productionDay,
                        PackingCenterLocationId = packingCenterLocationId,
                        SeriesId = seriesId,
                        NextNumber = 2,
                    });
                    return 1;
                }

                var number = counter.NextNumber;
                counter.NextNumber = number + 1;
                // UpdateAsync writes WHERE Version = counter.Version and bumps it, so if another
                // call took this number first, no row matches and EF throws a concurrency error.
                await _lotSequenceCounterRepository.UpdateAsync(counter);
                return number;
            }
            catch (DbUpdateException)
            {
                // Forget the failed write so the retry starts from what the database holds.
                DetachCounters();
                if (attempt >= MaxAttempts)
                {
                    throw;
                }
                await Task.Delay(Random.Shared.Next(5, 20 * attempt));
            }
        }
    }

    private void DetachCounters()
    {
        foreach (var entry in _dbContext.ChangeTracker.Entries<LotSequenceCounter>().ToList())
        {
            entry.State = EntityState.Detached;
        }
    }
}
