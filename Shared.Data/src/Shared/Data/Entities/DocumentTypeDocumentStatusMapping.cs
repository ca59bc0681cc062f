/*
 * Holds the rules for one status within one document type: its order, whether it starts or ends
 * the flow, whether the document can be edited, selected or canceled there, and which stock
 * directions it moves. Only the two ids are kept, with no references to the rows.
 */
namespace Shared.Data.Entities;

public class DocumentTypeDocumentStatusMapping : BaseDBEntity
{
    public Guid? DocumentTypeId { get; set; }
    public Guid? DocumentStatusId { get; set; }
    public int SortOrder { get; set; }
    public bool IsInitial { get; set; }
    public bool AllowEdit { get; set; }
    public bool CanBeSelected { get; set; }
    public bool MovesStockIn { get; set; }
    public bool MovesStockOut { get; set; }
    public bool MovesIncoming { get; set; }
    public bool MovesOutgoing { get; set; }
    public bool IsFinal { get; set; }
    public bool CanBeCanceled { get; set; }
}
