/*
 * Declares one async query returning EggProducer lists, optionally narrowed by an
 * EggProducerFilter.
 */
using Data.Entities.Models;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface IEggProducerService
{
    Task<List<EggProducer>> GetAllAsync(EggProducerFilter filter = null);
}
