using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Document status changes, with only the shared repository contract.
/// </summary>
public interface IDocumentStatusChangeRepository : IBaseEntityRepository<DocumentStatusChange>
{
}
