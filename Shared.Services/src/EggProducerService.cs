/*
 * Builds the list of egg producers from two sources: internal locations that produce eggs, and the
 * laying houses of external suppliers. A producer's production system is the one whose Code, as a
 * string, equals the first character of the producer code, and producers with no such match are
 * skipped. The merged list is then filtered by a code validator and, optionally, by production
 * system. The type filter decides whether each source is queried at all.
 */
using Shared.Common.Validators;
using Shared.Data.Enums;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Interfaces;
using Data.Entities.Models;
using System.Threading.Tasks;

namespace Shared.Services
{
    public class EggProducerService : IEggProducerService
    {
        private readonly IEggProductionSystemService _eggProductionSystemService;
        private readonly ILocationService _locationService;
        private readonly ISupplierService _supplierService;

        public EggProducerService(IEggProductionSystemService eggProductionSystemService, ILocationService locationService, ISupplierService supplierService)
        {
            _eggProductionSystemService = eggProductionSystemService;
            _locationService = locationService;
            _supplierService = supplierService;
        }

        public async Task<List<EggProducer>> GetAllAsync(EggProducerFilter? filter = null)
        {
            // A null filter means no type, location or system restriction, so both sources are
            // queried and nothing is narrowed.
            filter ??= new EggProducerFilter();

            // Loaded once and reused for the prefix lookup of every producer from both sources.
            var eggProductionSystems = await _eggProductionSystemService.GetAllAsync(null, false);

            // Empty defaults let the Concat below work when the type filter skips one of the
            // branches.
            IEnumerable<EggProducer> internalProducers = [];
            IEnumerable<EggProducer> externalProducers = [];

            if (filter.EggProducerTypeCode is null || filter.EggProducerTypeCode == EggProducerTypeCode.Internal)
            {
                var internalLocations = await _locationService.GetAllAsync(new LocationFilter
                {
                    Ids = filter.LocationIds,
                    ProducesEggs = true,
                }, ["Parent"]);
                // Keeps only locations whose Parent, requested through the "Parent" include above,
                // is present and not deleted.
                internalLocations = internalLocations
                    .Where(p => p.Parent is not null && !p.Parent.IsDeleted)
                    .ToList();
                // Locations with a missing producer code, or whose first character matches no
                // production system code, are skipped.
                internalProducers = internalLocations
                    .Where(p => !string.IsNullOrEmpty(p.EggProducerCode) && eggProductionSystems.Any(eps => eps.Code.ToString() == p.EggProducerCode!.Substring(0, 1)))
                    .Select(p => new EggProducer
                {
                    Code = p.EggProducerCode!,
                    EggProducerTypeCode = EggProducerTypeCode.Internal,
                    Supplier = null,
                    Location = p,
                    EggProductionSystem = eggProductionSystems.First(eps => eps.Code.ToString() == p.EggProducerCode!.Substring(0, 1)),
                });
            }

            if (filter.EggProducerTypeCode is null || filter.EggProducerTypeCode == EggProducerTypeCode.External)
            {
                // A supplier whose SupplierLayingHouses is null contributes no producers; each
                // external producer keeps its laying house's Supplier.
                var supplierLayingHouses = (await _supplierService.GetAllAsync(null, ["SupplierLayingHouses"])).SelectMany(s => s.SupplierLayingHouses ?? new List<SupplierLayingHouse>()).ToList();
                // This uses the same prefix rule as internal producers: the code "X12" resolves to
                // the production system whose Code.ToString() is "X".
                externalProducers = supplierLayingHouses
                    .Where(lh => !string.IsNullOrEmpty(lh.EggProducerCode) && eggProductionSystems.Any(eps => eps.Code.ToString() == lh.EggProducerCode!.Substring(0, 1)))
                    .Select(lh => new EggProducer
                {
                    Code = lh.EggProducerCode!,
                    EggProducerTypeCode = EggProducerTypeCode.External,
                    Supplier = lh.Supplier,
                    Location = null,
                    EggProductionSystem = eggProductionSystems.First(eps => eps.Code.ToString() == lh.EggProducerCode!.Substring(0, 1)),
                });
            }

            // Producers whose code fails validation are dropped after both sources are merged.
            var eggProducerCodeValidator = new EggProducerCodeValidator();
            // The chain is lazy until the ToList at the end, so the validator and the system
            // filter run in one pass when the method returns.
            var allProducers = internalProducers
                .Concat(externalProducers)
                .Where(producer => eggProducerCodeValidator.Validate(producer.Code));

            if (filter.EggProductionSystemId is not null)
            {
                eggProductionSystems.First(eps => eps.Id == filter.EggProductionSystemId.Value);
                // Keeps only producers whose resolved production system has exactly the requested
                // Id.
                allProducers = allProducers.Where(producer => producer.EggProductionSystem.Id == filter.EggProductionSystemId);
            }

            return allProducers.ToList();
        }

    }
}
