/*
 * Assembles an in-memory stock movement document for one stock level. Its type is the document
 * type coded "MS", and its status comes from the mapping for that type that is both final and
 * cancelable. The three lookup services are resolved from the service locator in the constructor,
 * and every call reloads all types, statuses and mappings. Nothing here saves the document; it is
 * returned as built.
 */
using Shared.DI.Infrastructure;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Interfaces;
using System.Threading.Tasks;

namespace Shared.Services
{
    public class StockMovementHelperService
    {
        private readonly IDocumentStatusService _documentStatusService;
        private readonly IDocumentTypeDocumentStatusMappingService _documentTypeDocumentStatusMappingService;
        private readonly IDocumentTypeService _documentTypeService;
        /// <summary>
        /// The ServiceLocator must be able to resolve all three services before this constructor
        /// runs.
        /// </summary>
        public StockMovementHelperService()
        {
            _documentStatusService = ServiceLocator.GetRequiredService<IDocumentStatusService>();
            _documentTypeDocumentStatusMappingService = ServiceLocator.GetRequiredService<IDocumentTypeDocumentStatusMappingService>();
            _documentTypeService = ServiceLocator.GetRequiredService<IDocumentTypeService>();
        }

        /// <summary>
        /// Builds an unsaved document that moves the given quantity (by default the whole quantity)
        /// of one stock level to the destination, with one line and one allocation.
        /// </summary>
        public async Task<Document> CreateMSDocumentAsync(Series series, StockLevel stockLevel, Location destinationLocation, decimal? quantity = null)
        {
            var documentTypes = await _documentTypeService.GetAllAsync();
            // This can be null; the mapping search below then compares DocumentTypeId with null,
            // and First throws if nothing matches.
            var msDocumentType = documentTypes!.FirstOrDefault(dt => dt.Code == "MS");

            var documentStatuses = await _documentStatusService.GetAllAsync();
            var documentTypeDocumentStatusMappings = await _documentTypeDocumentStatusMappingService.GetAllAsync();
            // First throws when no mapping for the type is both final and cancelable, so the
            // method fails rather than building a document without a status.
            var finalDocumentStatusMapping = documentTypeDocumentStatusMappings!.First(m =>
                m.DocumentTypeId == msDocumentType?.Id &&
                m.IsFinal &&
                m.CanBeCanceled
            );
            // The status is found by the mapping's DocumentStatusId; First throws if no loaded
            // status has that id.
            var stockMovementFinalDocumentStatus = documentStatuses!.First(ds => ds.Id == finalDocumentStatusMapping.DocumentStatusId);

            var msDocument = new Document
            {
                DocumentType = msDocumentType!,
                DocumentStatus = stockMovementFinalDocumentStatus,
                Series = series,
                Date = DateTime.Today,
                OriginLocation = stockLevel.Location,
                DestinationLocation = destinationLocation,   
                DocumentLines = [
                    new DocumentLine
                    {
                        // Line and allocation get the same quantity, either the explicit one or
                        // the whole stock level; a null quantity on a stock of 40 puts 40 on both.
                        Product = stockLevel.Product,
                        Quantity = quantity ?? stockLevel.Quantity,
                        UOM = stockLevel.UOM,
                        DocumentLineAllocations = [
                            new DocumentLineAllocation
                            {
                                // The allocation carries the lot, and it uses the stock level's
                                // handling unit as both origin and destination unit.
                                Product = stockLevel.Product,
                                Quantity = quantity ?? stockLevel.Quantity,
                                UOM = stockLevel.UOM,
                                OriginLocation = stockLevel.Location,
                                DestinationLocation = destinationLocation,
                                Lot = stockLevel.Lot,
                                OriginHandlingUnit = stockLevel.HandlingUnit,
                                DestinationHandlingUnit = stockLevel.HandlingUnit,
                            }
                        ]
                    }
                ]
            };

            return msDocument;
        }

    }
}
