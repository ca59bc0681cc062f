/*
 * Links a document to a production batch, with the decimal quantity of that batch the document
 * covers; both links are optional ids.
 */
namespace Shared.Data.Entities;

public class DocumentProductionBatch : BaseDBEntity
{
    public Guid? DocumentId { get; set; }
    public Document? Document { get; set; }
    public Guid? ProductionBatchId { get; set; }
    public ProductionBatch? ProductionBatch { get; set; }
    public decimal Quantity { get; set; }
}
