/*
 * Client-side implementations of IApiHub members for series, stock tracking types, suppliers,
 * terminals and their screens, states, templates, printers, trade lots and units of measure, each
 * turned into a SignalR hub invocation. Every method passes its arguments, in declared order, to
 * connection.InvokeAsync<T> under a hub method name that equals its own member name, and returns
 * the task that completes with the server's deserialized reply. The only state they share is the
 * class's connection field, and they do not depend on one another. The connection must already be
 * started, because InvokeAsync fails on a connection that is not connected.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Interfaces;
using Shared.Data.Entities;
using Microsoft.AspNetCore.SignalR.Client;
using Shared.Common;
using Shared.Data.Filters;

namespace Shared.Client.Proxies;

public static partial class HubConnectionExtensions
{
    private sealed partial class GeneratedIApiHub : IApiHub
    {
        /// <summary>
        /// SignalR binds hub arguments by position, so currentId, orderCriteria and includes must
        /// keep the order that the server method declares. Reordering them here, or renaming the
        /// string, breaks the call at runtime, not at compile time. A null reply from the server
        /// comes back as a null Series.
        /// </summary>
        public Task<Series> Series_GetNextAsync(Guid currentId, List<Shared.Data.Common.OrderCriterion<Series>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Series>("Series_GetNextAsync", currentId, orderCriteria, includes);

        public Task<Series> Series_GetPreviousAsync(Guid currentId, List<Shared.Data.Common.OrderCriterion<Series>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Series>("Series_GetPreviousAsync", currentId, orderCriteria, includes);

        /// <summary>
        /// The server sends back a Series object of its own, which is returned to the caller. The
        /// series object that was passed in is never reassigned here.
        /// </summary>
        public Task<Series> Series_AddAsync(Series series)
            => connection.InvokeAsync<Series>("Series_AddAsync", series);

        public Task<Series> Series_UpdateAsync(Series series)
            => connection.InvokeAsync<Series>("Series_UpdateAsync", series);

        /// <summary>
        /// The server's boolean is handed back unchanged. An exception thrown by the hub method
        /// reaches the awaiting caller as a HubException from InvokeAsync and not as false.
        /// </summary>
        public Task<bool> Series_DeleteAsync(Series series)
            => connection.InvokeAsync<bool>("Series_DeleteAsync", series);

        /// <summary>
        /// includes is serialized as sent, so null goes over the wire as a null array and is not
        /// converted to an empty one.
        /// </summary>
        public Task<StockTrackingType> StockTrackingType_FindByIdAsync(Guid id, string[] includes)
            => connection.InvokeAsync<StockTrackingType>("StockTrackingType_FindByIdAsync", id, includes);

        /// <summary>
        /// includeDeleted is passed straight through to the server. Nothing on the client filters
        /// the returned list.
        /// </summary>
        public Task<List<StockTrackingType>> StockTrackingType_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<StockTrackingType>>("StockTrackingType_GetAllAsync", includes, includeDeleted);

        public Task<Supplier> Supplier_FindByIdAsync(Guid id, string[] includes)
            => connection.InvokeAsync<Supplier>("Supplier_FindByIdAsync", id, includes);

        /// <summary>
        /// The code string is sent without trimming or case changes.
        /// </summary>
        public Task<Supplier> Supplier_FindByCodeAsync(string code, string[] includes)
            => connection.InvokeAsync<Supplier>("Supplier_FindByCodeAsync", code, includes);

        /// <summary>
        /// The SupplierFilter is serialized with the hub protocol's serializer, so only the members
        /// that serializer writes reach the server.
        /// </summary>
        public Task<List<Supplier>> Supplier_GetAllAsync(SupplierFilter filter, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<Supplier>>("Supplier_GetAllAsync", filter, includes, includeDeleted);

        /// <summary>
        /// The DateTime is serialized with its Kind as the protocol's serializer writes it. Sending
        /// a local time where the server expects UTC, or the other way round, shifts the cutoff.
        /// </summary>
        public Task<List<Supplier>> Supplier_GetUpdatedSinceAsync(DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<Supplier>>("Supplier_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        /// <summary>
        /// pageNumber, pageSize, search, filter and includeProperties are sent in that order, with
        /// no range check on the client. For example, page 0 or a negative size goes to the server
        /// unchanged.
        /// </summary>
        public Task<PaginatedResult<Supplier>> Supplier_GetPaginatedAsync(int pageNumber, int pageSize, string search, SupplierFilter filter, string[] includeProperties)
            => connection.InvokeAsync<PaginatedResult<Supplier>>("Supplier_GetPaginatedAsync", pageNumber, pageSize, search, filter, includeProperties);

        /// <summary>
        /// GetFirst and GetLast differ only in the hub method name. Both send the same ordering
        /// list and includes.
        /// </summary>
        public Task<Supplier> Supplier_GetFirstAsync(List<Shared.Data.Common.OrderCriterion<Supplier>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Supplier>("Supplier_GetFirstAsync", orderCriteria, includes);

        public Task<Supplier> Supplier_GetLastAsync(List<Shared.Data.Common.OrderCriterion<Supplier>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Supplier>("Supplier_GetLastAsync", orderCriteria, includes);

        public Task<Supplier> Supplier_GetNextAsync(Guid currentId, List<Shared.Data.Common.OrderCriterion<Supplier>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Supplier>("Supplier_GetNextAsync", currentId, orderCriteria, includes);

        public Task<Supplier> Supplier_GetPreviousAsync(Guid currentId, List<Shared.Data.Common.OrderCriterion<Supplier>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Supplier>("Supplier_GetPreviousAsync", currentId, orderCriteria, includes);

        public Task<Supplier> Supplier_AddAsync(Supplier supplier)
            => connection.InvokeAsync<Supplier>("Supplier_AddAsync", supplier);

        public Task<Supplier> Supplier_UpdateAsync(Supplier supplier)
            => connection.InvokeAsync<Supplier>("Supplier_UpdateAsync", supplier);

        public Task<bool> Supplier_DeleteAsync(Supplier supplier)
            => connection.InvokeAsync<bool>("Supplier_DeleteAsync", supplier);

        /// <summary>
        /// The reply is deserialized into an (int, int) value tuple, which depends on the
        /// protocol's serializer writing and reading the tuple's two fields in order.
        /// </summary>
        public Task<(int, int)> Supplier_SaveManyAsync(List<Supplier> suppliers)
            => connection.InvokeAsync<(int, int)>("Supplier_SaveManyAsync", suppliers);

        public Task<Terminal> Terminal_FindByIdAsync(Guid id, string[] includes)
            => connection.InvokeAsync<Terminal>("Terminal_FindByIdAsync", id, includes);

        public Task<Terminal> Terminal_FindByCodeAsync(string code, string[] includes)
            => connection.InvokeAsync<Terminal>("Terminal_FindByCodeAsync", code, includes);

        public Task<List<Terminal>> Terminal_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<Terminal>>("Terminal_GetAllAsync", includes, includeDeleted);

        /// <summary>
        /// Filters by a terminal type code string instead of an id. No paging is applied, so the
        /// whole list comes back in one reply.
        /// </summary>
        public Task<List<Terminal>> Terminal_GetByTerminalTypeCodeAsync(string terminalTypeCode, string[] includes)
            => connection.InvokeAsync<List<Terminal>>("Terminal_GetByTerminalTypeCodeAsync", terminalTypeCode, includes);

        public Task<List<Terminal>> Terminal_GetUpdatedSinceAsync(DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<Terminal>>("Terminal_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        /// <summary>
        /// Unlike the supplier variant, no filter argument is sent. The server method must
        /// therefore take exactly four parameters in this order.
        /// </summary>
        public Task<PaginatedResult<Terminal>> Terminal_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includeProperties)
            => connection.InvokeAsync<PaginatedResult<Terminal>>("Terminal_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);

        public Task<Terminal> Terminal_GetFirstAsync(List<Shared.Data.Common.OrderCriterion<Terminal>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Terminal>("Terminal_GetFirstAsync", orderCriteria, includes);

        public Task<Terminal> Terminal_GetLastAsync(List<Shared.Data.Common.OrderCriterion<Terminal>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Terminal>("Terminal_GetLastAsync", orderCriteria, includes);

        public Task<Terminal> Terminal_GetNextAsync(Guid currentId, List<Shared.Data.Common.OrderCriterion<Terminal>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Terminal>("Terminal_GetNextAsync", currentId, orderCriteria, includes);

        public Task<Terminal> Terminal_GetPreviousAsync(Guid currentId, List<Shared.Data.Common.OrderCriterion<Terminal>> orderCriteria, string[] includes)
            => connection.InvokeAsync<Terminal>("Terminal_GetPreviousAsync", currentId, orderCriteria, includes);

        public Task<Terminal> Terminal_AddAsync(Terminal terminal)
            => connection.InvokeAsync<Terminal>("Terminal_AddAsync", terminal);

        public Task<Terminal> Terminal_UpdateAsync(Terminal terminal)
            => connection.InvokeAsync<Terminal>("Terminal_UpdateAsync", terminal);

        public Task<bool> Terminal_DeleteAsync(Terminal terminal)
            => connection.InvokeAsync<bool>("Terminal_DeleteAsync", terminal);

        /// <summary>
        /// Labels and documents use the same five arguments and differ only in hub method name.
        /// numCopies is sent without a check, so zero or negative values go to the server as given.
        /// </summary>
        public Task<bool> Terminal_PrintLabelsAsync(Guid terminalId, Guid documentId, string printer, string reportId, int numCopies)
            => connection.InvokeAsync<bool>("Terminal_PrintLabelsAsync", terminalId, documentId, printer, reportId, numCopies);

        public Task<bool> Terminal_PrintDocumentAsync(Guid terminalId, Guid documentId, string printer, string reportId, int numCopies)
            => connection.InvokeAsync<bool>("Terminal_PrintDocumentAsync", terminalId, documentId, printer, reportId, numCopies);

        public Task<List<TerminalScreen>> TerminalScreen_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TerminalScreen>>("TerminalScreen_GetAllAsync", includes, includeDeleted);

        /// <summary>
        /// TerminalState has add and update but no delete or paging members here.
        /// </summary>
        public Task<TerminalState> TerminalState_FindByIdAsync(Guid id, string[] includes)
            => connection.InvokeAsync<TerminalState>("TerminalState_FindByIdAsync", id, includes);

        public Task<List<TerminalState>> TerminalState_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TerminalState>>("TerminalState_GetAllAsync", includes, includeDeleted);

        public Task<List<TerminalState>> TerminalState_GetUpdatedSinceAsync(DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TerminalState>>("TerminalState_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        public Task<TerminalState> TerminalState_AddAsync(TerminalState terminalState)
            => connection.InvokeAsync<TerminalState>("TerminalState_AddAsync", terminalState);

        public Task<TerminalState> TerminalState_UpdateAsync(TerminalState terminalState)
            => connection.InvokeAsync<TerminalState>("TerminalState_UpdateAsync", terminalState);

        /// <summary>
        /// Template listing, paging, lookup, navigation and CRUD follow the same forwarding pattern
        /// as the other entities, with the argument order fixed by the hub signature.
        /// </summary>
        public Task<List<TerminalTemplate>> TerminalTemplate_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TerminalTemplate>>("TerminalTemplate_GetAllAsync", includes, includeDeleted);

        public Task<List<TerminalTemplate>> TerminalTemplate_GetUpdatedSinceAsync(DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TerminalTemplate>>("TerminalTemplate_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        /// <summary>
        /// The last parameter is named includes here rather than includeProperties. Only its
        /// position matters to SignalR, so the name difference has no effect on the wire.
        /// </summary>
        public Task<PaginatedResult<TerminalTemplate>> TerminalTemplate_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includes)
            => connection.InvokeAsync<PaginatedResult<TerminalTemplate>>("TerminalTemplate_GetPaginatedAsync", pageNumber, pageSize, search, includes);

        public Task<TerminalTemplate> TerminalTemplate_FindByIdAsync(Guid id, string[] includes)
            => connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_FindByIdAsync", id, includes);

        public Task<TerminalTemplate> TerminalTemplate_GetFirstAsync(List<Shared.Data.Common.OrderCriterion<TerminalTemplate>> orderCriteria, string[] includes)
            => connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_GetFirstAsync", orderCriteria, includes);

        public Task<TerminalTemplate> TerminalTemplate_GetLastAsync(List<Shared.Data.Common.OrderCriterion<TerminalTemplate>> orderCriteria, string[] includes)
            => connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_GetLastAsync", orderCriteria, includes);

        public Task<TerminalTemplate> TerminalTemplate_GetNextAsync(Guid currentId, List<Shared.Data.Common.OrderCriterion<TerminalTemplate>> orderCriteria, string[] includes)
            => connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_GetNextAsync", currentId, orderCriteria, includes);

        public Task<TerminalTemplate> TerminalTemplate_GetPreviousAsync(Guid currentId, List<Shared.Data.Common.OrderCriterion<TerminalTemplate>> orderCriteria, string[] includes)
            => connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_GetPreviousAsync", currentId, orderCriteria, includes);

        public Task<TerminalTemplate> TerminalTemplate_AddAsync(TerminalTemplate terminalTemplate)
            => connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_AddAsync", terminalTemplate);

        public Task<TerminalTemplate> TerminalTemplate_UpdateAsync(TerminalTemplate terminalTemplate)
            => connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_UpdateAsync", terminalTemplate);

        public Task<bool> TerminalTemplate_DeleteAsync(TerminalTemplate terminalTemplate)
            => connection.InvokeAsync<bool>("TerminalTemplate_DeleteAsync", terminalTemplate);

        public Task<List<TerminalTemplateScreen>> TerminalTemplateScreen_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TerminalTemplateScreen>>("TerminalTemplateScreen_GetAllAsync", includes, includeDeleted);

        public Task<List<TerminalType>> TerminalType_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TerminalType>>("TerminalType_GetAllAsync", includes, includeDeleted);

        public Task<List<TerminalPrinter>> TerminalPrinter_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TerminalPrinter>>("TerminalPrinter_GetAllAsync", includes, includeDeleted);

        /// <summary>
        /// Sends a terminal id and a list of printer name strings, and gets the resulting
        /// TerminalPrinter list back. Whatever the server decides to add or remove is reflected
        /// only in that returned list.
        /// </summary>
        public Task<List<TerminalPrinter>> TerminalPrinter_SyncAllAsync(Guid terminalId, List<string> printers)
            => connection.InvokeAsync<List<TerminalPrinter>>("TerminalPrinter_SyncAllAsync", terminalId, printers);

        public Task<List<TradeLot>> TradeLot_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<TradeLot>>("TradeLot_GetAllAsync", includes, includeDeleted);

        public Task<TradeLot> TradeLot_FindByIdAsync(Guid id, string[] includes)
            => connection.InvokeAsync<TradeLot>("TradeLot_FindByIdAsync", id, includes);

        public Task<TradeLot> TradeLot_FindByCodeAsync(string code, string[] includes)
            => connection.InvokeAsync<TradeLot>("TradeLot_FindByCodeAsync", code, includes);

        /// <summary>
        /// TradeLot uses a single Save call instead of separate Add and Update calls, and returns
        /// the server's copy of the saved lot.
        /// </summary>
        public Task<TradeLot> TradeLot_SaveAsync(TradeLot tradeLot)
            => connection.InvokeAsync<TradeLot>("TradeLot_SaveAsync", tradeLot);

        public Task<UOM> UOM_FindByIdAsync(Guid id, string[] includes)
            => connection.InvokeAsync<UOM>("UOM_FindByIdAsync", id, includes);

        /// <summary>
        /// Because no cancellation token is passed, the caller's await ends only when the server
        /// replies or the connection closes.
        /// </summary>
        public Task<List<UOM>> UOM_GetAllAsync(string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<UOM>>("UOM_GetAllAsync", includes, includeDeleted);

        public Task<List<UOM>> UOM_GetUpdatedSinceAsync(DateTime dateTime, string[] includes, bool includeDeleted)
            => connection.InvokeAsync<List<UOM>>("UOM_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

        /// <summary>
        /// Mirrors the terminal paging call, with four positional arguments and no filter.
        /// </summary>
        public Task<PaginatedResult<UOM>> UOM_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includeProperties)
            => connection.InvokeAsync<PaginatedResult<UOM>>("UOM_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);

        /// <summary>
        /// GetFirst is the only UOM navigation member declared here.
        /// </summary>
        public Task<UOM> UOM_GetFirstAsync(List<Shared.Data.Common.OrderCriterion<UOM>> orderCriteria, string[] includes)
            => connection.InvokeAsync<UOM>("UOM_GetFirstAsync", orderCriteria, includes);
    }
}
