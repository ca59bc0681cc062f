/*
 * Extends the base repository for TradeLot with a single, nullable lookup by code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ITradeLotRepository : IBaseEntityRepository<TradeLot>
{
  Task<TradeLot?> FindByCodeAsync(string code, string[]? includes = null);
}
