/*
 * Persists suppliers together with their laying-house and product-type child records. AddAsync and
 * UpdateAsync both go through _saveAsync. It strips the child lists off the supplier, saves the
 * supplier, then reconciles each child list against what the database holds, all inside one
 * transaction on the inherited _dbContext. An entity event is raised only after that save returns.
 * Reads and paging are delegated to the supplier repository. GetPaginatedAsync clamps the
 * requested page against the counted total before it fetches any rows.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBSupplierService : DBBaseEntityService<Supplier>, ISupplierService
    {
        private readonly ISupplierRepository _supplierRepository;
        /// <summary>
        /// Child-record repositories used only by the sync and single-row save helpers below; the
        /// base class receives just the supplier repository.
        /// </summary>
        private readonly ISupplierLayingHouseRepository _supplierLayingHouseRepository;
        private readonly ISupplierProductTypeRepository _supplierProductTypeRepository;

        public DBSupplierService(
            AppDbContext dbContext,
            ISupplierRepository supplierRepository,
            ISupplierLayingHouseRepository supplierLayingHouseRepository,
            ISupplierProductTypeRepository supplierProductTypeRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, supplierRepository, entityEventStore)
        {
            _supplierRepository = supplierRepository;
            _supplierLayingHouseRepository = supplierLayingHouseRepository;
            _supplierProductTypeRepository = supplierProductTypeRepository;
        }

        /// <summary>
        /// Forwards the filter, the includes and the includeDeleted flag straight to the
        /// repository; includeDeleted defaults to false.
        /// </summary>
        public async Task<List<Supplier>> GetAllAsync(SupplierFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            return await _supplierRepository.GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Counts first, with the same search and filter as the page query, so the page number can
        /// be clamped before any rows are fetched.
        /// </summary>
        public async Task<PaginatedResult<Supplier>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, SupplierFilter filter = null, string[] includes = null)
        {
            int totalItemCount = await _supplierRepository.GetCountAsync(search, filter);

            // The decimal cast keeps the fraction so that Math.Ceiling rounds a partial last page
            // up: 45 items at pageSize 10 gives 4.5, so 5 pages. 0 items gives 0, which the next
            // check lifts to 1.
            int totalPages = (int)Math.Ceiling((decimal)totalItemCount / pageSize);
            // Ensure at least one page exists
            if (totalPages <= 0)
            {
                totalPages = 1;
            }
            // -1 stands for the last page, so with 5 pages it becomes 5. Any other number above
            // the total, say 9, is cut to 5 by the Math.Min below.
            if (pageNumber == -1)
            {
                pageNumber = totalPages; // Set to last page if pageNumber == -1
            }
            // Ensure pageNumber is within the valid range
            pageNumber = Math.Min(pageNumber, totalPages);

            // Adjust the current page (just in case) to be within the total page range
            if (pageNumber < 1)
            {
                // Zero and negative numbers other than -1 end up here, so -3 becomes min(-3, 5) =
                // -3 and then 1.
                pageNumber = 1;
            }

            var items = new List<Supplier>();

            // If fetching the page throws, the exception is only written to the console. The
            // result still goes out with an empty Items list and the counts computed above.
            try
            {
                // Retrieve the paginated results
                items = await _supplierRepository.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            // CurrentPage reports the clamped page number, not the one the caller passed in.
            return new PaginatedResult<Supplier>
            {
                Items = items,
                TotalPages = totalPages,
                CurrentPage = pageNumber,
                PageSize = pageSize,
                TotalItems = totalItemCount
            };
        }

        public async Task<Supplier> FindByCodeAsync(string code, string[] includes = null)
        {
            // Code lookup passed straight to the repository with the caller's includes.
            return await _supplierRepository.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// The created event is raised only after _saveAsync has committed, so a failed save throws
        /// before any event is raised. The insert-or-update choice is made inside _saveAsync from
        /// Id, not by which public method was called.
        /// </summary>
        public override async Task<Supplier> AddAsync(Supplier supplier)
        {
            Supplier savedSupplier = await _saveAsync(supplier);

            await _entityEventStore.Raise(new EntityCreatedEvent<Supplier>(savedSupplier));

            return savedSupplier;
        }

        /// <summary>
        /// Same path as AddAsync except for the event type; a supplier with a null Id passed here
        /// is still inserted by _saveAsync.
        /// </summary>
        public override async Task<Supplier> UpdateAsync(Supplier supplier)
        {
            Supplier savedSupplier = await _saveAsync(supplier);

            await _entityEventStore.Raise(new EntityUpdatedEvent<Supplier>(savedSupplier));

            return savedSupplier;
        }

        private async Task<Supplier> _saveAsync(Supplier supplier)
        {
            // A null supplier is rejected before the database is touched.
            if (supplier == null)
                throw new ArgumentNullException(nameof(supplier));

            // Entity Framework can't handle these if they are not null, so only the foreign key is kept
            if (supplier.Country != null)
            {
                supplier.CountryId = supplier.Country.Id;
                supplier.Country = null;
            }

            using (var transaction = await _dbContext.Database.BeginTransactionAsync())
            {
                try
                {
                    // The child lists are taken off the supplier before it is saved, so the
                    // supplier repository sees only the supplier itself. A null list becomes
                    // empty, which makes the sync below delete every stored record of that kind
                    // for this supplier.
                    List<SupplierLayingHouse> supplierLayingHouses = supplier.SupplierLayingHouses ?? [];
                    supplier.SupplierLayingHouses = null;

                    List<SupplierProductType> supplierProductTypes = supplier.SupplierProductTypes ?? [];
                    supplier.SupplierProductTypes = null;

                    // A null Id means a new supplier. The entity returned by the repository
                    // replaces the local reference so the syncs below read its Id, and their
                    // Id.Value throws if it is still null.
                    if (supplier.Id == null)
                        supplier = await _supplierRepository.AddAsync(supplier);
                    else
                        supplier = await _supplierRepository.UpdateAsync(supplier);

                    // Laying houses are synced before product types. An exception from either,
                    // including the duplicate checks, reaches the catch and rolls back the
                    // supplier write as well.
                    await SyncSupplierLayingHouses(supplier, supplierLayingHouses);
                    await SyncSupplierProductTypes(supplier, supplierProductTypes);

                    // Commit transaction if all operations succeed
                    await transaction.CommitAsync();

                    return supplier;
                }
                catch
                {
                    // Rollback transaction if something fails
                    await transaction.RollbackAsync();
                    throw; // Rethrow exception for further handling
                }
            }
        }

        /// <summary>
        /// Reconciles by Id: incoming rows without an Id are inserted, rows with an Id are updated,
        /// and stored rows whose Id is absent from the incoming list are deleted. For stored A, B
        /// and C with incoming B plus a new X, A and C are deleted, X is added and B is updated.
        /// </summary>
        private async Task SyncSupplierLayingHouses(Supplier supplier, List<SupplierLayingHouse> supplierLayingHouses)
        {
            // Checked before any read or write, so two rows sharing an EggProducerCode abort the
            // whole save. Null codes group together, so two null codes also clash.
            if (supplierLayingHouses.GroupBy(ps => ps.EggProducerCode)
                .Any(g => g.Count() > 1))
            {
                throw new InvalidOperationException("Cannot have duplicate EggProducerCode values for the same LayingHouse.");
            }

            var currentLayingHouses = await _supplierLayingHouseRepository.GetBySupplierIdAsync(supplier.Id.Value);

            var recordsToAdd = supplierLayingHouses.Where(ps => ps.Id == null).ToList();
            var recordsToUpdate = supplierLayingHouses.Where(ps => ps.Id != null).ToList();
            // ExceptBy compares only Ids, so a stored record survives whenever its Id appears
            // among the incoming rows, whatever its other fields hold.
            var recordsToDelete = currentLayingHouses.ExceptBy(recordsToUpdate.Select(cps => cps.Id), cps => cps.Id).ToList();

            // Deletes are issued first, then inserts, then updates.
            foreach (var recordToDelete in recordsToDelete)
            {
                await _supplierLayingHouseRepository.DeleteAsync(recordToDelete);
            }

            foreach (var recordToAdd in recordsToAdd)
            {
                // SupplierId is overwritten on every incoming row, so a row carrying another
                // supplier's Id is reassigned to this one.
                recordToAdd.SupplierId = supplier.Id;
                await SaveSupplierLayingHouseAsync(recordToAdd);
            }

            foreach (var recordToUpdate in recordsToUpdate)
            {
                recordToUpdate.SupplierId = supplier.Id;
                await SaveSupplierLayingHouseAsync(recordToUpdate);
            }
        }

        /// <summary>
        /// Public as well as used by the sync, so a single row can be saved on its own. Such a
        /// direct call opens no transaction and does no duplicate check.
        /// </summary>
        public async Task SaveSupplierLayingHouseAsync(SupplierLayingHouse supplierLayingHouse)
        {
            if (supplierLayingHouse.Id == null)
            {
                await _supplierLayingHouseRepository.AddAsync(supplierLayingHouse);
            } 
            else
            {
                await _supplierLayingHouseRepository.UpdateAsync(supplierLayingHouse);
            }
        }

        /// <summary>
        /// Same reconciliation as SyncSupplierLayingHouses, keyed on Id, with uniqueness enforced
        /// on ProductTypeId instead of EggProducerCode.
        /// </summary>
        private async Task SyncSupplierProductTypes(Supplier supplier, List<SupplierProductType> supplierProductTypes)
        {
            // Check for duplicate ProductTypeId values
            if (supplierProductTypes.GroupBy(ps => ps.ProductTypeId)
                .Any(g => g.Count() > 1))
            {
                throw new InvalidOperationException("Cannot have duplicate ProductTypeId values for the same SupplierProductType.");
            }

            // Retrieve current SupplierProductTypes from the repository
            var currentSupplierProductTypes = await _supplierProductTypeRepository.GetBySupplierIdAsync(supplier.Id.Value);

            // Categorize the supplier product types into those to add, update, and delete
            var recordsToAdd = supplierProductTypes.Where(ps => ps.Id == null).ToList();
            var recordsToUpdate = supplierProductTypes.Where(ps => ps.Id != null).ToList();
            // A stored row whose Id is not sent back is deleted even if a new row with the same
            // ProductTypeId is being added, so sending that row without its Id deletes it and
            // inserts it again.
            var recordsToDelete = currentSupplierProductTypes
                .ExceptBy(recordsToUpdate.Select(cps => cps.Id), cps => cps.Id)
                .ToList();

            // Delete product types that are no longer included
            foreach (var recordToDelete in recordsToDelete)
            {
                await _supplierProductTypeRepository.DeleteAsync(recordToDelete);
            }

            // Add new product types
            foreach (var recordToAdd in recordsToAdd)
            {
                recordToAdd.SupplierId = supplier.Id;
                await SaveSupplierProductTypeAsync(recordToAdd);
            }

            // Update existing product types
            foreach (var recordToUpdate in recordsToUpdate)
            {
                recordToUpdate.SupplierId = supplier.Id;
                await SaveSupplierProductTypeAsync(recordToUpdate);
            }
        }

        /// <summary>
        /// Like SaveSupplierLayingHouseAsync, picks insert or update from whether Id is null and
        /// can be called outside a sync.
        /// </summary>
        public async Task SaveSupplierProductTypeAsync(SupplierProductType supplierProductType)
        {
            if (supplierProductType.Id == null)
            {
                await _supplierProductTypeRepository.AddAsync(supplierProductType);
            } 
            else
            {
                await _supplierProductTypeRepository.UpdateAsync(supplierProductType);
            }
        }
    }
}
