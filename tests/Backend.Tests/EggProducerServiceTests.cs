using System.Reflection;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Interfaces;
using Shared.Services;

namespace Backend.Tests;

public class EggProducerServiceTests
{
    /// <summary>Interface fake: GetAllAsync returns the given list and records its first argument; anything else throws.</summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        private object? _result;
        private Action<object?>? _onGetAll;

        public static T Create<TItem>(List<TItem> list, Action<object?>? onGetAll = null)
        {
            T proxy = Create<T, Fake<T>>();
            ((Fake<T>)(object)proxy)._result = Task.FromResult(list);
            ((Fake<T>)(object)proxy)._onGetAll = onGetAll;
            return proxy;
        }

        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            if (method!.Name != "GetAllAsync")
                throw new NotImplementedException(method.Name);
            _onGetAll?.Invoke(args![0]);
            return _result;
        }
    }

    private readonly EggProductionSystem _system1 = new() { Id = Guid.NewGuid(), Code = "1" };
    private readonly EggProductionSystem _system2 = new() { Id = Guid.NewGuid(), Code = "2" };
    private LocationFilter? _locationFilter;

    private EggProducerService CreateService()
    {
        var farm = new Location { Name = "Quinta" };
        var locations = new List<Location>
        {
            new() { Name = "Pavilhão 1", EggProducerCode = "1PT0001", Parent = farm },
            new() { Name = "Sem pai", EggProducerCode = "1PT0002" },
            new() { Name = "Pai apagado", EggProducerCode = "1PT0003", Parent = new Location { IsDeleted = true } },
            new() { Name = "Código inválido", EggProducerCode = "1pt0004", Parent = farm },
        };
        var supplier = new Supplier { Name = "Fornecedor" };
        supplier.SupplierLayingHouses = [new SupplierLayingHouse { EggProducerCode = "2PT0005", Supplier = supplier }];
        var suppliers = new List<Supplier> { supplier, new() { Name = "Sem pavilhões", SupplierLayingHouses = null } };

        return new EggProducerService(
            Fake<IEggProductionSystemService>.Create(new List<EggProductionSystem> { _system1, _system2 }),
            Fake<ILocationService>.Create(locations, f => _locationFilter = (LocationFilter?)f),
            Fake<ISupplierService>.Create(suppliers));
    }

    [Fact]
    public async Task Lists_internal_and_external_producers_with_their_production_system()
    {
        var producers = await CreateService().GetAllAsync();

        // Parentless, deleted-parent and invalid-code producers are dropped.
        Assert.Equal(["1PT0001", "2PT0005"], producers.Select(p => p.Code));
        var @internal = producers[0];
        Assert.Equal((EggProducerTypeCode.Internal, "Pavilhão 1", _system1), (@internal.EggProducerTypeCode, @internal.Location!.Name, @internal.EggProductionSystem));
        var external = producers[1];
        Assert.Equal((EggProducerTypeCode.External, "Fornecedor", _system2), (external.EggProducerTypeCode, external.Supplier!.Name, external.EggProductionSystem));
        Assert.True(_locationFilter!.ProducesEggs);
    }

    [Theory]
    [InlineData(EggProducerTypeCode.Internal, "1PT0001")]
    [InlineData(EggProducerTypeCode.External, "2PT0005")]
    public async Task Type_filter_selects_one_source(EggProducerTypeCode type, string expectedCode)
    {
        var producers = await CreateService().GetAllAsync(new EggProducerFilter { EggProducerTypeCode = type });

        Assert.Equal([expectedCode], producers.Select(p => p.Code));
    }

    [Fact]
    public async Task Production_system_filter_keeps_matching_producers_and_rejects_unknown_ids()
    {
        var service = CreateService();
        var locationIds = new List<Guid> { Guid.NewGuid() };

        var producers = await service.GetAllAsync(new EggProducerFilter { EggProductionSystemId = _system2.Id, LocationIds = locationIds });

        Assert.Equal(["2PT0005"], producers.Select(p => p.Code));
        Assert.Same(locationIds, _locationFilter!.Ids);
        await Assert.ThrowsAsync<InvalidOperationException>(() => service.GetAllAsync(new EggProducerFilter { EggProductionSystemId = Guid.NewGuid() }));
    }
}
