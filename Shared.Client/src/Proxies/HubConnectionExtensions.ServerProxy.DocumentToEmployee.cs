using Microsoft.AspNetCore.SignalR.Client;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Interfaces;
using System.Threading.Tasks;

namespace Shared.Client.Proxies
{
    public static partial class HubConnectionExtensions
    {
        /// <summary>
        /// Generated proxy implementation of <see cref="IApiHub"/> for the server.
        /// </summary>
        private sealed partial class GeneratedIApiHub : IApiHub
        {
            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Document_SaveDocumentAsync"/> hub method.
            /// </summary>
            /// <param name="document">A parameter.</param>
            /// <returns>A <see cref="Task{Document}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Document> Document_SaveDocumentAsync(global::Shared.Data.Entities.Document document)
                => connection.InvokeAsync<Document>("Document_SaveDocumentAsync", document);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentLine_GetByDocumentIdAsync"/> hub method.
            /// </summary>
            /// <param name="documentId">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentLine)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentLine>> DocumentLine_GetByDocumentIdAsync(global::System.Guid documentId, string[] includes)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentLine>>("DocumentLine_GetByDocumentIdAsync", documentId, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentLine_AddAsync"/> hub method.
            /// </summary>
            /// <param name="documentLine">A parameter.</param>
            /// <returns>A <see cref="Task{DocumentLine}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.DocumentLine> DocumentLine_AddAsync(global::Shared.Data.Entities.DocumentLine documentLine)
                => connection.InvokeAsync<DocumentLine>("DocumentLine_AddAsync", documentLine);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentLine_UpdateAsync"/> hub method.
            /// </summary>
            /// <param name="documentLine">A parameter.</param>
            /// <returns>A <see cref="Task{DocumentLine}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.DocumentLine> DocumentLine_UpdateAsync(global::Shared.Data.Entities.DocumentLine documentLine)
                => connection.InvokeAsync<DocumentLine>("DocumentLine_UpdateAsync", documentLine);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentLineAllocation_GetByDocumentLineIdAsync"/> hub method.
            /// </summary>
            /// <param name="documentLineId">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentLineAllocation)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentLineAllocation>> DocumentLineAllocation_GetByDocumentLineIdAsync(global::System.Guid documentLineId, string[] includes)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentLineAllocation>>("DocumentLineAllocation_GetByDocumentLineIdAsync", documentLineId, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentType_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentType)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentType>> DocumentType_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentType>>("DocumentType_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentType_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentType)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentType>> DocumentType_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentType>>("DocumentType_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentStatus_FindByCodeAsync"/> hub method.
            /// </summary>
            /// <param name="code">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{DocumentStatus}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.DocumentStatus> DocumentStatus_FindByCodeAsync(string code, string[] includes)
                => connection.InvokeAsync<DocumentStatus>("DocumentStatus_FindByCodeAsync", code, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentStatus_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentStatus)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentStatus>> DocumentStatus_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentStatus>>("DocumentStatus_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentStatus_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentStatus)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentStatus>> DocumentStatus_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentStatus>>("DocumentStatus_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentTypeDocumentStatusMapping_FindByIdAsync"/> hub method.
            /// </summary>
            /// <param name="id">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{DocumentTypeDocumentStatusMapping}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.DocumentTypeDocumentStatusMapping> DocumentTypeDocumentStatusMapping_FindByIdAsync(global::System.Guid id, string[] includes)
                => connection.InvokeAsync<DocumentTypeDocumentStatusMapping>("DocumentTypeDocumentStatusMapping_FindByIdAsync", id, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentTypeDocumentStatusMapping_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentTypeDocumentStatusMapping)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentTypeDocumentStatusMapping>>("DocumentTypeDocumentStatusMapping_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync"/> hub method.
            /// </summary>
            /// <param name="documentTypeId">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentTypeDocumentStatusMapping)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync(global::System.Guid documentTypeId, string[] includes)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentTypeDocumentStatusMapping>>("DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync", documentTypeId, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(DocumentTypeDocumentStatusMapping)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.DocumentTypeDocumentStatusMapping>>("DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_FindByIdAsync"/> hub method.
            /// </summary>
            /// <param name="seriesId">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Driver}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Driver> Driver_FindByIdAsync(global::System.Guid seriesId, string[] includes)
                => connection.InvokeAsync<Driver>("Driver_FindByIdAsync", seriesId, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(Driver)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Driver>> Driver_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Driver>>("Driver_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(Driver)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Driver>> Driver_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Driver>>("Driver_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_GetPaginatedAsync"/> hub method.
            /// </summary>
            /// <param name="pageNumber">A parameter.</param>
            /// <param name="pageSize">A parameter.</param>
            /// <param name="search">A parameter.</param>
            /// <param name="includeProperties">A parameter.</param>
            /// <returns>A <see cref="Task{PaginatedResult(Driver)}"/> representing the result of the asynchronous operation.</returns>
            public Task<PaginatedResult<Driver>> Driver_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includeProperties)
                => connection.InvokeAsync<PaginatedResult<Driver>>("Driver_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_GetFirstAsync"/> hub method.
            /// </summary>
            /// <param name="orderCriteria">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Driver}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Driver> Driver_GetFirstAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Driver>> orderCriteria, string[] includes)
                => connection.InvokeAsync<Driver>("Driver_GetFirstAsync", orderCriteria, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_GetLastAsync"/> hub method.
            /// </summary>
            /// <param name="orderCriteria">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Driver}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Driver> Driver_GetLastAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Driver>> orderCriteria, string[] includes)
                => connection.InvokeAsync<Driver>("Driver_GetLastAsync", orderCriteria, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_GetNextAsync"/> hub method.
            /// </summary>
            /// <param name="currentId">A parameter.</param>
            /// <param name="orderCriteria">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Driver}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Driver> Driver_GetNextAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Driver>> orderCriteria, string[] includes)
                => connection.InvokeAsync<Driver>("Driver_GetNextAsync", currentId, orderCriteria, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_GetPreviousAsync"/> hub method.
            /// </summary>
            /// <param name="currentId">A parameter.</param>
            /// <param name="orderCriteria">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Driver}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Driver> Driver_GetPreviousAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.Driver>> orderCriteria, string[] includes)
                => connection.InvokeAsync<Driver>("Driver_GetPreviousAsync", currentId, orderCriteria, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_AddAsync"/> hub method.
            /// </summary>
            /// <param name="driver">A parameter.</param>
            /// <returns>A <see cref="Task{Driver}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Driver> Driver_AddAsync(global::Shared.Data.Entities.Driver driver)
                => connection.InvokeAsync<Driver>("Driver_AddAsync", driver);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_UpdateAsync"/> hub method.
            /// </summary>
            /// <param name="driver">A parameter.</param>
            /// <returns>A <see cref="Task{Driver}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Driver> Driver_UpdateAsync(global::Shared.Data.Entities.Driver driver)
                => connection.InvokeAsync<Driver>("Driver_UpdateAsync", driver);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_DeleteAsync"/> hub method.
            /// </summary>
            /// <param name="driver">A parameter.</param>
            /// <returns>A <see cref="Task{Bool}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Boolean> Driver_DeleteAsync(global::Shared.Data.Entities.Driver driver)
                => connection.InvokeAsync<global::System.Boolean>("Driver_DeleteAsync", driver);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Driver_SaveManyAsync"/> hub method.
            /// </summary>
            /// <param name="drivers">A parameter.</param>
            /// <returns>A <see cref="Task{ValueTuple(Int,Int)}"/> representing the result of the asynchronous operation.</returns>
            public Task<(int, int)> Driver_SaveManyAsync(global::System.Collections.Generic.List<global::Shared.Data.Entities.Driver> drivers)
                => connection.InvokeAsync<(int Success, int Updated)>("Driver_SaveManyAsync", drivers);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderType_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGraderType)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderType>> EggGraderType_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderType>>("EggGraderType_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderType_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGraderType)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderType>> EggGraderType_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderType>>("EggGraderType_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderType_FindByIdAsync"/> hub method.
            /// </summary>
            /// <param name="id">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggGraderType}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGraderType> EggGraderType_FindByIdAsync(global::System.Guid id, string[] includes)
                => connection.InvokeAsync<EggGraderType>("EggGraderType_FindByIdAsync", id, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProductionSystemMapping_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGraderProductionSystemMapping)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProductionSystemMapping>>("EggGraderProductionSystemMapping_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProductionSystemMapping_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGraderProductionSystemMapping)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProductionSystemMapping>>("EggGraderProductionSystemMapping_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProductionSystemMapping_FindByIdAsync"/> hub method.
            /// </summary>
            /// <param name="id">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggGraderProductionSystemMapping}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_FindByIdAsync(global::System.Guid id, string[] includes)
                => connection.InvokeAsync<EggGraderProductionSystemMapping>("EggGraderProductionSystemMapping_FindByIdAsync", id, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProductionSystemMapping_GetByEggGraderIdAsync"/> hub method.
            /// </summary>
            /// <param name="id">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGraderProductionSystemMapping)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetByEggGraderIdAsync(global::System.Guid id, string[] includes)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProductionSystemMapping>>("EggGraderProductionSystemMapping_GetByEggGraderIdAsync", id, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProductionSystemMapping_AddAsync"/> hub method.
            /// </summary>
            /// <param name="eggGraderProductionSystemMapping">A parameter.</param>
            /// <returns>A <see cref="Task{EggGraderProductionSystemMapping}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_AddAsync(global::Shared.Data.Entities.EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
                => connection.InvokeAsync<EggGraderProductionSystemMapping>("EggGraderProductionSystemMapping_AddAsync", eggGraderProductionSystemMapping);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProductionSystemMapping_UpdateAsync"/> hub method.
            /// </summary>
            /// <param name="eggGraderProductionSystemMapping">A parameter.</param>
            /// <returns>A <see cref="Task{EggGraderProductionSystemMapping}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_UpdateAsync(global::Shared.Data.Entities.EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
                => connection.InvokeAsync<EggGraderProductionSystemMapping>("EggGraderProductionSystemMapping_UpdateAsync", eggGraderProductionSystemMapping);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProductionSystemMapping_DeleteAsync"/> hub method.
            /// </summary>
            /// <param name="eggGraderProductionSystemMapping">A parameter.</param>
            /// <returns>A <see cref="Task{Bool}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Boolean> EggGraderProductionSystemMapping_DeleteAsync(global::Shared.Data.Entities.EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
                => connection.InvokeAsync<global::System.Boolean>("EggGraderProductionSystemMapping_DeleteAsync", eggGraderProductionSystemMapping);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrader_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGrader)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGrader>> EggGrader_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGrader>>("EggGrader_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrader_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGrader)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGrader>> EggGrader_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGrader>>("EggGrader_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrader_GetPaginatedAsync"/> hub method.
            /// </summary>
            /// <param name="pageNumber">A parameter.</param>
            /// <param name="pageSize">A parameter.</param>
            /// <param name="search">A parameter.</param>
            /// <param name="includeProperties">A parameter.</param>
            /// <returns>A <see cref="Task{PaginatedResult(EggGrader)}"/> representing the result of the asynchronous operation.</returns>
            public Task<PaginatedResult<EggGrader>> EggGrader_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includeProperties)
                => connection.InvokeAsync<PaginatedResult<EggGrader>>("EggGrader_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrader_FindByIdAsync"/> hub method.
            /// </summary>
            /// <param name="id">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggGrader}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGrader> EggGrader_FindByIdAsync(global::System.Guid id, string[] includes)
                => connection.InvokeAsync<EggGrader>("EggGrader_FindByIdAsync", id, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrader_FindByCodeAsync"/> hub method.
            /// </summary>
            /// <param name="code">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggGrader}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGrader> EggGrader_FindByCodeAsync(string code, string[] includes)
                => connection.InvokeAsync<EggGrader>("EggGrader_FindByCodeAsync", code, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrader_AddAsync"/> hub method.
            /// </summary>
            /// <param name="eggGrader">A parameter.</param>
            /// <returns>A <see cref="Task{EggGrader}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGrader> EggGrader_AddAsync(global::Shared.Data.Entities.EggGrader eggGrader)
                => connection.InvokeAsync<EggGrader>("EggGrader_AddAsync", eggGrader);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrader_UpdateAsync"/> hub method.
            /// </summary>
            /// <param name="eggGrader">A parameter.</param>
            /// <returns>A <see cref="Task{EggGrader}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGrader> EggGrader_UpdateAsync(global::Shared.Data.Entities.EggGrader eggGrader)
                => connection.InvokeAsync<EggGrader>("EggGrader_UpdateAsync", eggGrader);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrader_DeleteAsync"/> hub method.
            /// </summary>
            /// <param name="eggGrader">A parameter.</param>
            /// <returns>A <see cref="Task{Bool}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Boolean> EggGrader_DeleteAsync(global::Shared.Data.Entities.EggGrader eggGrader)
                => connection.InvokeAsync<global::System.Boolean>("EggGrader_DeleteAsync", eggGrader);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProduct_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGraderProduct)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProduct>> EggGraderProduct_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProduct>>("EggGraderProduct_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProduct_GetByEggGraderIdAsync"/> hub method.
            /// </summary>
            /// <param name="eggGraderId">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGraderProduct)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProduct>> EggGraderProduct_GetByEggGraderIdAsync(global::System.Guid eggGraderId, string[] includes)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGraderProduct>>("EggGraderProduct_GetByEggGraderIdAsync", eggGraderId, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGraderProduct_SaveAsync"/> hub method.
            /// </summary>
            /// <param name="eggGraderProduct">A parameter.</param>
            /// <returns>A <see cref="Task{EggGraderProduct}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggGraderProduct> EggGraderProduct_SaveAsync(global::Shared.Data.Entities.EggGraderProduct eggGraderProduct)
                => connection.InvokeAsync<EggGraderProduct>("EggGraderProduct_SaveAsync", eggGraderProduct);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggDefect_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggDefect)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggDefect>> EggDefect_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggDefect>>("EggDefect_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggGrade_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggGrade)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGrade>> EggGrade_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggGrade>>("EggGrade_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggProductionSystem_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggProductionSystem)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggProductionSystem>> EggProductionSystem_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggProductionSystem>>("EggProductionSystem_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggProductionSystem_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggProductionSystem)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggProductionSystem>> EggProductionSystem_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggProductionSystem>>("EggProductionSystem_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggSize_FindByIdAsync"/> hub method.
            /// </summary>
            /// <param name="id">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggSize}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggSize> EggSize_FindByIdAsync(global::System.Guid id, string[] includes)
                => connection.InvokeAsync<EggSize>("EggSize_FindByIdAsync", id, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggSize_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(EggSize)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggSize>> EggSize_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.EggSize>>("EggSize_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggSize_GetFirstAsync"/> hub method.
            /// </summary>
            /// <param name="orderCriteria">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggSize}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggSize> EggSize_GetFirstAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.EggSize>> orderCriteria, string[] includes)
                => connection.InvokeAsync<EggSize>("EggSize_GetFirstAsync", orderCriteria, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggSize_GetLastAsync"/> hub method.
            /// </summary>
            /// <param name="orderCriteria">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggSize}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggSize> EggSize_GetLastAsync(global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.EggSize>> orderCriteria, string[] includes)
                => connection.InvokeAsync<EggSize>("EggSize_GetLastAsync", orderCriteria, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggSize_GetNextAsync"/> hub method.
            /// </summary>
            /// <param name="currentId">A parameter.</param>
            /// <param name="orderCriteria">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggSize}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggSize> EggSize_GetNextAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.EggSize>> orderCriteria, string[] includes)
                => connection.InvokeAsync<EggSize>("EggSize_GetNextAsync", currentId, orderCriteria, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggSize_GetPreviousAsync"/> hub method.
            /// </summary>
            /// <param name="currentId">A parameter.</param>
            /// <param name="orderCriteria">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{EggSize}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggSize> EggSize_GetPreviousAsync(global::System.Guid currentId, global::System.Collections.Generic.List<global::Shared.Data.Common.OrderCriterion<global::Shared.Data.Entities.EggSize>> orderCriteria, string[] includes)
                => connection.InvokeAsync<EggSize>("EggSize_GetPreviousAsync", currentId, orderCriteria, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.EggSize_SaveAsync"/> hub method.
            /// </summary>
            /// <param name="eggSize">A parameter.</param>
            /// <returns>A <see cref="Task{EggSize}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.EggSize> EggSize_SaveAsync(global::Shared.Data.Entities.EggSize eggSize)
                => connection.InvokeAsync<EggSize>("EggSize_SaveAsync", eggSize);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Employee_FindByIdAsync"/> hub method.
            /// </summary>
            /// <param name="id">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Employee}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Employee> Employee_FindByIdAsync(global::System.Guid id, string[] includes)
                => connection.InvokeAsync<Employee>("Employee_FindByIdAsync", id, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Employee_FindByCodeAsync"/> hub method.
            /// </summary>
            /// <param name="code">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{Employee}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::Shared.Data.Entities.Employee> Employee_FindByCodeAsync(string code, string[] includes)
                => connection.InvokeAsync<Employee>("Employee_FindByCodeAsync", code, includes);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Employee_GetUpdatedSinceAsync"/> hub method.
            /// </summary>
            /// <param name="dateTime">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(Employee)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Employee>> Employee_GetUpdatedSinceAsync(global::System.DateTime dateTime, string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Employee>>("Employee_GetUpdatedSinceAsync", dateTime, includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Employee_GetAllAsync"/> hub method.
            /// </summary>
            /// <param name="includes">A parameter.</param>
            /// <param name="includeDeleted">A parameter.</param>
            /// <returns>A <see cref="Task{Collection(Employee)}"/> representing the result of the asynchronous operation.</returns>
            public Task<global::System.Collections.Generic.List<global::Shared.Data.Entities.Employee>> Employee_GetAllAsync(string[] includes, bool includeDeleted)
                => connection.InvokeAsync<global::System.Collections.Generic.List<global::Shared.Data.Entities.Employee>>("Employee_GetAllAsync", includes, includeDeleted);

            /// <summary>
            /// Invokes the <see cref="Shared.Interfaces.IApiHub.Employee_GetPaginatedAsync"/> hub method.
            /// </summary>
            /// <param name="pageNumber">A parameter.</param>
            /// <param name="pageSize">A parameter.</param>
            /// <param name="search">A parameter.</param>
            /// <param name="includes">A parameter.</param>
            /// <returns>A <see cref="Task{PaginatedResult(Employee)}"/> representing the result of the asynchronous operation.</returns>
            public Task<PaginatedResult<Employee>> Employee_GetPaginatedAsync(int pageNumber, int pageSize, string search, string[] includes)
                => connection.InvokeAsync<PaginatedResult<Employee>>("Employee_GetPaginatedAsync", pageNumber, pageSize, search, includes);
        }
    }
}
