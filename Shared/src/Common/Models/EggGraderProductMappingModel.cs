/*
 * Wraps an egg grader product mapping entity for data binding. The four id properties only read
 * from the entity. The two navigation setters write both the related object and its id into the
 * same entity instance, so GetEggGraderProductMapping returns an entity that already holds every
 * edit. The three collections are separate from the entity, and this class never fills or reads
 * them.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;

public class EggGraderProductMappingModel : ObservableValidator
{
    private readonly EggGraderProductMapping _eggGraderProductMapping;

    public EggGraderProductMappingModel() : this(new EggGraderProductMapping())
    {
    }

    /// <summary>
    /// These collections exist only on the model, so adding to them changes nothing in the wrapped
    /// mapping.
    /// </summary>
    public ObservableCollection<EggGraderLayingHouse> LayingHouses { get; } = new();
    public ObservableCollection<EggGraderProduct> EggGraderProducts { get; } = new();
    public ObservableCollection<EggGraderProductMapping> EggGraderProductMappings { get; } = new();

    public EggGraderProductMappingModel(EggGraderProductMapping eggGraderProductMapping)
    {
        _eggGraderProductMapping = eggGraderProductMapping;
    }

    public EggGraderProductMapping GetEggGraderProductMapping()
    {
        return _eggGraderProductMapping;
    }

    public Guid? Id
    {
        get => (_eggGraderProductMapping).Id;
    }

    public Guid? EggGraderId
    {
        get => _eggGraderProductMapping.EggGraderId;
    }

    public Guid? EggGraderProductId
    {
        get => _eggGraderProductMapping.EggGraderProductId;
    }

    public Guid? ProductId
    {
        get => _eggGraderProductMapping.ProductId;
    }

    public EggGraderProduct? EggGraderProduct
    {
        get => _eggGraderProductMapping.EggGraderProduct;
        set
        {
            // SetProperty compares the old and new values. Only when they differ does it run the
            // callback on the entity and raise change notifications.
            SetProperty(_eggGraderProductMapping.EggGraderProduct, value, _eggGraderProductMapping, (u, n) => { u.EggGraderProduct = n; });
            // Keeps EggGraderProductId in step with the object, and sets it to null when the
            // product is cleared; its notification is raised under the EggGraderProduct name, not
            // EggGraderProductId.
            SetProperty(_eggGraderProductMapping.EggGraderProductId, value?.Id, _eggGraderProductMapping, (u, n) => { u.EggGraderProductId = n; }, nameof(EggGraderProduct));
        }
    }

    public Product? Product
    {
        get => _eggGraderProductMapping.Product;
        set
        {
            SetProperty(_eggGraderProductMapping.Product, value, _eggGraderProductMapping, (u, n) => { u.Product = n; });
            // Same pairing as EggGraderProduct: setting Product also sets or clears ProductId,
            // with the notification raised under Product.
            SetProperty(_eggGraderProductMapping.ProductId, value?.Id, _eggGraderProductMapping, (u, n) => { u.ProductId = n; }, nameof(Product));
        }
    }

}
