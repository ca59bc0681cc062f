/*
 * Wraps a DocumentLine entity in an observable model whose properties read from and write to the
 * entity through SetProperty, so bound views and the entity stay in step. Setting a navigation
 * object (document, origin, product, packaging, unit) also writes the matching id, and setting the
 * product or unit copies some of its text fields onto the line. Quantity and packaging changes
 * raise notifications for the derived contained-quantity values. The allocation collection is
 * built from the entity's list when the model is constructed.
 */
using System;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Common.Models;
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Shared.Common.Models;

public partial class DocumentLineModel : BaseEntityModel<DocumentLine, DocumentLineModel>, IFactory<DocumentLine, DocumentLineModel>
{
    /// <summary>
    /// Selection state lives only on the model, not on the entity; the toolkit source generator
    /// turns this field into an observable IsSelected property.
    /// </summary>
    [ObservableProperty]
    private bool isSelected;
    /// <summary>
    /// Starts from a fresh, empty entity so a new line can be built up through the property
    /// setters.
    /// </summary>
    public DocumentLineModel() : this(new DocumentLine())
    {
    }

    public ObservableCollection<DocumentLineAllocationModel> DocumentLineAllocations { get; } = [];

    public DocumentLineModel(DocumentLine documentLine) : base(documentLine)
    {
        // Gives the entity an empty list when it has none, so SyncCollection always receives a
        // list.
        documentLine.DocumentLineAllocations ??= [];
        SyncCollection(documentLine.DocumentLineAllocations, DocumentLineAllocations);
    }

    public static DocumentLineModel New(DocumentLine e) => new(e);

    public Guid? Id => _entity.Id;

    /// <summary>
    /// The setter is private: the id changes only through the Document setter, which keeps the id
    /// and the navigation object matching.
    /// </summary>
    public Guid? DocumentId { get => _entity.DocumentId; private set => SetProperty(_entity.DocumentId, value, _entity, (u, n) => u.DocumentId = n); }

    public DocumentLineType DocumentLineType { get => _entity.DocumentLineType; set => SetProperty(_entity.DocumentLineType, value, _entity, (u, n) => u.DocumentLineType = n); }
    public int LineNumber { get => _entity.LineNumber; set => SetProperty(_entity.LineNumber, value, _entity, (u, n) => u.LineNumber = n); }

    public Guid? OriginDocumentId { get => _entity.OriginDocumentId; private set => SetProperty(_entity.OriginDocumentId, value, _entity, (u, n) => u.OriginDocumentId = n); }
    public int OriginDocumentLineNumber { get => _entity.OriginDocumentLineNumber; set => SetProperty(_entity.OriginDocumentLineNumber, value, _entity, (u, n) => u.OriginDocumentLineNumber = n); }
    public Guid? OriginDocumentLineId { get => _entity.OriginDocumentLineId; private set => SetProperty(_entity.OriginDocumentLineId, value, _entity, (u, n) => u.OriginDocumentLineId = n); }

    public Guid? ProductId { get => _entity.ProductId; private set => SetProperty(_entity.ProductId, value, _entity, (u, n) => u.ProductId = n); }
    public Guid? ProductPackagingId { get => _entity.ProductPackagingId; private set => SetProperty(_entity.ProductPackagingId, value, _entity, (u, n) => u.ProductPackagingId = n); }
    
    public string Description
    {
        // For egg input component lines the getter returns a fixed text whatever is stored, while
        // the setter still writes the entity's own description.
        get => DocumentLineType == DocumentLineType.EggInputComponent ? "Ovos" : _entity.Description;
        set => SetProperty(_entity.Description, value, _entity, (u, n) => u.Description = n);
    }
    public string ProductReference { get => _entity.ProductReference; set => SetProperty(_entity.ProductReference, value, _entity, (u, n) => u.ProductReference = n); }

    public decimal OrderedQuantity { get => _entity.OrderedQuantity; set => SetProperty(_entity.OrderedQuantity, value, _entity, (u, n) => u.OrderedQuantity = n); }

    public decimal Quantity
    {
        get => _entity.Quantity;
        set
        {
            // SetProperty returns true only when the value actually changed, so the dependent
            // notifications fire only then.
            if (SetProperty(_entity.Quantity, value, _entity, (u, n) => u.Quantity = n))
            {
                OnPropertyChanged(nameof(ContainedQuantity));
                OnPropertyChanged(nameof(ContainedQuantityDescription));
            }
        }
    }
    
    public Guid? UOMId { get => _entity.UOMId; private set => SetProperty(_entity.UOMId, value, _entity, (u, n) => u.UOMId = n); }
    public string UOMName { get => _entity.UOMName; set => SetProperty(_entity.UOMName, value, _entity, (u, n) => u.UOMName = n); }
    public string UOMAbbreviation { get => _entity.UOMAbbreviation; set => SetProperty(_entity.UOMAbbreviation, value, _entity, (u, n) => u.UOMAbbreviation = n); }

    public string SSCC { get => _entity.SSCC; set => SetProperty(_entity.SSCC, value, _entity, (u, n) => u.SSCC = n); }
    public string GTIN { get => _entity.GTIN; set => SetProperty(_entity.GTIN, value, _entity, (u, n) => u.GTIN = n); }

    /// <summary>
    /// Assigning null clears DocumentId as well, because value?.Id is null.
    /// </summary>
    public Document Document { get => _entity.Document; set { if (SetProperty(_entity.Document, value, _entity, (u, n) => u.Document = n)) { DocumentId = value?.Id; } } }

    public Document OriginDocument { get => _entity.OriginDocument; set { if (SetProperty(_entity.OriginDocument, value, _entity, (u, n) => u.OriginDocument = n)) { OriginDocumentId = value?.Id; } } }

    public DocumentLine OriginDocumentLine { get => _entity.OriginDocumentLine; set { if (SetProperty(_entity.OriginDocumentLine, value, _entity, (u, n) => u.OriginDocumentLine = n)) { OriginDocumentLineId = value?.Id; } } }

    public Product Product
    {
        get => _entity.Product;
        set
        {
            if (SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n))
            {
                ProductId = value?.Id;
                // A product change overwrites any description and reference typed earlier, falling
                // back to empty strings when the product is null.
                Description = value?.Name ?? "";
                ProductReference = value?.Reference ?? "";
                OnPropertyChanged(nameof(HasPackagings));
            }
        }
    }

    public ProductPackaging ProductPackaging
    {
        get => _entity.ProductPackaging;
        set
        {
            if (SetProperty(_entity.ProductPackaging, value, _entity, (u, n) => u.ProductPackaging = n))
            {
                ProductPackagingId = value?.Id; 
                OnPropertyChanged(nameof(ContainedQuantity));
                OnPropertyChanged(nameof(ContainedQuantityDescription));
            }
        }
    }

    /// <summary>
    /// Sets UOMId and UOMName together with the unit; a null unit leaves an empty name.
    /// </summary>
    public UOM UOM { get => _entity.UOM; set { if (SetProperty(_entity.UOM, value, _entity, (u, n) => u.UOM = n)) { UOMId = value?.Id; UOMName = value?.Name ?? ""; } } }

    /// <summary>
    /// A null product or packaging list makes the lifted comparison false rather than throwing.
    /// </summary>
    public bool HasPackagings => Product?.ProductPackagings?.Count > 0;
    public bool IsEggInputComponent => DocumentLineType == DocumentLineType.EggInputComponent;

    /// <summary>
    /// Example: quantity 3, packaging quantity 12 and unit factor 1000 give 3 * 12 / 1000 = 0.036.
    /// Without a packaging the result is 0; without a unit the divisor is 1; a factor of 0 throws
    /// DivideByZeroException.
    /// </summary>
    public decimal ContainedQuantity => Quantity * (ProductPackaging?.Quantity ?? 0) / (Product?.UOM?.Factor ?? 1);
    /// <summary>
    /// The format prints up to five decimals, so 0.036 shows as "0.036" followed by the product
    /// unit's abbreviation; zero or negative amounts give an empty string.
    /// </summary>
    public string ContainedQuantityDescription => ContainedQuantity > 0 ? $"{ContainedQuantity:0.#####} {Product?.UOM?.Abbreviation ?? string.Empty}" : string.Empty;
}
