    /*
     * Exposes a typed client for the server's SignalR hub, so callers use
     * Shared.Interfaces.IApiHub methods instead of raw hub calls. Every proxy method forwards its
     * arguments, unchanged and in declared order, to HubConnection.InvokeAsync under a hub method
     * name equal to its own name, and returns the resulting task without awaiting it. The proxy
     * shares one connection, set at construction, and never starts, stops or reconnects it, so the
     * caller must have it connected first. A companion disposable, CallbackProviderRegistration,
     * tears down a set of registrations in one Dispose call, attempting every registration even
     * when some of them throw.
     */
    using NuGet.Versioning;
using Microsoft.AspNetCore.SignalR.Client;

namespace Shared.Client.Proxies;
           

public static partial class HubConnectionExtensions
{
        

        private sealed partial class GeneratedIApiHub : Shared.Interfaces.IApiHub
        {
    		/// <summary>
    		/// The only state the proxy holds. Every method sends through this one connection, so
    		/// the proxy is only as usable as the connection's current state.
    		/// </summary>
    		private readonly Microsoft.AspNetCore.SignalR.Client.HubConnection connection;
    		/// <summary>
    		/// Internal, so only code in this assembly, such as the surrounding extension class,
    		/// can build the proxy around an existing connection. It does not check the connection
    		/// for null; a null here surfaces only on the first invocation.
    		/// </summary>
    		internal GeneratedIApiHub(Microsoft.AspNetCore.SignalR.Client.HubConnection connection)
    		{
    		    // The constructor only stores the reference and does no I/O. No handshake or
    		    // server contact happens until a method is called.
    		    this.connection = connection;
    		}

            /// <summary>
            /// Asks the server for its own version. The version arrives as a deserialized NuGet
            /// SemanticVersion, so version ordering on the client uses NuGet's comparison rules.
            /// </summary>
            public System.Threading.Tasks.Task<NuGet.Versioning.SemanticVersion> Release_GetServerVersionAsync()
            {
                // InvokeAsync sends an invocation message and completes only when the server's
                // completion message arrives. A server-side exception faults the task with a
                // HubException, and calling while disconnected faults it with
                // InvalidOperationException. No cancellation token is passed, so the call cannot
                // be abandoned from this side.
                return connection.InvokeAsync<NuGet.Versioning.SemanticVersion>("Release_GetServerVersionAsync");
            }

            /// <summary>
            /// Returns a SemanticVersion rather than a flag. The caller gets the version to act on,
            /// which it can hand back to Release_ApplyServerUpdateAsync.
            /// </summary>
            public System.Threading.Tasks.Task<NuGet.Versioning.SemanticVersion> Release_CheckForServerUpdatesAsync()
            {
                // The string is the hub method name the server resolves. Renaming the C# method
                // does not change the wire name; this literal must be edited to match the server.
                return connection.InvokeAsync<NuGet.Versioning.SemanticVersion>("Release_CheckForServerUpdatesAsync");
            }

            /// <summary>
            /// Sends the chosen version as the single argument. The Boolean result is whatever the
            /// server reports; a server-side exception shows up as a faulted task, not as false.
            /// </summary>
            public System.Threading.Tasks.Task<System.Boolean> Release_ApplyServerUpdateAsync(NuGet.Versioning.SemanticVersion version)
            {
                // Arguments are bound positionally on the server. Only the order of the values
                // after the method name matters, not the C# parameter names.
                return connection.InvokeAsync<System.Boolean>("Release_ApplyServerUpdateAsync", version);
            }

            /// <summary>
            /// Returns a list of Guid values from the hub. An empty list and a null payload are
            /// distinct results, and this proxy passes either one through untouched.
            /// </summary>
            public System.Threading.Tasks.Task<System.Collections.Generic.List<System.Guid>> Hub_GetConnectedTerminalIdsAsync()
            {
                return connection.InvokeAsync<System.Collections.Generic.List<System.Guid>>("Hub_GetConnectedTerminalIdsAsync");
            }

            /// <summary>
            /// The declared result is a nullable tuple, so a null answer is allowed. Callers must
            /// check HasValue before reading the user or the role string.
            /// </summary>
            public System.Threading.Tasks.Task<(Shared.Data.Entities.User, System.String)?> Auth_Login(System.String username, System.String password)
            {
                // The element names User and Role in the type argument exist only at compile time.
                // The invoked type is identical to the method's unnamed tuple return type, so no
                // conversion takes place.
                return connection.InvokeAsync<(Shared.Data.Entities.User User, System.String Role)?>("Auth_Login", username, password);
            }

            /// <summary>
            /// Same result shape as Auth_Login. It sends a single credential string instead of a
            /// username and password pair.
            /// </summary>
            public System.Threading.Tasks.Task<(Shared.Data.Entities.User, System.String)?> Auth_LoginWithPinCode(System.String pinCode)
            {
                return connection.InvokeAsync<(Shared.Data.Entities.User User, System.String Role)?>("Auth_LoginWithPinCode", pinCode);
            }

            /// <summary>
            /// Like the other GetAll methods, it sends an includes array and an includeDeleted
            /// flag. What each include string selects is decided entirely by the server.
            /// </summary>
            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Address>> Address_GetAllAsync(System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Address>>("Address_GetAllAsync", includes, includeDeleted);
            }

            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.ActivityStatus>> ActivityStatus_GetAllAsync(System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.ActivityStatus>>("ActivityStatus_GetAllAsync", includes, includeDeleted);
            }

            /// <summary>
            /// Lookups by id send the Guid first and the includes second. Swapping them would break
            /// positional binding on the server.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.BOM> BOM_FindByIdAsync(System.Guid id, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.BOM>("BOM_FindByIdAsync", id, includes);
            }

            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.BOM>> BOM_GetAllAsync(System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.BOM>>("BOM_GetAllAsync", includes, includeDeleted);
            }

            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.BOM>> BOM_GetByProductIdAsync(System.Guid productId, System.String[] includes)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.BOM>>("BOM_GetByProductIdAsync", productId, includes);
            }

            /// <summary>
            /// Add and Update send the whole entity and return the entity the server sends back.
            /// Callers should keep the returned instance, since any values the server sets appear
            /// only in that copy.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.BOM> BOM_AddAsync(Shared.Data.Entities.BOM bom)
            {
                return connection.InvokeAsync<Shared.Data.Entities.BOM>("BOM_AddAsync", bom);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.BOM> BOM_UpdateAsync(Shared.Data.Entities.BOM bom)
            {
                return connection.InvokeAsync<Shared.Data.Entities.BOM>("BOM_UpdateAsync", bom);
            }

            /// <summary>
            /// Delete sends the full entity, not just its id. The server receives whatever state
            /// the client object holds at call time.
            /// </summary>
            public System.Threading.Tasks.Task<System.Boolean> BOM_DeleteAsync(Shared.Data.Entities.BOM bom)
            {
                return connection.InvokeAsync<System.Boolean>("BOM_DeleteAsync", bom);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_FindByIdAsync(System.Guid id, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_FindByIdAsync", id, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_FindByCodeAsync(System.String code, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_FindByCodeAsync", code, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_FindByVatNumberAsync(System.String vatNumber, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_FindByVatNumberAsync", vatNumber, includes);
            }

            /// <summary>
            /// Sends a DateTime as the cutoff. Its Kind is serialized by the hub protocol, so the
            /// caller must use the same time basis the server compares against.
            /// </summary>
            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Carrier>> Carrier_GetUpdatedSinceAsync(System.DateTime dateTime, System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Carrier>>("Carrier_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);
            }

            /// <summary>
            /// Adds a typed CarrierFilter before the includes and includeDeleted arguments. A null
            /// filter is sent as null, and its meaning is left to the server.
            /// </summary>
            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Carrier>> Carrier_GetAllAsync(Shared.Data.Filters.CarrierFilter filter, System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Carrier>>("Carrier_GetAllAsync", filter, includes, includeDeleted);
            }

            /// <summary>
            /// Sends the page number, page size, search text, filter and includes, in that order.
            /// The answer is a PaginatedResult&lt;Carrier&gt; built on the server, so the client
            /// does no paging of its own.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Common.PaginatedResult<Shared.Data.Entities.Carrier>> Carrier_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, Shared.Data.Filters.CarrierFilter filter, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Common.PaginatedResult<Shared.Data.Entities.Carrier>>("Carrier_GetPaginatedAsync", pageNumber, pageSize, search, filter, includes);
            }

            /// <summary>
            /// Differs from Carrier_GetPaginatedAsync only in sending a list of
            /// SerializableOrderCriterion in place of the CarrierFilter. Everything else keeps the
            /// same positions.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Common.PaginatedResult<Shared.Data.Entities.Carrier>> Carrier_GetPaginated2Async(System.Int32 pageNumber, System.Int32 pageSize, System.String search, System.Collections.Generic.List<Shared.Common.SerializableOrderCriterion> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Common.PaginatedResult<Shared.Data.Entities.Carrier>>("Carrier_GetPaginated2Async", pageNumber, pageSize, search, orderCriteria, includes);
            }

            /// <summary>
            /// First, Last, Next and Previous take an ordering list of
            /// OrderCriterion&lt;Carrier&gt;. Next and Previous also send the current id first, so
            /// the server can step from that record in the given order.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_GetFirstAsync(System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Carrier>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_GetFirstAsync", orderCriteria, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_GetLastAsync(System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Carrier>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Argument order is currentId, orderCriteria, includes. For example, calling this with
            /// id X and a list ordered by code asks the server for the record after X under that
            /// ordering.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_GetNextAsync(System.Guid currentId, System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Carrier>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_GetNextAsync", currentId, orderCriteria, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_GetPreviousAsync(System.Guid currentId, System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Carrier>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_AddAsync(Shared.Data.Entities.Carrier carrier)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_AddAsync", carrier);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Carrier> Carrier_UpdateAsync(Shared.Data.Entities.Carrier carrier)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Carrier>("Carrier_UpdateAsync", carrier);
            }

            public System.Threading.Tasks.Task<System.Boolean> Carrier_DeleteAsync(Shared.Data.Entities.Carrier carrier)
            {
                return connection.InvokeAsync<System.Boolean>("Carrier_DeleteAsync", carrier);
            }

            /// <summary>
            /// The result pair counts added and updated carriers for the whole list in one round
            /// trip. If the server fails midway, the task faults and no counts are returned.
            /// </summary>
            public System.Threading.Tasks.Task<(System.Int32, System.Int32)> Carrier_SaveManyAsync(System.Collections.Generic.List<Shared.Data.Entities.Carrier> carriers)
            {
                // Added and Updated are compile-time names only. The caller sees them as Item1 and
                // Item2 through the unnamed tuple in the method's return type.
                return connection.InvokeAsync<(System.Int32 Added, System.Int32 Updated)>("Carrier_SaveManyAsync", carriers);
            }

            /// <summary>
            /// Takes no arguments, and the result is annotated nullable. Callers must handle a null
            /// company.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Company?> Company_GetAsync()
            {
                return connection.InvokeAsync<Shared.Data.Entities.Company?>("Company_GetAsync");
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Company> Company_UpdateAsync(Shared.Data.Entities.Company company)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Company>("Company_UpdateAsync", company);
            }

            /// <summary>
            /// Looks a country up by its two-letter code string. The result is annotated nullable,
            /// so an unknown code can come back as null.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Country?> Country_FindByIso2Async(System.String iso2, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Country?>("Country_FindByIso2Async", iso2, includes);
            }

            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Country>> Country_GetAllAsync(System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Country>>("Country_GetAllAsync", includes, includeDeleted);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer> Customer_FindByIdAsync(System.Guid id, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer>("Customer_FindByIdAsync", id, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer> Customer_FindByCodeAsync(System.String code, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer>("Customer_FindByCodeAsync", code, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer> Customer_FindByVatNumberAsync(System.String vatNumber, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer>("Customer_FindByVatNumberAsync", vatNumber, includes);
            }

            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Customer>> Customer_GetUpdatedSinceAsync(System.DateTime dateTime, System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Customer>>("Customer_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);
            }

            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Customer>> Customer_GetAllAsync(Shared.Data.Filters.CustomerFilter filter, System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Customer>>("Customer_GetAllAsync", filter, includes, includeDeleted);
            }

            public System.Threading.Tasks.Task<Shared.Common.PaginatedResult<Shared.Data.Entities.Customer>> Customer_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, Shared.Data.Filters.CustomerFilter filter, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Common.PaginatedResult<Shared.Data.Entities.Customer>>("Customer_GetPaginatedAsync", pageNumber, pageSize, search, filter, includes);
            }

            public System.Threading.Tasks.Task<Shared.Common.PaginatedResult<Shared.Data.Entities.Customer>> Customer_GetPaginated2Async(System.Int32 pageNumber, System.Int32 pageSize, System.String search, System.Collections.Generic.List<Shared.Common.SerializableOrderCriterion> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Common.PaginatedResult<Shared.Data.Entities.Customer>>("Customer_GetPaginated2Async", pageNumber, pageSize, search, orderCriteria, includes);
            }

            /// <summary>
            /// Unlike the Carrier versions, the Customer navigation methods declare nullable
            /// results. Callers must therefore null-check them, for example at either end of the
            /// ordering.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer?> Customer_GetFirstAsync(System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Customer>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer?>("Customer_GetFirstAsync", orderCriteria, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer?> Customer_GetLastAsync(System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Customer>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer?>("Customer_GetLastAsync", orderCriteria, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer?> Customer_GetNextAsync(System.Guid currentId, System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Customer>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer?>("Customer_GetNextAsync", currentId, orderCriteria, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer?> Customer_GetPreviousAsync(System.Guid currentId, System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Customer>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer?>("Customer_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Add and Update for customers also declare a nullable result. A null return must be
            /// handled before the entity is used further.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer?> Customer_AddAsync(Shared.Data.Entities.Customer customer)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer?>("Customer_AddAsync", customer);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Customer?> Customer_UpdateAsync(Shared.Data.Entities.Customer customer)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Customer?>("Customer_UpdateAsync", customer);
            }

            public System.Threading.Tasks.Task<System.Boolean> Customer_DeleteAsync(Shared.Data.Entities.Customer customer)
            {
                return connection.InvokeAsync<System.Boolean>("Customer_DeleteAsync", customer);
            }

            /// <summary>
            /// Returns the same added and updated count pair as Carrier_SaveManyAsync, here for
            /// customers, in one round trip for the whole list.
            /// </summary>
            public System.Threading.Tasks.Task<(System.Int32, System.Int32)> Customer_SaveManyAsync(System.Collections.Generic.List<Shared.Data.Entities.Customer> customers)
            {
                return connection.InvokeAsync<(System.Int32 Added, System.Int32 Updated)>("Customer_SaveManyAsync", customers);
            }

            /// <summary>
            /// Takes a DocumentFilter followed by includes and includeDeleted, matching
            /// Document_GetCountAsync. The same filter object can therefore be reused for a list
            /// call and a count call.
            /// </summary>
            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Document>> Document_GetAllAsync(Shared.Data.Filters.DocumentFilter filter, System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Document>>("Document_GetAllAsync", filter, includes, includeDeleted);
            }

            /// <summary>
            /// Returns only an Int32 count. It still sends includes and includeDeleted in the same
            /// positions as Document_GetAllAsync.
            /// </summary>
            public System.Threading.Tasks.Task<System.Int32> Document_GetCountAsync(Shared.Data.Filters.DocumentFilter filter, System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Int32>("Document_GetCountAsync", filter, includes, includeDeleted);
            }

            /// <summary>
            /// Sends one document id and receives a list of documents, not a single entity. The
            /// name has no Async suffix, and the hub name string must match it exactly as written.
            /// </summary>
            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Document>> Document_GetDocumentWithRelatedList(System.Guid id, System.String[] includes)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Document>>("Document_GetDocumentWithRelatedList", id, includes);
            }

            /// <summary>
            /// Sends the full list in a single invocation. The reply is annotated nullable, so
            /// callers must handle a null list as well as an empty one.
            /// </summary>
            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Document>?> Document_SyncManyAsync(System.Collections.Generic.List<Shared.Data.Entities.Document> documents)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Document>?>("Document_SyncManyAsync", documents);
            }

            /// <summary>
            /// Both ids are Nullable&lt;Guid&gt; and are sent as null when absent. The result is
            /// Nullable&lt;DateTime&gt;, so the server can answer with no date instead of a default
            /// value.
            /// </summary>
            public System.Threading.Tasks.Task<System.DateTime?> Document_GetLastDateAsync(System.Guid? documentTypeId, System.Guid? seriesId)
            {
                return connection.InvokeAsync<System.DateTime?>("Document_GetLastDateAsync", documentTypeId, seriesId);
            }

            /// <summary>
            /// Argument order is seriesId, then destinationLocationId, then includeDeleted. This
            /// differs from Document_GetLastDateAsync, which takes documentTypeId first.
            /// </summary>
            public System.Threading.Tasks.Task<System.DateTime?> Document_GetLastUpdatedAtAsync(System.Guid? seriesId, System.Guid? destinationLocationId, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.DateTime?>("Document_GetLastUpdatedAtAsync", seriesId, destinationLocationId, includeDeleted);
            }

            /// <summary>
            /// The cutoff DateTime comes first, followed by the optional seriesId and
            /// destinationLocationId, the includes and the deleted flag. Five positional values
            /// must line up with the server method.
            /// </summary>
            public System.Threading.Tasks.Task<System.Collections.Generic.List<Shared.Data.Entities.Document>> Document_GetUpdatedSinceAsync(System.DateTime dateTime, System.Guid? seriesId, System.Guid? destinationLocationId, System.String[] includes, System.Boolean includeDeleted)
            {
                return connection.InvokeAsync<System.Collections.Generic.List<Shared.Data.Entities.Document>>("Document_GetUpdatedSinceAsync", dateTime, seriesId, destinationLocationId, includes, includeDeleted);
            }

            /// <summary>
            /// Document lookups declare nullable results. A missing id, barcode or related id can
            /// come back as null rather than as a fault.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Document?> Document_FindByIdAsync(System.Guid documentId, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Document?>("Document_FindByIdAsync", documentId, includes);
            }

            /// <summary>
            /// Searches by a barcode string instead of an id. The string is sent as given, with no
            /// trimming or validation on the client.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Document?> Document_FindByBarcodeAsync(System.String barcode, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Document?>("Document_FindByBarcodeAsync", barcode, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Document?> Document_FindByRelatedDocumentIdAsync(System.Guid id, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Document?>("Document_FindByRelatedDocumentIdAsync", id, includes);
            }

            public System.Threading.Tasks.Task<Shared.Common.PaginatedResult<Shared.Data.Entities.Document>> Document_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Common.PaginatedResult<Shared.Data.Entities.Document>>("Document_GetPaginatedAsync", pageNumber, pageSize, search, includes);
            }

            /// <summary>
            /// The last parameter is named includeProperties, but binding is positional, so it
            /// fills the same slot that includes fills in the other methods. The optional type and
            /// series ids come before the paging values.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Common.PaginatedResult<Shared.Data.Entities.Document>> Document_GetPaginatedOfTypeAndSeriesAsync(System.Guid? documentTypeId, System.Guid? seriesId, System.Int32 pageNumber, System.Int32 pageSize, System.String search, System.String[] includeProperties)
            {
                return connection.InvokeAsync<Shared.Common.PaginatedResult<Shared.Data.Entities.Document>>("Document_GetPaginatedOfTypeAndSeriesAsync", documentTypeId, seriesId, pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Unlike the Carrier and Customer versions, document navigation also requires a
            /// non-nullable document type id and series id ahead of the ordering list. This scopes
            /// the walk to one type and series.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Document?> Document_GetFirstAsync(System.Guid documentTypeId, System.Guid seriesId, System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Document>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Document?>("Document_GetFirstAsync", documentTypeId, seriesId, orderCriteria, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Document?> Document_GetLastAsync(System.Guid documentTypeId, System.Guid seriesId, System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Document>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Document?>("Document_GetLastAsync", documentTypeId, seriesId, orderCriteria, includes);
            }

            /// <summary>
            /// Sends five values in order: type id, series id, current id, order criteria and
            /// includes. Swapping the Guid arguments would not fail at compile time because all
            /// three are Guid.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Document?> Document_GetNextAsync(System.Guid documentTypeId, System.Guid seriesId, System.Guid currentId, System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Document>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Document?>("Document_GetNextAsync", documentTypeId, seriesId, currentId, orderCriteria, includes);
            }

            public System.Threading.Tasks.Task<Shared.Data.Entities.Document?> Document_GetPreviousAsync(System.Guid documentTypeId, System.Guid seriesId, System.Guid currentId, System.Collections.Generic.List<Shared.Data.Common.OrderCriterion<Shared.Data.Entities.Document>> orderCriteria, System.String[] includes)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Document?>("Document_GetPreviousAsync", documentTypeId, seriesId, currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Sends the document id and a status code string, and receives the updated document or
            /// null. The code string is passed unchecked, so any validation happens on the server.
            /// </summary>
            public System.Threading.Tasks.Task<Shared.Data.Entities.Document?> Document_SetDocumentStatusAsync(System.Guid documentId, System.String documentStatusCode)
            {
                return connection.InvokeAsync<Shared.Data.Entities.Document?>("Document_SetDocumentStatusAsync", documentId, documentStatusCode);
            }
    }

    private sealed partial class CallbackProviderRegistration : System.IDisposable
    {
        /// <summary>
        /// Disposes every registration in the set. Failures are collected and rethrown together so
        /// that one failing registration cannot leave the later ones active.
        /// </summary>
        public void Dispose()
        {
            // A null set means there is nothing left to dispose. Because the end of this method
            // sets the field to null, a second Dispose call returns here and does nothing.
            if (registrations == null) return;

            // The list is created only when the first failure occurs, so a run with no failures
            // allocates nothing and throws nothing.
            System.Collections.Generic.List<System.Exception>? exceptions = null;

            // Each registration is attempted in turn. The try/catch inside the loop keeps the loop
            // going after a failure.
            foreach (var registration in registrations)
            {
                try
                {
                    // For example, with three registrations where the second throws, the first and
                    // third are still disposed. The caller then gets one AggregateException
                    // holding a single inner exception.
                    registration.Dispose();
                }
                catch (System.Exception exception)
                {
                    // The list is allocated lazily on the first caught exception and reused for
                    // any later ones.
                    exceptions ??= new System.Collections.Generic.List<System.Exception>();
                    exceptions.Add(exception);
                }
            }

            // The field is cleared before any exception is thrown. Even a failing Dispose
            // therefore leaves the object in the disposed state, and it will not dispose the same
            // registrations again.
            registrations = null;
            // Reaching this point with a non-null list means at least one registration threw. Each
            // exception caught during the loop is in the list.
            if (exceptions != null)
            {
                // All failures are raised at once as one AggregateException. Its InnerExceptions
                // follow the order in which the registrations were enumerated.
                throw new System.AggregateException(exceptions);
            }
        }
    }
}
