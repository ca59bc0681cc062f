using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Document types, with only the shared repository contract.
/// </summary>
public interface IDocumentTypeRepository : IBaseEntityRepository<DocumentType>
{
}
