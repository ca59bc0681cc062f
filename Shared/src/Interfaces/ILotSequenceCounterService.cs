/*
 * Declares one async call that returns an int sequence number for two optional Guids and a
 * production date.
 */
using Shared.Common;

namespace Shared.Interfaces;

public interface ILotSequenceCounterService
{
    Task<int> GetNextSequenceNumberAsync(Guid? seriesId, Guid? packingCenterLocationId, DateTime productionDate);
}
