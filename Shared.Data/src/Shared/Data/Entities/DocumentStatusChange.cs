namespace Shared.Data.Entities;

public class DocumentStatusChange : BaseDBEntity
{
    public Guid? DocumentId { get; set; }
    /// <summary>
    /// Null for the first change of a document.
    /// </summary>
    public Guid? OldDocumentStatusId { get; set; }
    public Guid? NewDocumentStatusId { get; set; }
    public DateTime ChangedAt { get; set; }
    public Guid? ChangedByUserId { get; set; }
}
