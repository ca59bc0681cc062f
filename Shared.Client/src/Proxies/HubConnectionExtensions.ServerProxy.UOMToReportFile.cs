/*
 * The client side of the hub methods covering UOM, UOMCategory, User, Vehicle and ReportFile. Each
 * method forwards its arguments unchanged to connection.InvokeAsync, using a hub method name
 * identical to the interface member, and returns the server's result deserialized as the declared
 * type. No method holds any logic of its own, so hub and transport errors reach the caller as
 * exceptions from InvokeAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Shared.Interfaces;
using Shared.Common;
using Shared.Common.JsonResolvers;
using Shared.Data.Common;
using Shared.Data.Entities;


namespace Shared.Client.Proxies
{
    public static partial class HubConnectionExtensions
    {
        private sealed partial class GeneratedIApiHub : IApiHub
        {
            /// <summary>
            /// Arguments are sent by position, so their order here must match the parameter order
            /// of the hub method with the same name on the server. Unlike the User and Vehicle
            /// navigation calls, the UOM calls declare a non-nullable result.
            /// </summary>
            public Task<UOM> UOM_GetLastAsync(List<OrderCriterion<UOM>> orderCriteria, string[] includes) { return connection.InvokeAsync<UOM>("UOM_GetLastAsync", orderCriteria, includes);   }
            public Task<UOM> UOM_GetNextAsync(Guid currentId, List<OrderCriterion<UOM>> orderCriteria, string[] includes) { return connection.InvokeAsync<UOM>("UOM_GetNextAsync", currentId, orderCriteria, includes);   }
            public Task<UOM> UOM_GetPreviousAsync(Guid currentId, List<OrderCriterion<UOM>> orderCriteria, string[] includes) { return connection.InvokeAsync<UOM>("UOM_GetPreviousAsync", currentId, orderCriteria, includes);   }
            /// <summary>
            /// The entity is serialized and sent whole. The caller gets back the entity the server
            /// returns, not its own instance.
            /// </summary>
            public Task<UOM> UOM_AddAsync(UOM uom) { return connection.InvokeAsync<UOM>("UOM_AddAsync", uom);   }
            public Task<UOM> UOM_UpdateAsync(UOM uom) { return connection.InvokeAsync<UOM>("UOM_UpdateAsync", uom);   }
            public Task<bool> UOM_DeleteAsync(UOM uom) { return connection.InvokeAsync<bool>("UOM_DeleteAsync", uom);   }
            /// <summary>
            /// The includes array and the includeDeleted flag are passed as given, with no
            /// client-side defaults.
            /// </summary>
            public Task<List<UOMCategory>> UOMCategory_GetAllAsync(string[] includes, bool includeDeleted) { return connection.InvokeAsync<List<UOMCategory>>("UOMCategory_GetAllAsync", includes, includeDeleted);   }
            /// <summary>
            /// The DateTime is sent as the hub protocol serializes it, so the same instant must be
            /// understood on both sides for the since-filter to line up.
            /// </summary>
            public Task<List<UOMCategory>> UOMCategory_GetUpdatedSinceAsync(DateTime dateTime, string[] includes, bool includeDeleted) { return connection.InvokeAsync<List<UOMCategory>>("UOMCategory_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);   }
            public Task<List<User>> User_GetAllAsync(string[] includes, bool includeDeleted) { return connection.InvokeAsync<List<User>>("User_GetAllAsync", includes, includeDeleted);   }
            public Task<User?> User_FindByIdAsync(Guid id, string[] includes) { return connection.InvokeAsync<User?>("User_FindByIdAsync", id, includes);   }
            public Task<User?> User_FindByUsernameAsync(string username, string[] includes) { return connection.InvokeAsync<User?>("User_FindByUsernameAsync", username, includes);   }
            /// <summary>
            /// The PIN code is sent as a plain hub argument like every other value in this class.
            /// </summary>
            public Task<User?> User_FindByPinCodeAsync(string pinCode, string[] includes) { return connection.InvokeAsync<User?>("User_FindByPinCodeAsync", pinCode, includes);   }
            /// <summary>
            /// userId may be null. It is forwarded as null, not replaced by an empty Guid.
            /// </summary>
            public Task<bool> User_PinCodeExistsAsync(string pinCode, Guid? userId) { return connection.InvokeAsync<bool>("User_PinCodeExistsAsync", pinCode, userId);   }
            public Task<List<User>> User_GetUpdatedSinceAsync(DateTime dateTime, string[] includes, bool includeDeleted) { return connection.InvokeAsync<List<User>>("User_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);   }
            /// <summary>
            /// Paging values and the search text go to the server untouched. Page numbering and the
            /// handling of an empty search are decided there.
            /// </summary>
            public Task<PaginatedResult<User>> User_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includeProperties) { return connection.InvokeAsync<PaginatedResult<User>>("User_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);   }
            public Task<User?> User_GetFirstAsync(List<OrderCriterion<User>> orderCriteria, string[] includes) { return connection.InvokeAsync<User?>("User_GetFirstAsync", orderCriteria, includes);   }
            public Task<User?> User_GetLastAsync(List<OrderCriterion<User>> orderCriteria, string[] includes) { return connection.InvokeAsync<User?>("User_GetLastAsync", orderCriteria, includes);   }
            /// <summary>
            /// currentId and the order criteria are sent together, so stepping to the next or
            /// previous user depends on the caller passing the same criteria on every step.
            /// </summary>
            public Task<User?> User_GetNextAsync(Guid currentId, List<OrderCriterion<User>> orderCriteria, string[] includes) { return connection.InvokeAsync<User?>("User_GetNextAsync", currentId, orderCriteria, includes);   }
            public Task<User?> User_GetPreviousAsync(Guid currentId, List<OrderCriterion<User>> orderCriteria, string[] includes) { return connection.InvokeAsync<User?>("User_GetPreviousAsync", currentId, orderCriteria, includes);   }
            public Task<User> User_AddAsync(User user) { return connection.InvokeAsync<User>("User_AddAsync", user);   }
            public Task<User> User_UpdateAsync(User user) { return connection.InvokeAsync<User>("User_UpdateAsync", user);   }
            public Task<bool> User_DeleteAsync(User user) { return connection.InvokeAsync<bool>("User_DeleteAsync", user);   }
            public Task<List<Vehicle>> Vehicle_GetAllAsync(string[] includes, bool includeDeleted) { return connection.InvokeAsync<List<Vehicle>>("Vehicle_GetAllAsync", includes, includeDeleted);   }
            public Task<List<Vehicle>> Vehicle_GetUpdatedSinceAsync(DateTime dateTime, string[] includes, bool includeDeleted) { return connection.InvokeAsync<List<Vehicle>>("Vehicle_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);   }
            public Task<PaginatedResult<Vehicle>> Vehicle_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includeProperties) { return connection.InvokeAsync<PaginatedResult<Vehicle>>("Vehicle_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);   }
            public Task<Vehicle?> Vehicle_FindByIdAsync(Guid id, string[] includes) { return connection.InvokeAsync<Vehicle?>("Vehicle_FindByIdAsync", id, includes);   }
            public Task<Vehicle?> Vehicle_FindByLicensePlateAsync(string licensePlate, string[] includes) { return connection.InvokeAsync<Vehicle?>("Vehicle_FindByLicensePlateAsync", licensePlate, includes);   }
            public Task<Vehicle?> Vehicle_GetFirstAsync(List<OrderCriterion<Vehicle>> orderCriteria, string[] includes) { return connection.InvokeAsync<Vehicle?>("Vehicle_GetFirstAsync", orderCriteria, includes);   }
            public Task<Vehicle?> Vehicle_GetLastAsync(List<OrderCriterion<Vehicle>> orderCriteria, string[] includes) { return connection.InvokeAsync<Vehicle?>("Vehicle_GetLastAsync", orderCriteria, includes);   }
            public Task<Vehicle?> Vehicle_GetNextAsync(Guid currentId, List<OrderCriterion<Vehicle>> orderCriteria, string[] includes) { return connection.InvokeAsync<Vehicle?>("Vehicle_GetNextAsync", currentId, orderCriteria, includes);   }
            public Task<Vehicle?> Vehicle_GetPreviousAsync(Guid currentId, List<OrderCriterion<Vehicle>> orderCriteria, string[] includes) { return connection.InvokeAsync<Vehicle?>("Vehicle_GetPreviousAsync", currentId, orderCriteria, includes);   }
            public Task<Vehicle> Vehicle_AddAsync(Vehicle vehicle) { return connection.InvokeAsync<Vehicle>("Vehicle_AddAsync", vehicle);   }
            public Task<Vehicle> Vehicle_UpdateAsync(Vehicle vehicle) { return connection.InvokeAsync<Vehicle>("Vehicle_UpdateAsync", vehicle);   }
            public Task<bool> Vehicle_DeleteAsync(Vehicle vehicle) { return connection.InvokeAsync<bool>("Vehicle_DeleteAsync", vehicle);   }
            /// <summary>
            /// The whole list travels in a single invocation, and the two-int result is returned as
            /// received.
            /// </summary>
            public Task<(int, int)> Vehicle_SaveManyAsync(List<Vehicle> vehicles) { return connection.InvokeAsync<(int, int)>("Vehicle_SaveManyAsync", vehicles);   }
            /// <summary>
            /// ReportFile calls take an includeContent flag instead of an includes array, and they
            /// identify reports by a string id rather than a Guid.
            /// </summary>
            public Task<List<ReportFile>> ReportFile_GetAllAsync(bool includeContent) { return connection.InvokeAsync<List<ReportFile>>("ReportFile_GetAllAsync", includeContent);   }
            public Task<List<ReportFile>> ReportFile_GetByTypeIdAsync(string typeId, bool includeContent) { return connection.InvokeAsync<List<ReportFile>>("ReportFile_GetByTypeIdAsync", typeId, includeContent);   }
            public Task<List<ReportFile>> ReportFile_GetUpdatedSinceAsync(DateTime dateTime, bool includeContent) { return connection.InvokeAsync<List<ReportFile>>("ReportFile_GetUpdatedSinceAsync", dateTime, includeContent);   }
            /// <summary>
            /// The declared result is nullable, so callers must handle a missing report.
            /// </summary>
            public Task<ReportFile?> ReportFile_FindByIdAsync(string id, bool includeContent) { return connection.InvokeAsync<ReportFile?>("ReportFile_FindByIdAsync", id, includeContent);   }
            public Task<ReportFile> ReportFile_AddAsync(ReportFile reportFile) { return connection.InvokeAsync<ReportFile>("ReportFile_AddAsync", reportFile);   }
            public Task<ReportFile> ReportFile_UpdateAsync(ReportFile report) { return connection.InvokeAsync<ReportFile>("ReportFile_UpdateAsync", report);   }
            /// <summary>
            /// Only the source id and the new name are sent. The declared result is nullable, so
            /// callers must handle a null copy.
            /// </summary>
            public Task<ReportFile?> ReportFile_DuplicateAsync(string id, string name) { return connection.InvokeAsync<ReportFile?>("ReportFile_DuplicateAsync", id, name);   }
            /// <summary>
            /// The bool comes straight from the server's reply. A failed invocation throws rather
            /// than returning false.
            /// </summary>
            public Task<bool> ReportFile_DeleteAsync(ReportFile reportFile) { return connection.InvokeAsync<bool>("ReportFile_DeleteAsync", reportFile);   }
        }
    }

}
