/*
 * Serves Employee entities through DBBaseEntityService. It adds one lookup by code that is
 * delegated to the employee repository.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBEmployeeService : DBBaseEntityService<Employee>, IEmployeeService
{
  private readonly IEmployeeRepository _employeeRepository;

  public DBEmployeeService(
    AppDbContext dbContext,
    IEmployeeRepository employeeRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, employeeRepository, entityEventStore)
  {
    _employeeRepository = employeeRepository;
  }

  /// <summary>
  /// Returns the repository's nullable match for the code and passes the include paths through.
  /// </summary>
  public async Task<Employee?> FindByCodeAsync(string code, string[]? includes = null) =>
    await _employeeRepository.FindByCodeAsync(code, includes);
}
