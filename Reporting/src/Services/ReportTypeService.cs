/*
 * Supplies the fixed report types, each an id and display name; each id names a report subfolder
 * and begins the ids of the reports in it.
 */
using Shared.Data.Entities;

namespace Reporting.Services;

public class ReportTypeService
{
  /// <summary>
  /// Built on first use; every call then returns the same list instance, shared by all callers.
  /// </summary>
  private readonly Lazy<List<ReportType>> _all = new(() =>
  {
    return [
      new()
      {
        Id = "documents",
        Name = "Documentos"
      },
      new()
      {
        Id = "productlabellist",
        Name = "Listagens Etiquetas de Produto"
      },
      new()
      {
        Id = "palletlabels",
        Name = "Etiquetas de Palete"
      },
      new()
      {
        Id = "packaginglabels",
        Name = "Etiquetas de Embalagens"
      },
      new()
      {
        Id = "productlabels",
        Name = "Etiquetas de Produto"
      },
    ];
  });

  public Task<List<ReportType>> GetAllAsync()
  {
    return Task.FromResult(GetAll());
  }

  public List<ReportType> GetAll()
  {
    return _all.Value;
  }
}
