using Microsoft.AspNetCore.SignalR.Client;

namespace Shared.Client.Proxies;

// AUTO-GENERATED. Do not edit by hand.
public static partial class HubConnectionExtensions
{
    // --- Generated implementation type ---
    sealed partial class GeneratedIApiHub : Shared.Interfaces.IApiHub
    {
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Employee> Employee_GetFirstAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Employee>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Employee>("Employee_GetFirstAsync",orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Employee> Employee_GetLastAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Employee>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Employee>("Employee_GetLastAsync",orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Employee> Employee_GetNextAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Employee>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Employee>("Employee_GetNextAsync",currentId,orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Employee> Employee_GetPreviousAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Employee>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Employee>("Employee_GetPreviousAsync",currentId,orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Employee> Employee_AddAsync(global::Shared.Data.Entities.Employee employee) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Employee>("Employee_AddAsync",employee);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Employee> Employee_UpdateAsync(global::Shared.Data.Entities.Employee employee) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Employee>("Employee_UpdateAsync",employee);
        }
        public global::System.Threading.Tasks.Task<bool> Employee_DeleteAsync(global::Shared.Data.Entities.Employee employee) {
            return connection.InvokeAsync<bool>("Employee_DeleteAsync",employee);
        }
        public global::System.Threading.Tasks.Task<global::System.ValueTuple<int, int>> Employee_SaveManyAsync(global::System.Collections.Generic.List<global::Shared.Data.Entities.Employee> employee) {
            return connection.InvokeAsync<global::System.ValueTuple<int, int>>("Employee_SaveManyAsync",employee);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.HandlingUnit> HandlingUnit_FindByLabelCodeAsync(string labelCode, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.HandlingUnit>("HandlingUnit_FindByLabelCodeAsync",labelCode,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>> HandlingUnit_GetAllAsync(global::Shared.Data.Filters.HandlingUnitFilter filter, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>>("HandlingUnit_GetAllAsync",filter,includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Nullable<global::System.DateTime>> HandlingUnit_GetLastUpdatedAtAsync(global::Shared.Data.Filters.HandlingUnitFilter filter, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Nullable<global::System.DateTime>>("HandlingUnit_GetLastUpdatedAtAsync",filter,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>> HandlingUnit_GetUpdatedSinceAsync(global::System.DateTime dateTime, global::Shared.Data.Filters.HandlingUnitFilter filter, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>>("HandlingUnit_GetUpdatedSinceAsync",dateTime,filter,includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>> HandlingUnit_GetByIdsAsync(global::System.Collections.Generic.IEnumerable<global::System.Guid> ids, string[] includes) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>>("HandlingUnit_GetByIdsAsync",ids,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>> HandlingUnit_SyncManyAsync(global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit> handlingUnits) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>>("HandlingUnit_SyncManyAsync",handlingUnits);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnitType>> HandlingUnitType_GetAllAsync(string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnitType>>("HandlingUnitType_GetAllAsync",includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.HandlingUnitType> HandlingUnitType_FindByIdAsync(global::System.Guid id, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_FindByIdAsync",id,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnitType>> HandlingUnitType_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnitType>>("HandlingUnitType_GetUpdatedSinceAsync",dateTime,includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Common.PaginatedResult<global::Shared.Data.Entities.HandlingUnitType>> HandlingUnitType_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includes) {
            return connection.InvokeAsync<global::Shared.Common.PaginatedResult<global::Shared.Data.Entities.HandlingUnitType>>("HandlingUnitType_GetPaginatedAsync",pageNumber,pageSize,search,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.HandlingUnitType> HandlingUnitType_GetFirstAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.HandlingUnitType>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_GetFirstAsync",orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.HandlingUnitType> HandlingUnitType_GetLastAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.HandlingUnitType>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_GetLastAsync",orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.HandlingUnitType> HandlingUnitType_GetNextAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.HandlingUnitType>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_GetNextAsync",currentId,orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.HandlingUnitType> HandlingUnitType_GetPreviousAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.HandlingUnitType>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_GetPreviousAsync",currentId,orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.HandlingUnitType> HandlingUnitType_AddAsync(global::Shared.Data.Entities.HandlingUnitType handlingUnitType) {
            return connection.InvokeAsync<global::Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_AddAsync",handlingUnitType);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.HandlingUnitType> HandlingUnitType_UpdateAsync(global::Shared.Data.Entities.HandlingUnitType handlingUnitType) {
            return connection.InvokeAsync<global::Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_UpdateAsync",handlingUnitType);
        }
        public global::System.Threading.Tasks.Task<bool> HandlingUnitType_DeleteAsync(global::Shared.Data.Entities.HandlingUnitType handlingUnitType) {
            return connection.InvokeAsync<bool>("HandlingUnitType_DeleteAsync",handlingUnitType);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Models.RawStockLevel>> Inventory_GetRawStockLevelsAsync(global::Shared.Data.Filters.InventoryFilter filter) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Models.RawStockLevel>>("Inventory_GetRawStockLevelsAsync",filter);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Models.StockLevel>> Inventory_GetStockLevelsAsync(global::Shared.Data.Filters.InventoryFilter filter) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Models.StockLevel>>("Inventory_GetStockLevelsAsync",filter);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>> Inventory_GetHandlingUnitsInLocationAsync(global::System.Guid locationId, global::System.Nullable<global::System.Guid> productTypeId, string[] includes) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.HandlingUnit>>("Inventory_GetHandlingUnitsInLocationAsync",locationId,productTypeId,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Models.StockMovement>> Inventory_GetStockHistoryAsync(global::Shared.Data.Filters.InventoryFilter filter) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Models.StockMovement>>("Inventory_GetStockHistoryAsync",filter);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Models.StockBalance> Inventory_GetStockBalanceAsync(global::System.Guid productId) {
            return connection.InvokeAsync<global::Shared.Data.Models.StockBalance>("Inventory_GetStockBalanceAsync",productId);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<global::System.Guid, decimal>> Inventory_GetCurrentStockForProductsAsync(global::System.Collections.Generic.List<global::System.Guid> productIds, global::Shared.Data.Filters.InventoryFilter filter) {
            return connection.InvokeAsync<global::System.Collections.Generic.Dictionary<global::System.Guid, decimal>>("Inventory_GetCurrentStockForProductsAsync",productIds,filter);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.ValueObjects.ProductQuantity>> Inventory_GetCurrentStockForProductsAndPackagingsAsync(global::System.Collections.Generic.List<global::System.Guid> productIds, global::Shared.Data.Filters.InventoryFilter filter) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.ValueObjects.ProductQuantity>>("Inventory_GetCurrentStockForProductsAndPackagingsAsync",productIds,filter);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Location> Location_FindByIdAsync(global::System.Guid id, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Location>("Location_FindByIdAsync",id,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Location>> Location_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Location>>("Location_GetUpdatedSinceAsync",dateTime,includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Location>> Location_GetAllAsync(global::Shared.Data.Filters.LocationFilter filter, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Location>>("Location_GetAllAsync",filter,includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Common.PaginatedResult<global::Shared.Data.Entities.Location>> Location_GetPaginatedAsync(int pageNumber, int pageSize, string search, global::Shared.Data.Filters.LocationFilter filter, string[] includeProperties) {
            return connection.InvokeAsync<global::Shared.Common.PaginatedResult<global::Shared.Data.Entities.Location>>("Location_GetPaginatedAsync",pageNumber,pageSize,search,filter,includeProperties);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Location> Location_GetFirstAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Location>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Location>("Location_GetFirstAsync",orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Location> Location_GetLastAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Location>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Location>("Location_GetLastAsync",orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Location> Location_GetNextAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Location>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Location>("Location_GetNextAsync",currentId,orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Location> Location_GetPreviousAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Location>> orderCriteria, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Location>("Location_GetPreviousAsync",currentId,orderCriteria,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Location> Location_AddAsync(global::Shared.Data.Entities.Location location) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Location>("Location_AddAsync",location);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Location> Location_UpdateAsync(global::Shared.Data.Entities.Location location) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Location>("Location_UpdateAsync",location);
        }
        public global::System.Threading.Tasks.Task<bool> Location_DeleteAsync(global::Shared.Data.Entities.Location location) {
            return connection.InvokeAsync<bool>("Location_DeleteAsync",location);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.LocationType> LocationType_FindByIdAsync(global::System.Guid id, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.LocationType>("LocationType_FindByIdAsync",id,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.LocationType>> LocationType_GetAllAsync(string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.LocationType>>("LocationType_GetAllAsync",includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.LocationType>> LocationType_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.LocationType>>("LocationType_GetUpdatedSinceAsync",dateTime,includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Lot> Lot_FindByIdAsync(global::System.Guid id, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Lot>("Lot_FindByIdAsync",id,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot>> Lot_GetByIdsAsync(global::System.Collections.Generic.IEnumerable<global::System.Guid> ids, string[] includes) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot>>("Lot_GetByIdsAsync",ids,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot>> Lot_GetAllAsync(global::Shared.Data.Filters.LotFilter filter, string[] includes) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot>>("Lot_GetAllAsync",filter,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Nullable<global::System.DateTime>> Lot_GetLastUpdatedAtAsync(global::Shared.Data.Filters.LotFilter filter, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Nullable<global::System.DateTime>>("Lot_GetLastUpdatedAtAsync",filter,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot>> Lot_GetUpdatedSinceAsync(global::System.DateTime dateTime, global::Shared.Data.Filters.LotFilter filter, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot>>("Lot_GetUpdatedSinceAsync",dateTime,filter,includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Common.PaginatedResult<global::Shared.Data.Entities.Lot>> Lot_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includes) {
            return connection.InvokeAsync<global::Shared.Common.PaginatedResult<global::Shared.Data.Entities.Lot>>("Lot_GetPaginatedAsync",pageNumber,pageSize,search,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.Lot> Lot_SaveAsync(global::Shared.Data.Entities.Lot lot) {
            return connection.InvokeAsync<global::Shared.Data.Entities.Lot>("Lot_SaveAsync",lot);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot>> Lot_SyncManyAsync(global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot> lots) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Lot>>("Lot_SyncManyAsync",lots);
        }
        public global::System.Threading.Tasks.Task<int> LotSequenceCounter_GetNextSequenceNumberAsync(global::System.Nullable<global::System.Guid> seriesId, global::System.Nullable<global::System.Guid> packingCenterLocationId, global::System.DateTime productionDate) {
            return connection.InvokeAsync<int>("LotSequenceCounter_GetNextSequenceNumberAsync",seriesId,packingCenterLocationId,productionDate);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.LotType> LotType_FindByIdAsync(global::System.Guid id, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.LotType>("LotType_FindByIdAsync",id,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.LotType>> LotType_GetAllAsync(string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.LotType>>("LotType_GetAllAsync",includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.LotType>> LotType_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.LotType>>("LotType_GetUpdatedSinceAsync",dateTime,includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Models.PackagingMaterialStockModel>> PackagingMaterial_GetPackagingMaterialStockAsync(global::Shared.Data.Entities.PackSpecProduct packSpecProduct, decimal quantity, global::System.Guid locationId) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Models.PackagingMaterialStockModel>>("PackagingMaterial_GetPackagingMaterialStockAsync",packSpecProduct,quantity,locationId);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.PackSpec> PackSpec_FindByIdAsync(global::System.Guid id, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.PackSpec>("PackSpec_FindByIdAsync",id,includes);
        }
        public global::System.Threading.Tasks.Task<global::Shared.Data.Entities.PackSpec> PackSpec_FindByCodeAsync(string code, string[] includes) {
            return connection.InvokeAsync<global::Shared.Data.Entities.PackSpec>("PackSpec_FindByCodeAsync",code,includes);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.PackSpec>> PackSpec_GetAllAsync(string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.PackSpec>>("PackSpec_GetAllAsync",includes,includeDeleted);
        }
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.PackSpec>> PackSpec_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted) {
            return connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.PackSpec>>("PackSpec_GetUpdatedSinceAsync",dateTime,includes,includeDeleted);
        }
    }
}
