/*
 * Async contract for TradeLot: list all, look up by Guid or code, and persist through SaveAsync,
 * the only write method declared.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;


public interface ITradeLotService
{

    Task<List<TradeLot>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

    Task<TradeLot> FindByIdAsync(System.Guid id, string[] includes = null);

    Task<TradeLot> FindByCodeAsync(string code, string[] includes = null);

    Task<TradeLot> SaveAsync(TradeLot tradeLot);

}
