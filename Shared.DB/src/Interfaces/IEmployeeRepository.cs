/*
 * Extends the base repository for Employee with a single, nullable lookup by code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IEmployeeRepository : IBaseEntityRepository<Employee>
{
  Task<Employee?> FindByCodeAsync(string code, string[]? includes = null);
}
