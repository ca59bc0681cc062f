using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

/// <summary>
/// Company service: the company is a single row, read with GetAsync and saved with UpdateAsync,
/// which adds it when it has no Id yet.
/// </summary>
public class DBCompanyService : DBBaseEntityService<Company>, ICompanyService
{
  public DBCompanyService(
    AppDbContext dbContext,
    ICompanyRepository companyRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, companyRepository, entityEventStore)
  {
  }

  /// <summary>
  /// Returns the only company row with its country, or null while none is stored.
  /// </summary>
  public async Task<Company?> GetAsync() =>
    await _repository.GetFirstAsync(null, [nameof(Company.Country)]);

  /// <summary>
  /// Only the foreign key of the country is kept, so saving the company never writes the country
  /// itself. A company with no Id is added: that is how the single row is first stored.
  /// </summary>
  public override async Task<Company> UpdateAsync(Company company)
  {
    ArgumentNullException.ThrowIfNull(company);

    if (company.Country != null)
    {
      company.CountryId = company.Country.Id;
      company.Country = null;
    }

    return company.Id == null ? await AddAsync(company) : await base.UpdateAsync(company);
  }
}
