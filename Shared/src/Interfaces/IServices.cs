/*
 * Declares async lookups that return lists of activity statuses and addresses, with optional
 * includes and a flag to include deleted records.
 */
using DynamicData;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IActivityStatusService {
    Task<List<ActivityStatus>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}

public interface IAddressService {
    Task<List<Address>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
