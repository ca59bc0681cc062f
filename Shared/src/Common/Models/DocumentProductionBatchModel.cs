/*
 * Wraps a DocumentProductionBatch entity for binding. Each property reads straight from the entity
 * held by the base class and writes changes back through SetProperty. The two foreign-key ids have
 * private setters, so they change only when Document or ProductionBatch is assigned. That
 * assignment stores the navigation and then copies its Id.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class DocumentProductionBatchModel(DocumentProductionBatch documentProductionBatch)
    : BaseEntityModel<DocumentProductionBatch, DocumentProductionBatchModel>(documentProductionBatch),
        IFactory<DocumentProductionBatch, DocumentProductionBatchModel>
{
    public DocumentProductionBatchModel()
        : this(new DocumentProductionBatch()) { }

    public static DocumentProductionBatchModel New(DocumentProductionBatch e) => new(e);

    public Guid? Id => _entity.Id;
    public Guid? DocumentId
    {
        get => _entity.DocumentId;
        private set => SetProperty(_entity.DocumentId, value, _entity, (u, n) => u.DocumentId = n);
    }
    public Guid? ProductionBatchId
    {
        get => _entity.ProductionBatchId;
        private set => SetProperty(_entity.ProductionBatchId, value, _entity, (u, n) => u.ProductionBatchId = n);
    }
    public decimal Quantity
    {
        get => _entity.Quantity;
        set => SetProperty(_entity.Quantity, value, _entity, (u, n) => u.Quantity = n);
    }
    public Document Document
    {
        get => _entity.Document;
        set
        {
            SetProperty(_entity.Document, value, _entity, (u, n) => u.Document = n);
            // Runs after the navigation is stored so DocumentId stays in step with it; assigning
            // null to Document also sets DocumentId to null.
            DocumentId = value?.Id;
        }
    }
    public ProductionBatch ProductionBatch
    {
        get => _entity.ProductionBatch;
        set
        {
            SetProperty(_entity.ProductionBatch, value, _entity, (u, n) => u.ProductionBatch = n);
            // Same pairing as Document: the id follows the navigation and becomes null when it is
            // cleared.
            ProductionBatchId = value?.Id;
        }
    }
}
