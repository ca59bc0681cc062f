/*
 * Forwards each IApiHub call for pack specifications, products, product mappings, production
 * batches and runs, their lookup lists, and series to a SignalR hub. Every method is a one-line
 * wrapper: it calls InvokeAsync on the class's connection with a hub method name string identical
 * to its own C# name, passes its parameters positionally in declaration order, and returns the
 * server's deserialized reply as the task result. No other state is read or written, and no
 * argument is validated or transformed here, so paging bounds, null handling and deleted-record
 * filtering are all decided by the server. The connection has to be started before any call;
 * otherwise InvokeAsync faults the returned task, and exceptions thrown by the server method
 * surface as a HubException.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Shared.Common;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Proxies;

public static partial class HubConnectionExtensions
{
    private sealed partial class GeneratedIApiHub : IApiHub
    {
        /// <summary>
        /// pageNumber and pageSize are sent unchecked, so whether the first page is 0 or 1 and how
        /// a zero or negative size is treated are the server's rules. A null search or includes is
        /// sent as a null argument rather than being replaced with an empty value.
        /// </summary>
        public global::System.Threading.Tasks.Task<PaginatedResult<PackSpec>> PackSpec_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includes)
            => connection.InvokeAsync<PaginatedResult<PackSpec>>("PackSpec_GetPaginatedAsync", pageNumber, pageSize, search, includes);

        /// <summary>
        /// The whole list of OrderCriterion is serialized into the invocation and applied by the
        /// server. The client does no sorting of its own, so an empty or null list gets whatever
        /// default ordering the server chooses.
        /// </summary>
        public global::System.Threading.Tasks.Task<PackSpec> PackSpec_GetFirstAsync(global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<PackSpec>> orderCriteria, string[] includes)
            => connection.InvokeAsync<PackSpec>("PackSpec_GetFirstAsync", orderCriteria, includes);

        /// <summary>
        /// Mirrors GetFirst with the same two arguments in the same order. Only the hub method name
        /// string differs, and that string is what the server dispatches on.
        /// </summary>
        public global::System.Threading.Tasks.Task<PackSpec> PackSpec_GetLastAsync(global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<PackSpec>> orderCriteria, string[] includes)
            => connection.InvokeAsync<PackSpec>("PackSpec_GetLastAsync", orderCriteria, includes);

        /// <summary>
        /// The client keeps no cursor; the position travels entirely in currentId and the criteria
        /// sent with each call. To step through records in a stable order, pass the same criteria
        /// every time: calling with record A's id returns B, and calling again with B's id moves
        /// one step further.
        /// </summary>
        public global::System.Threading.Tasks.Task<PackSpec> PackSpec_GetNextAsync(global::System.Guid currentId, global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<PackSpec>> orderCriteria, string[] includes)
            => connection.InvokeAsync<PackSpec>("PackSpec_GetNextAsync", currentId, orderCriteria, includes);

        /// <summary>
        /// Takes the same three arguments as GetNext. Stepping backward is consistent only if it
        /// uses the same criteria as the forward steps.
        /// </summary>
        public global::System.Threading.Tasks.Task<PackSpec> PackSpec_GetPreviousAsync(global::System.Guid currentId, global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<PackSpec>> orderCriteria, string[] includes)
            => connection.InvokeAsync<PackSpec>("PackSpec_GetPreviousAsync", currentId, orderCriteria, includes);

        /// <summary>
        /// The returned PackSpec is a new object deserialized from the server's reply, not the
        /// instance passed in. Callers that need values assigned by the server must read them from
        /// the result.
        /// </summary>
        public global::System.Threading.Tasks.Task<PackSpec> PackSpec_AddAsync(PackSpec packSpec)
            => connection.InvokeAsync<PackSpec>("PackSpec_AddAsync", packSpec);

        /// <summary>
        /// The entity is sent whole, not as a set of changed fields, so every property on the
        /// instance reaches the server as it stands.
        /// </summary>
        public global::System.Threading.Tasks.Task<PackSpec> PackSpec_UpdateAsync(PackSpec packSpec)
            => connection.InvokeAsync<PackSpec>("PackSpec_UpdateAsync", packSpec);

        /// <summary>
        /// The boolean comes straight from the server. A lost connection or a server exception
        /// faults the task instead of producing false, so callers must handle both outcomes.
        /// </summary>
        public global::System.Threading.Tasks.Task<bool> PackSpec_DeleteAsync(PackSpec packSpec)
            => connection.InvokeAsync<bool>("PackSpec_DeleteAsync", packSpec);

        /// <summary>
        /// includes and includeDeleted are forwarded unchanged for this and the other GetAll lookup
        /// lists below. The flag is only honoured if the server applies it.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<PackSpecLevel>> PackSpecLevel_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<PackSpecLevel>>("PackSpecLevel_GetAllAsync", includes, includeDeleted);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<PackSpecMaterial>> PackSpecMaterial_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<PackSpecMaterial>>("PackSpecMaterial_GetAllAsync", includes, includeDeleted);

        /// <summary>
        /// Selection by product is done on the server. This call has no includeDeleted flag, so
        /// whether deleted rows are returned is left to the server.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<PackSpecProduct>> PackSpecProduct_GetByProductIdAsync(global::System.Guid productId, string[] includes)
            => connection.InvokeAsync<global::System.Collections.Generic.List<PackSpecProduct>>("PackSpecProduct_GetByProductIdAsync", productId, includes);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<PackSpecProduct>> PackSpecProduct_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<PackSpecProduct>>("PackSpecProduct_GetAllAsync", includes, includeDeleted);

        /// <summary>
        /// Single-entity lookups return the deserialized reply unchanged. Nothing here checks for a
        /// missing record, so a not-found result reaches the caller in whatever form the server
        /// sends.
        /// </summary>
        public global::System.Threading.Tasks.Task<Product> Product_FindByIdAsync(global::System.Guid id, string[] includes)
            => connection.InvokeAsync<Product>("Product_FindByIdAsync", id, includes);

        public global::System.Threading.Tasks.Task<Product> Product_FindByReferenceAsync(string reference, string[] includes)
            => connection.InvokeAsync<Product>("Product_FindByReferenceAsync", reference, includes);

        public global::System.Threading.Tasks.Task<Product> Product_FindByBarcodeAsync(string barcode, string[] includes)
            => connection.InvokeAsync<Product>("Product_FindByBarcodeAsync", barcode, includes);

        /// <summary>
        /// SignalR binds arguments by position, not by name, so supplierId must stay first and
        /// reference second to match the server method's parameter order. Swapping them here would
        /// still compile but would deliver the wrong values.
        /// </summary>
        public global::System.Threading.Tasks.Task<Product> Product_FindBySupplierReferenceAsync(global::System.Guid supplierId, string reference, string[] includes)
            => connection.InvokeAsync<Product>("Product_FindBySupplierReferenceAsync", supplierId, reference, includes);

        /// <summary>
        /// Uses the same supplier-plus-code layout as the supplier reference lookup, with the GTIN
        /// string in second position.
        /// </summary>
        public global::System.Threading.Tasks.Task<Product> Product_FindBySupplierGTINAsync(global::System.Guid supplierId, string gtin, string[] includes)
            => connection.InvokeAsync<Product>("Product_FindBySupplierGTINAsync", supplierId, gtin, includes);

        /// <summary>
        /// Looks up by GTIN alone, with no supplier id, unlike the supplier GTIN lookup above.
        /// </summary>
        public global::System.Threading.Tasks.Task<Product> Product_FindByPackagingGTINAsync(string gtin, string[] includes)
            => connection.InvokeAsync<Product>("Product_FindByPackagingGTINAsync", gtin, includes);

        /// <summary>
        /// The ProductFilter object is serialized as a single argument, so every property set on it
        /// reaches the server in one payload.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Product>> Product_GetAllAsync(Shared.Data.Filters.ProductFilter filter, string[] includes)
            => connection.InvokeAsync<global::System.Collections.Generic.List<Product>>("Product_GetAllAsync", filter, includes);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Product>> Product_GetOfTypeAsync(global::System.Guid productTypeId, string[] includes)
            => connection.InvokeAsync<global::System.Collections.Generic.List<Product>>("Product_GetOfTypeAsync", productTypeId, includes);

        /// <summary>
        /// The DateTime is sent as given, with no conversion to UTC or local time here. The caller
        /// must supply a value in the time basis the server compares against, and includeDeleted
        /// decides whether soft-deleted changes are included.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Product>> Product_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<Product>>("Product_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        /// <summary>
        /// Sends five arguments, with filter placed between search and includeProperties. The
        /// server method must accept them in exactly that order, even though the last one is called
        /// includeProperties here and includes elsewhere.
        /// </summary>
        public global::System.Threading.Tasks.Task<PaginatedResult<Product>> Product_GetPaginatedAsync(int pageNumber, int pageSize, string search, Shared.Data.Filters.ProductFilter filter, string[] includeProperties)
            => connection.InvokeAsync<PaginatedResult<Product>>("Product_GetPaginatedAsync", pageNumber, pageSize, search, filter, includeProperties);

        /// <summary>
        /// Works like the PackSpec first and last calls, but the criteria are typed to Product.
        /// </summary>
        public global::System.Threading.Tasks.Task<Product> Product_GetFirstAsync(global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Product>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Product>("Product_GetFirstAsync", orderCriteria, includes);

        public global::System.Threading.Tasks.Task<Product> Product_GetLastAsync(global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Product>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Product>("Product_GetLastAsync", orderCriteria, includes);

        /// <summary>
        /// As with PackSpec, navigation state is carried only by currentId and the criteria passed
        /// on each call.
        /// </summary>
        public global::System.Threading.Tasks.Task<Product> Product_GetNextAsync(global::System.Guid currentId, global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Product>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Product>("Product_GetNextAsync", currentId, orderCriteria, includes);

        public global::System.Threading.Tasks.Task<Product> Product_GetPreviousAsync(global::System.Guid currentId, global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Product>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Product>("Product_GetPreviousAsync", currentId, orderCriteria, includes);

        /// <summary>
        /// Add, Update and Delete for Product follow the same pattern as PackSpec: the entity is
        /// sent whole, and a deserialized copy or a boolean comes back.
        /// </summary>
        public global::System.Threading.Tasks.Task<Product> Product_AddAsync(Product product)
            => connection.InvokeAsync<Product>("Product_AddAsync", product);

        public global::System.Threading.Tasks.Task<Product> Product_UpdateAsync(Product product)
            => connection.InvokeAsync<Product>("Product_UpdateAsync", product);

        public global::System.Threading.Tasks.Task<bool> Product_DeleteAsync(Product product)
            => connection.InvokeAsync<bool>("Product_DeleteAsync", product);

        /// <summary>
        /// The reply is an unnamed pair of ints. Which element means what is fixed by the server,
        /// so callers must read Item1 and Item2 in the server's order.
        /// </summary>
        public global::System.Threading.Tasks.Task<(int, int)> Product_SaveManyAsync(global::System.Collections.Generic.List<Product> products)
            => connection.InvokeAsync<(int, int)>("Product_SaveManyAsync", products);

        /// <summary>
        /// Takes three arguments, a typed filter followed by includes and includeDeleted, so this
        /// mapping list can be narrowed by filter and deletion state together.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetAllAsync(Shared.Data.Filters.ProductHandlingUnitTypeMappingFilter filter, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductHandlingUnitTypeMapping>>("ProductHandlingUnitTypeMapping_GetAllAsync", filter, includes, includeDeleted);

        public global::System.Threading.Tasks.Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_FindByIdAsync(global::System.Guid id, string[] includes)
            => connection.InvokeAsync<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_FindByIdAsync", id, includes);

        /// <summary>
        /// Works the same way as the Product updated-since call, with no time conversion on the
        /// client.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductHandlingUnitTypeMapping>>("ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        /// <summary>
        /// Unlike Product paging, this has no filter argument. It sends the same four arguments as
        /// PackSpec paging.
        /// </summary>
        public global::System.Threading.Tasks.Task<PaginatedResult<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includes)
            => connection.InvokeAsync<PaginatedResult<ProductHandlingUnitTypeMapping>>("ProductHandlingUnitTypeMapping_GetPaginatedAsync", pageNumber, pageSize, search, includes);

        /// <summary>
        /// Mapping Add, Update and Delete each send the complete mapping entity and return the
        /// server's result.
        /// </summary>
        public global::System.Threading.Tasks.Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_AddAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
            => connection.InvokeAsync<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_AddAsync", productHandlingUnitTypeMapping);

        public global::System.Threading.Tasks.Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_UpdateAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
            => connection.InvokeAsync<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_UpdateAsync", productHandlingUnitTypeMapping);

        public global::System.Threading.Tasks.Task<bool> ProductHandlingUnitTypeMapping_DeleteAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
            => connection.InvokeAsync<bool>("ProductHandlingUnitTypeMapping_DeleteAsync", productHandlingUnitTypeMapping);

        /// <summary>
        /// Egg size mappings use the same filter, includes and includeDeleted layout as the
        /// handling unit type mappings above.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductEggSizeMapping>> ProductEggSizeMapping_GetAllAsync(Shared.Data.Filters.ProductEggSizeMappingFilter filter, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductEggSizeMapping>>("ProductEggSizeMapping_GetAllAsync", filter, includes, includeDeleted);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductEggSizeMapping>> ProductEggSizeMapping_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductEggSizeMapping>>("ProductEggSizeMapping_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        public global::System.Threading.Tasks.Task<ProductEggSizeMapping> ProductEggSizeMapping_FindByIdAsync(global::System.Guid id, string[] includes)
            => connection.InvokeAsync<ProductEggSizeMapping>("ProductEggSizeMapping_FindByIdAsync", id, includes);

        /// <summary>
        /// The parameter is called id, but it is sent in first position to the hub method that
        /// selects by product, so it must hold a product id.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductEggSizeMapping>> ProductEggSizeMapping_GetByProductIdAsync(global::System.Guid id, string[] includes)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductEggSizeMapping>>("ProductEggSizeMapping_GetByProductIdAsync", id, includes);

        public global::System.Threading.Tasks.Task<ProductEggSizeMapping> ProductEggSizeMapping_AddAsync(ProductEggSizeMapping productEggSizeMapping)
            => connection.InvokeAsync<ProductEggSizeMapping>("ProductEggSizeMapping_AddAsync", productEggSizeMapping);

        public global::System.Threading.Tasks.Task<ProductEggSizeMapping> ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping productEggSizeMapping)
            => connection.InvokeAsync<ProductEggSizeMapping>("ProductEggSizeMapping_UpdateAsync", productEggSizeMapping);

        public global::System.Threading.Tasks.Task<bool> ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping productEggSizeMapping)
            => connection.InvokeAsync<bool>("ProductEggSizeMapping_DeleteAsync", productEggSizeMapping);

        /// <summary>
        /// Batches have a single Save call rather than an Add and Update pair. Any distinction
        /// between new and existing batches is made by the server from the entity it receives.
        /// </summary>
        public global::System.Threading.Tasks.Task<ProductionBatch> ProductionBatch_SaveAsync(ProductionBatch productionBatch)
            => connection.InvokeAsync<ProductionBatch>("ProductionBatch_SaveAsync", productionBatch);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductPackaging>> ProductPackaging_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductPackaging>>("ProductPackaging_GetAllAsync", includes, includeDeleted);

        public global::System.Threading.Tasks.Task<ProductionRun> ProductionRun_FindByIdAsync(global::System.Guid id, string[] includes)
            => connection.InvokeAsync<ProductionRun>("ProductionRun_FindByIdAsync", id, includes);

        /// <summary>
        /// Takes an egg grader id rather than a run id. If no run matches, the caller gets whatever
        /// the server returns.
        /// </summary>
        public global::System.Threading.Tasks.Task<ProductionRun> ProductionRun_FindUnfinishedAsync(global::System.Guid eggGraderId, string[] includes)
            => connection.InvokeAsync<ProductionRun>("ProductionRun_FindUnfinishedAsync", eggGraderId, includes);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductionRun>> ProductionRun_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductionRun>>("ProductionRun_GetAllAsync", includes, includeDeleted);

        /// <summary>
        /// Takes only includes, with no includeDeleted flag, so the unfinished filter and deletion
        /// handling are both applied on the server.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductionRun>> ProductionRun_GetUnfinishedAsync(string[] includes)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductionRun>>("ProductionRun_GetUnfinishedAsync", includes);

        /// <summary>
        /// Save and Delete for runs send the whole entity. Delete's boolean and the faulting rules
        /// work the same way as for PackSpec.
        /// </summary>
        public global::System.Threading.Tasks.Task<ProductionRun> ProductionRun_SaveAsync(ProductionRun productionRun)
            => connection.InvokeAsync<ProductionRun>("ProductionRun_SaveAsync", productionRun);

        public global::System.Threading.Tasks.Task<bool> ProductionRun_DeleteAsync(ProductionRun productionRun)
            => connection.InvokeAsync<bool>("ProductionRun_DeleteAsync", productionRun);

        /// <summary>
        /// Sends only the grader id and a GTIN string. Because there is no includes array, which
        /// related data comes back on the returned run is fixed by the server.
        /// </summary>
        public global::System.Threading.Tasks.Task<ProductionRun> ProductionRun_IncrementProductionRunProductQuantityByEggGraderIdAsync(global::System.Guid eggGraderId, string gtin)
            => connection.InvokeAsync<ProductionRun>("ProductionRun_IncrementProductionRunProductQuantityByEggGraderIdAsync", eggGraderId, gtin);

        /// <summary>
        /// The status and state lookup lists below all share the includes and includeDeleted
        /// signature.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductionRunStatus>> ProductionRunStatus_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductionRunStatus>>("ProductionRunStatus_GetAllAsync", includes, includeDeleted);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductionRunSupplyStatus>> ProductionRunSupplyStatus_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductionRunSupplyStatus>>("ProductionRunSupplyStatus_GetAllAsync", includes, includeDeleted);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductionState>> ProductionState_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductionState>>("ProductionState_GetAllAsync", includes, includeDeleted);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<ProductType>> ProductType_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<ProductType>>("ProductType_GetAllAsync", includes, includeDeleted);

        /// <summary>
        /// Series can be found by id or by code string. Both return a single deserialized Series,
        /// or whatever the server sends when nothing matches.
        /// </summary>
        public global::System.Threading.Tasks.Task<Series> Series_FindByIdAsync(global::System.Guid id, string[] includes)
            => connection.InvokeAsync<Series>("Series_FindByIdAsync", id, includes);

        public global::System.Threading.Tasks.Task<Series> Series_FindByCodeAsync(string code, string[] includes)
            => connection.InvokeAsync<Series>("Series_FindByCodeAsync", code, includes);

        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Series>> Series_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<Series>>("Series_GetAllAsync", includes, includeDeleted);

        /// <summary>
        /// As with the other updated-since calls, the DateTime is forwarded unconverted and
        /// deletion filtering is controlled by includeDeleted.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Series>> Series_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<global::System.Collections.Generic.List<Series>>("Series_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        /// <summary>
        /// Sends four arguments with no filter. The last one is called includeProperties but sits
        /// in the same position as includes in the PackSpec paging call.
        /// </summary>
        public global::System.Threading.Tasks.Task<PaginatedResult<Series>> Series_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includeProperties)
            => connection.InvokeAsync<PaginatedResult<Series>>("Series_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);

        /// <summary>
        /// Series first and last follow the same ordering-criteria pattern as PackSpec and Product,
        /// typed to Series.
        /// </summary>
        public global::System.Threading.Tasks.Task<Series> Series_GetFirstAsync(global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Series>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Series>("Series_GetFirstAsync", orderCriteria, includes);

        /// <summary>
        /// Both arguments go in the same order as GetFirst. Only the hub method name string
        /// differs.
        /// </summary>
        public global::System.Threading.Tasks.Task<Series> Series_GetLastAsync(global::System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Series>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Series>("Series_GetLastAsync", orderCriteria, includes);
    }
}
