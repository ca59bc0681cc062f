/*
 * Document search criteria made of id lists, ids of related entities and dates. Every member is
 * nullable, so each criterion can be left unset. Unlike the entity filters, it does not derive
 * from BaseEntityFilter.
 */
namespace Shared.Data.Filters;

public class DocumentFilter
{
    public List<Guid>? Ids { get; set; }
    public Guid? DocumentTypeId { get; set; }
    public Guid? DocumentStatusId { get; set; }
    public Guid? SeriesId { get; set; }
    public Guid? OriginLocationId { get; set; }
    public Guid? DestinationLocationId { get; set; }
    public Guid? SupplierId { get; set; }
    public Guid? CustomerId { get; set; }
    public DateTime? Date { get; set; }
    public DateTime? MinPromisedDeliveryDate { get; set; }
    public List<Guid>? OriginDocumentIds { get; set; }
    
}
