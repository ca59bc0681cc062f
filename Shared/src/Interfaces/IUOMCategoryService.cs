/*
 * Read-only access to UOMCategory: a full list and a list of records changed since a given
 * DateTime, each with includeDeleted defaulting to false.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;


public interface IUOMCategoryService
{
    Task<List<UOMCategory>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

    Task<List<UOMCategory>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
}
