/*
 * Extends the base repository for Country with a single, nullable lookup by its Iso2 code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ICountryRepository : IBaseEntityRepository<Country>
{
  Task<Country?> FindByIso2Async(string iso2, string[]? includes = null);
}
