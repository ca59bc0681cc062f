using Data.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Data.ValueObjects;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    /// <summary>
    /// Stock is not stored: it is derived from the document line allocations and packaging
    /// material allocations. A document whose (type, status) mapping has MovesOutgoing takes the
    /// allocation's base quantity out of (OriginLocation, OriginHandlingUnit); MovesIncoming puts it
    /// into (DestinationLocation, DestinationHandlingUnit). Every quantity summed here is the stored
    /// BaseQuantity (Quantity × UOM factor), i.e. in the system base unit.
    /// </summary>
    public class DBInventoryRepository : IInventoryRepository
    {
        private readonly AppDbContext _dbContext;

        public DBInventoryRepository(AppDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>One allocation (line or packaging material) with its document's state.</summary>
        private sealed class Allocation
        {
            public Guid Id { get; set; }
            public Guid? DocumentId { get; set; }
            public Guid? TypeId { get; set; }
            public Guid? StatusId { get; set; }
            public DateTime Date { get; set; }
            public DateTime Created { get; set; }
            public Guid? ProductId { get; set; }
            public Guid? PackagingId { get; set; }
            public Guid? LotId { get; set; }
            public Guid? BatchId { get; set; }
            public Guid? UOMId { get; set; }
            public decimal Quantity { get; set; }
            public decimal BaseQuantity { get; set; }
            public decimal UOMFactor { get; set; }
            public Guid? OriginLocationId { get; set; }
            public Guid? DestinationLocationId { get; set; }
            public Guid? OriginHandlingUnitId { get; set; }
            public Guid? DestinationHandlingUnitId { get; set; }
        }

        /// <summary>One side of an allocation at one location; quantities are signed (Out is negative).</summary>
        private sealed class Move
        {
            public Guid Id { get; set; }
            public Guid? DocumentId { get; set; }
            public DateTime Date { get; set; }
            public DateTime Created { get; set; }
            public bool In { get; set; }
            public Guid? ProductId { get; set; }
            public Guid? PackagingId { get; set; }
            public Guid? LotId { get; set; }
            public Guid? BatchId { get; set; }
            public Guid? UOMId { get; set; }
            public decimal Quantity { get; set; }
            public decimal BaseQuantity { get; set; }
            public decimal UOMFactor { get; set; }
            public Guid? LocationId { get; set; }
            public Guid? CounterpartLocationId { get; set; }
            public Guid? HandlingUnitId { get; set; }
        }

        private IQueryable<Allocation> Allocations() =>
            _dbContext.DocumentLineAllocations.Select(a => new Allocation
            {
                Id = a.Id!.Value, DocumentId = a.DocumentId, TypeId = a.Document!.DocumentTypeId, StatusId = a.Document.DocumentStatusId,
                Date = a.Document.Date, Created = a.Document.CreatedAt, ProductId = a.ProductId, PackagingId = a.ProductPackagingId,
                LotId = a.LotId, BatchId = a.ProductionBatchId, UOMId = a.UOMId, Quantity = a.Quantity, BaseQuantity = a.BaseQuantity,
                UOMFactor = a.UOMFactor, OriginLocationId = a.OriginLocationId, DestinationLocationId = a.DestinationLocationId,
                OriginHandlingUnitId = a.OriginHandlingUnitId, DestinationHandlingUnitId = a.DestinationHandlingUnitId,
            }).Concat(_dbContext.PackagingMaterialAllocations.Select(a => new Allocation
            {
                Id = a.Id!.Value, DocumentId = a.DocumentId, TypeId = a.Document!.DocumentTypeId, StatusId = a.Document.DocumentStatusId,
                Date = a.Document.Date, Created = a.Document.CreatedAt, ProductId = a.ProductId, PackagingId = null,
                LotId = a.LotId, BatchId = null, UOMId = a.UOMId, Quantity = a.Quantity, BaseQuantity = a.BaseQuantity,
                UOMFactor = a.UOMFactor, OriginLocationId = a.OriginLocationId, DestinationLocationId = a.DestinationLocationId,
                OriginHandlingUnitId = a.OriginHandlingUnitId, DestinationHandlingUnitId = a.DestinationHandlingUnitId,
            }));

        /// <summary>The origin side of the given allocations, with the quantities multiplied by sign.</summary>
        private static IQueryable<Move> OriginSideMoves(IQueryable<Allocation> allocations, decimal sign) =>
            allocations.Select(a => new Move
            {
                Id = a.Id, DocumentId = a.DocumentId, Date = a.Date, Created = a.Created, In = false, ProductId = a.ProductId,
                PackagingId = a.PackagingId, LotId = a.LotId, BatchId = a.BatchId, UOMId = a.UOMId, Quantity = sign * a.Quantity,
                BaseQuantity = sign * a.BaseQuantity, UOMFactor = a.UOMFactor, LocationId = a.OriginLocationId,
                CounterpartLocationId = a.DestinationLocationId, HandlingUnitId = a.OriginHandlingUnitId,
            });

        /// <summary>Every posted stock movement: the shared base of all the queries below.</summary>
        private IQueryable<Move> Moves()
        {
            var mappings = _dbContext.DocumentTypeDocumentStatusMappings;
            var outgoing = Allocations().Where(a => mappings.Any(m => m.DocumentTypeId == a.TypeId && m.DocumentStatusId == a.StatusId && m.MovesOutgoing));
            var incoming = Allocations().Where(a => mappings.Any(m => m.DocumentTypeId == a.TypeId && m.DocumentStatusId == a.StatusId && m.MovesIncoming))
                .Select(a => new Move
                {
                    Id = a.Id, DocumentId = a.DocumentId, Date = a.Date, Created = a.Created, In = true, ProductId = a.ProductId,
                    PackagingId = a.PackagingId, LotId = a.LotId, BatchId = a.BatchId, UOMId = a.UOMId, Quantity = a.Quantity,
                    BaseQuantity = a.BaseQuantity, UOMFactor = a.UOMFactor, LocationId = a.DestinationLocationId,
                    CounterpartLocationId = a.OriginLocationId, HandlingUnitId = a.DestinationHandlingUnitId,
                });
            return OriginSideMoves(outgoing, -1m).Concat(incoming).Where(m => m.LocationId != null);
        }

        /// <summary>
        /// Stock that open documents have allocated but not yet moved out: documents whose current
        /// status neither moves outgoing stock nor is final, of a type that moves stock out in some
        /// status. Quantities are positive, on the origin side.
        /// </summary>
        private IQueryable<Move> Reservations()
        {
            var mappings = _dbContext.DocumentTypeDocumentStatusMappings;
            var pending = Allocations().Where(a =>
                mappings.Any(m => m.DocumentTypeId == a.TypeId && m.DocumentStatusId == a.StatusId && !m.MovesOutgoing && !m.IsFinal)
                && mappings.Any(m => m.DocumentTypeId == a.TypeId && m.MovesOutgoing));
            return OriginSideMoves(pending, 1m).Where(m => m.LocationId != null);
        }

        private static IQueryable<Move> Filter(IQueryable<Move> moves, InventoryFilter? filter)
        {
            if (filter?.ProductId is Guid productId) moves = moves.Where(m => m.ProductId == productId);
            if (filter?.LocationId is Guid locationId) moves = moves.Where(m => m.LocationId == locationId);
            if (filter?.HandlingUnitId is Guid handlingUnitId) moves = moves.Where(m => m.HandlingUnitId == handlingUnitId);
            return moves;
        }

        /// <summary>Loads the rows with the given ids (nulls skipped) keyed by id.</summary>
        private async Task<Dictionary<Guid, T>> LoadAsync<T>(IEnumerable<Guid?> ids, params string[] includes) where T : BaseDBEntity
        {
            var list = ids.Where(id => id.HasValue).Distinct().ToList();
            if (list.Count == 0) return new();
            var query = _dbContext.Set<T>().AsNoTracking().Where(e => list.Contains(e.Id));
            foreach (var include in includes) query = query.Include(include);
            return await query.ToDictionaryAsync(e => e.Id!.Value);
        }

        private static T Get<T>(Dictionary<Guid, T> rows, Guid? id) where T : class =>
            id is Guid key && rows.TryGetValue(key, out var row) ? row : null!;

        private Task<UOM?> BaseUOMAsync() => _dbContext.UOMs.AsNoTracking().FirstOrDefaultAsync(u => u.IsSystemBaseUnit);

        private sealed record LevelKey(Guid? ProductId, Guid? PackagingId, Guid? LocationId, Guid? HandlingUnitId, Guid? LotId);

        /// <summary>Non-zero stock per (product, packaging, location, handling unit, lot, batch), summed by the database.</summary>
        private async Task<List<(LevelKey Key, Guid? BatchId, decimal Quantity)>> LevelRowsAsync(InventoryFilter? filter)
        {
            var rows = await Filter(Moves(), filter)
                .GroupBy(m => new { m.ProductId, m.PackagingId, m.LocationId, m.HandlingUnitId, m.LotId, m.BatchId })
                .Select(g => new { g.Key, Quantity = g.Sum(m => m.BaseQuantity) })
                .Where(g => g.Quantity != 0)
                .ToListAsync();
            return rows.Select(r => (new LevelKey(r.Key.ProductId, r.Key.PackagingId, r.Key.LocationId, r.Key.HandlingUnitId, r.Key.LotId), r.Key.BatchId, r.Quantity)).ToList();
        }

        /// <summary>
        /// One row per (product, packaging, location, handling unit, lot, production batch) with
        /// non-zero stock, in the system base unit; the status is always Available.
        /// </summary>
        public async Task<List<RawStockLevel>> GetRawStockLevelsAsync(InventoryFilter? filter = null)
        {
            var rows = await LevelRowsAsync(filter);
            var baseUOM = await BaseUOMAsync();
            var products = await LoadAsync<Product>(rows.Select(r => r.Key.ProductId), "ProductType", "StockTrackingType", "UOM");
            var packagings = await LoadAsync<ProductPackaging>(rows.Select(r => r.Key.PackagingId));
            var locations = await LoadAsync<Location>(rows.Select(r => r.Key.LocationId));
            var handlingUnits = await LoadAsync<HandlingUnit>(rows.Select(r => r.Key.HandlingUnitId));
            var lots = await LoadAsync<Lot>(rows.Select(r => r.Key.LotId), "LotType", "Series", "Product");
            var batches = await LoadAsync<ProductionBatch>(rows.Select(r => r.BatchId));
            return rows.Select(r => new RawStockLevel
            {
                Product = Get(products, r.Key.ProductId), ProductPackaging = Get(packagings, r.Key.PackagingId),
                Location = Get(locations, r.Key.LocationId), HandlingUnit = Get(handlingUnits, r.Key.HandlingUnitId),
                Lot = Get(lots, r.Key.LotId), ProductionBatch = Get(batches, r.BatchId), Status = StockStatus.Available,
                UOM = baseUOM!, BaseUOM = baseUOM!, UOMFactor = baseUOM?.Factor ?? 1, Quantity = r.Quantity, BaseQuantity = r.Quantity,
            }).ToList();
        }

        /// <summary>
        /// One row per (product, packaging, location, handling unit, lot) with non-zero stock, in the
        /// system base unit. Available = Quantity − what open documents have allocated from that
        /// same stock (see Reservations); a reservation matching no stock row is not shown.
        /// </summary>
        public async Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter? filter = null)
        {
            var quantities = (await LevelRowsAsync(filter)).GroupBy(r => r.Key).ToDictionary(g => g.Key, g => g.Sum(r => r.Quantity));
            var reserved = (await Filter(Reservations(), filter)
                .GroupBy(m => new { m.ProductId, m.PackagingId, m.LocationId, m.HandlingUnitId, m.LotId })
                .Select(g => new { g.Key, Quantity = g.Sum(m => m.BaseQuantity) })
                .ToListAsync())
                .ToDictionary(r => new LevelKey(r.Key.ProductId, r.Key.PackagingId, r.Key.LocationId, r.Key.HandlingUnitId, r.Key.LotId), r => r.Quantity);
            var keys = quantities.Keys.ToList();

            var baseUOM = await BaseUOMAsync();
            var products = await LoadAsync<Product>(keys.Select(k => k.ProductId), "ProductType", "StockTrackingType", "UOM");
            var packagings = await LoadAsync<ProductPackaging>(keys.Select(k => k.PackagingId));
            var locations = await LoadAsync<Location>(keys.Select(k => k.LocationId));
            var handlingUnits = await LoadAsync<HandlingUnit>(keys.Select(k => k.HandlingUnitId));
            var lots = await LoadAsync<Lot>(keys.Select(k => k.LotId), "LotType", "Series", "Product");
            return keys.Select(k =>
            {
                var quantity = quantities.GetValueOrDefault(k);
                var available = quantity - reserved.GetValueOrDefault(k);
                return new StockLevel
                {
                    Product = Get(products, k.ProductId), ProductPackaging = Get(packagings, k.PackagingId),
                    Location = Get(locations, k.LocationId), HandlingUnit = Get(handlingUnits, k.HandlingUnitId), Lot = Get(lots, k.LotId),
                    UOM = baseUOM!, BaseUOM = baseUOM!, UOMFactor = baseUOM?.Factor ?? 1,
                    Quantity = quantity, Available = available, BaseQuantity = quantity, BaseAvailable = available,
                };
            }).ToList();
        }

        /// <summary>
        /// Handling units holding positive stock of some product at the location, optionally only
        /// of products of the given type.
        /// </summary>
        public async Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, Guid? productTypeId = null, string[]? includes = null)
        {
            var moves = Moves().Where(m => m.LocationId == locationId && m.HandlingUnitId != null);
            if (productTypeId is Guid typeId)
                moves = moves.Where(m => _dbContext.Products.Any(p => p.Id == m.ProductId && p.ProductTypeId == typeId));
            var handlingUnitIds = moves
                .GroupBy(m => new { m.HandlingUnitId, m.ProductId })
                .Where(g => g.Sum(m => m.BaseQuantity) > 0)
                .Select(g => g.Key.HandlingUnitId);

            var query = _dbContext.HandlingUnits.AsNoTracking().Where(h => handlingUnitIds.Contains(h.Id));
            foreach (var include in includes ?? []) query = query.Include(include);
            return await query.OrderBy(h => h.LabelCode).ToListAsync();
        }

        /// <summary>
        /// One row per movement side, oldest first (a transfer's Out before its In). Total and
        /// Available are the running sum, in the base unit, of the listed movements; Quantity is
        /// the absolute quantity in the allocation's UOM.
        /// </summary>
        public async Task<List<StockMovement>> GetStockHistoryAsync(InventoryFilter? filter = null)
        {
            var moves = await Filter(Moves(), filter)
                .OrderBy(m => m.Date).ThenBy(m => m.Created).ThenBy(m => m.DocumentId).ThenBy(m => m.In).ThenBy(m => m.Id)
                .ToListAsync();
            var documents = await LoadAsync<Document>(moves.Select(m => m.DocumentId));
            var products = await LoadAsync<Product>(moves.Select(m => m.ProductId), nameof(Product.UOM));
            var packagings = await LoadAsync<ProductPackaging>(moves.Select(m => m.PackagingId));
            var locations = await LoadAsync<Location>(moves.SelectMany(m => new[] { m.LocationId, m.CounterpartLocationId }));
            var handlingUnits = await LoadAsync<HandlingUnit>(moves.Select(m => m.HandlingUnitId));
            var lots = await LoadAsync<Lot>(moves.Select(m => m.LotId));
            var batches = await LoadAsync<ProductionBatch>(moves.Select(m => m.BatchId));
            var uoms = await LoadAsync<UOM>(moves.Select(m => m.UOMId));

            decimal total = 0;
            return moves.Select(m =>
            {
                total += m.BaseQuantity;
                var product = Get(products, m.ProductId);
                return new StockMovement
                {
                    MovementId = m.Id, Date = m.Date, Document = Get(documents, m.DocumentId), Product = product,
                    ProductUOM = product?.UOM!, ProductPackaging = Get(packagings, m.PackagingId),
                    Location = Get(locations, m.LocationId), CounterpartLocation = Get(locations, m.CounterpartLocationId),
                    UOM = Get(uoms, m.UOMId), HandlingUnit = Get(handlingUnits, m.HandlingUnitId), Lot = Get(lots, m.LotId),
                    ProductionBatch = Get(batches, m.BatchId), Quantity = Math.Abs(m.Quantity), UOMFactor = m.UOMFactor,
                    Status = StockStatus.Available, Direction = m.In ? StockMovementDirection.In : StockMovementDirection.Out,
                    Type = Get(documents, m.DocumentId)?.DocumentTypeCode ?? string.Empty, Total = total, Available = total,
                };
            }).ToList();
        }

        /// <summary>
        /// In the base unit: OnHand = posted stock over all locations; Incoming = lines of
        /// incoming-type documents not yet moved in, not final and not in transit; InTransit =
        /// lines of documents in the InTransit status not yet moved in; Outgoing = lines of EC
        /// orders that are Open or Confirmed and not yet moved out. Null when the product does not exist.
        /// </summary>
        public async Task<StockBalance?> GetStockBalanceAsync(Guid productId)
        {
            if (!await _dbContext.Products.AnyAsync(p => p.Id == productId)) return null;

            var mappings = _dbContext.DocumentTypeDocumentStatusMappings;
            var lines = _dbContext.DocumentLines.Where(l => l.ProductId == productId)
                .Select(l => new { l.BaseQuantity, d = l.Document! })
                .Select(x => new
                {
                    x.BaseQuantity, x.d.DocumentTypeId, x.d.DocumentStatusId,
                    x.d.DocumentType!.OperationTypeCode,
                    MovedIn = mappings.Any(m => m.DocumentTypeId == x.d.DocumentTypeId && m.DocumentStatusId == x.d.DocumentStatusId && m.MovesIncoming),
                    MovedOut = mappings.Any(m => m.DocumentTypeId == x.d.DocumentTypeId && m.DocumentStatusId == x.d.DocumentStatusId && m.MovesOutgoing),
                    Final = mappings.Any(m => m.DocumentTypeId == x.d.DocumentTypeId && m.DocumentStatusId == x.d.DocumentStatusId && m.IsFinal),
                });
            var openOrderStatuses = new[] { DocumentStatus.OpenId, DocumentStatus.ConfirmedId };

            return new StockBalance
            {
                OnHand = await Moves().Where(m => m.ProductId == productId).SumAsync(m => m.BaseQuantity),
                Incoming = await lines.Where(l => l.OperationTypeCode == OperationTypeCode.Incoming && !l.MovedIn && !l.Final && l.DocumentStatusId != DocumentStatus.InTransitId)
                    .SumAsync(l => l.BaseQuantity),
                InTransit = await lines.Where(l => l.DocumentStatusId == DocumentStatus.InTransitId && !l.MovedIn).SumAsync(l => l.BaseQuantity),
                Outgoing = await lines.Where(l => l.DocumentTypeId == DocumentType.ECId && openOrderStatuses.Contains(l.DocumentStatusId!.Value) && !l.MovedOut)
                    .SumAsync(l => l.BaseQuantity),
            };
        }

        /// <summary>Posted stock (base unit) per product and packaging, for the given products only.</summary>
        public async Task<List<ProductQuantity>> GetCurrentStockForProductsAndPackagingsAsync(List<Guid> productIds, InventoryFilter? filter = null)
        {
            var rows = await Filter(Moves(), filter)
                .Where(m => m.ProductId != null && productIds.Contains(m.ProductId.Value))
                .GroupBy(m => new { m.ProductId, m.PackagingId })
                .Select(g => new { g.Key, Quantity = g.Sum(m => m.BaseQuantity) })
                .ToListAsync();
            return rows.Select(r => new ProductQuantity(r.Key.ProductId!.Value, r.Key.PackagingId, r.Quantity)).ToList();
        }

        /// <summary>Posted stock (base unit) per product; products without movements are absent.</summary>
        public async Task<Dictionary<Guid, decimal>> GetCurrentStockForProductsAsync(List<Guid> productIds, InventoryFilter? filter = null)
        {
            var rows = await Filter(Moves(), filter)
                .Where(m => m.ProductId != null && productIds.Contains(m.ProductId.Value))
                .GroupBy(m => m.ProductId)
                .Select(g => new { g.Key, Quantity = g.Sum(m => m.BaseQuantity) })
                .ToListAsync();
            return rows.ToDictionary(r => r.Key!.Value, r => r.Quantity);
        }
    }
}
