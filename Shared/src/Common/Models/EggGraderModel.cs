/*
 * Wraps an EggGrader entity for editing: scalar properties read from and write through to the
 * entity, and three observable collections mirror its child lists. The constructor fills each
 * collection from the entity first and only then subscribes its handler, so the initial load is
 * not echoed back into the entity. After that, each add or remove on a collection is applied to
 * the matching entity list. Track-to-lane routing is stored on the entity as one delimited string
 * and exposed as dictionaries keyed by track group or by track.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Data model representing the properties of the <see cref="EggGrader"/>.
/// </summary>
public class EggGraderModel : ObservableValidator
{
    /// <summary>
    /// Constructor to handle creation of a new Model without trying to map from existing.
    /// </summary>
    public EggGraderModel() : this(new EggGrader())
    {
    }

    public ObservableCollection<EggGraderLayingHouse> LayingHouses { get; } = [];
    public ObservableCollection<EggGraderProduct> EggGraderProducts { get; } = [];
    /// <summary>
    /// Holds models rather than entities; its handler unwraps each model through
    /// GetEggGraderProductMapping before touching the entity list.
    /// </summary>
    public ObservableCollection<EggGraderProductMappingModel> EggGraderProductMappings { get; } = [];

    public EggGraderModel(EggGrader eggGrader)
    {
        _eggGrader = eggGrader;

        LayingHouses.Clear();

        foreach (var item in _eggGrader.LayingHouses ?? [])
        {
            LayingHouses.Add(item);
        }

        LayingHouses.CollectionChanged += LayingHouses_CollectionChanged;

        EggGraderProducts.Clear();
        foreach (var item in _eggGrader.EggGraderProducts ?? [])
        {
            EggGraderProducts.Add(item);
        }

        EggGraderProducts.CollectionChanged += EggGraderProducts_CollectionChanged;

        EggGraderProductMappings.Clear();
        foreach (var item in _eggGrader.EggGraderProductMappings ?? [])
        {
            // Each entity mapping is wrapped in a new model, so the collection and the entity list
            // refer to the same underlying mapping objects.
            EggGraderProductMappings.Add(new EggGraderProductMappingModel(item));
        }

        EggGraderProductMappings.CollectionChanged += EggGraderProductMappings_CollectionChanged;
    }

    /// <summary>
    /// Mirrors changes to LayingHouses onto the entity list, creating that list first if the entity
    /// had none. A Replace event carries both NewItems and OldItems, so the new item is added and
    /// the old one removed. A Clear raises a Reset with neither list set, so the entity list is
    /// left unchanged by it.
    /// </summary>
    private void LayingHouses_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _eggGrader.LayingHouses ??= [];

        if (e.NewItems is not null)
        {
            foreach (var item in e.NewItems)
            {
                if (item is not EggGraderLayingHouse eggGraderLayingHouse) continue;
                _eggGrader.LayingHouses.Add(eggGraderLayingHouse);
            }
        }

        if (e.OldItems is not null)
        {
            foreach (var item in e.OldItems)
            {
                if (item is not EggGraderLayingHouse eggGraderLayingHouse) continue;
                _eggGrader.LayingHouses.Remove(eggGraderLayingHouse);
            }
        }
    }

    /// <summary>
    /// Same mirroring as for LayingHouses, applied to EggGraderProducts and its entity list.
    /// </summary>
    private void EggGraderProducts_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _eggGrader.EggGraderProducts ??= [];

        if (e.NewItems is not null)
        {
            foreach (var item in e.NewItems)
            {
                if (item is not EggGraderProduct eggGraderProduct) continue;
                _eggGrader.EggGraderProducts.Add(eggGraderProduct);
            }
        }

        if (e.OldItems is not null)
        {
            foreach (var item in e.OldItems)
            {
                if (item is not EggGraderProduct eggGraderProduct) continue;
                _eggGrader.EggGraderProducts.Remove(eggGraderProduct);
            }
        }
    }

    /// <summary>
    /// Removal works only if GetEggGraderProductMapping returns the same entity that was added,
    /// since Remove looks for that entity in the entity's list.
    /// </summary>
    private void EggGraderProductMappings_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        _eggGrader.EggGraderProductMappings ??= [];

        if (e.NewItems is not null)
        {
            foreach (EggGraderProductMappingModel item in e.NewItems.OfType<EggGraderProductMappingModel>())
            {
                _eggGrader.EggGraderProductMappings.Add(item.GetEggGraderProductMapping());
            }
        }

        if (e.OldItems is not null)
        {
            foreach (EggGraderProductMappingModel item in e.OldItems.OfType<EggGraderProductMappingModel>())
            {
                _eggGrader.EggGraderProductMappings.Remove(item.GetEggGraderProductMapping());
            }
        }
    }

    /// <summary>
    /// Returns the backing class of this model's direct mappings.
    /// </summary>
    public EggGrader GetEggGrader()
    {
        return _eggGrader;
    }

    private readonly EggGrader _eggGrader;

    public Guid? Id => _eggGrader.Id;

    public string Code
    {
        get => _eggGrader.Code;
        set => SetProperty(_eggGrader.Code, value, _eggGrader, (u, n) => u.Code = n);
    }

    public string Name
    {
        get => _eggGrader.Name;
        set => SetProperty(_eggGrader.Name, value, _eggGrader, (u, n) => u.Name = n);
    }

    public ulong MachineNumber
    {
        get => _eggGrader.MachineNumber;
        set => SetProperty(_eggGrader.MachineNumber, value, _eggGrader, (u, n) => u.MachineNumber = n);
    }

    public string ImportPath
    {
        get => _eggGrader.ImportPath;
        set => SetProperty(_eggGrader.ImportPath, value, _eggGrader, (u, n) => u.ImportPath = n);
    }

    public string ExportPath
    {
        get => _eggGrader.ExportPath;
        set => SetProperty(_eggGrader.ExportPath, value, _eggGrader, (u, n) => u.ExportPath = n);
    }

    public bool HasAccumulator
    {
        get => _eggGrader.HasAccumulator;
        set => SetProperty(_eggGrader.HasAccumulator, value, _eggGrader, (u, n) => u.HasAccumulator = n);
    }
    
    public int NumTracks
    {
        get => _eggGrader.NumTracks;
        set => SetProperty(_eggGrader.NumTracks, value, _eggGrader, (u, n) => u.NumTracks = n);
    }
    
    public int NumLanes
    {
        get => _eggGrader.NumLanes;
        set => SetProperty(_eggGrader.NumLanes, value, _eggGrader, (u, n) => u.NumLanes = n);
    }

    public Guid? EggGraderTypeId => _eggGrader.EggGraderTypeId;

    public Guid? PackingCenterLocationId => _eggGrader.PackingCenterLocationId;

    public EggGraderType EggGraderType
    {
        get => _eggGrader.EggGraderType;
        set
        {
            SetProperty(_eggGrader.EggGraderType, value, _eggGrader, (u, n) => u.EggGraderType = n);
            // Also stores the new type's Id, or null when cleared; the change is raised under the
            // EggGraderType name because EggGraderTypeId has no setter of its own.
            SetProperty(_eggGrader.EggGraderTypeId, value?.Id, _eggGrader, (u, n) => u.EggGraderTypeId = n, nameof(EggGraderType));
        }
    }

    public Location PackingCenterLocation
    {
        get => _eggGrader.PackingCenterLocation;
        set
        {
            SetProperty(_eggGrader.PackingCenterLocation, value, _eggGrader, (u, n) => u.PackingCenterLocation = n);
            // Keeps PackingCenterLocationId in step with the navigation in the same way as
            // EggGraderType.
            SetProperty(_eggGrader.PackingCenterLocationId, value?.Id, _eggGrader, (u, n) => u.PackingCenterLocationId = n, nameof(PackingCenterLocation));
        }
    }

    /// <summary>
    /// Lanes to distribute to per track group, where group n covers tracks 2n-1 and 2n.<br />
    /// Persisted in TrackGroupLaneMappingStr, with the groups in order delimited by ";" and the lanes
    /// of a group delimited by ",", e.g. "1,3;2,4" maps group 1 to lanes 1 and 3 and group 2 to lanes 2 and 4.
    /// </summary>
    public Dictionary<int, List<string>> TrackGroupLaneMappings
    {
        get
        {
            string[] values = _eggGrader.TrackGroupLaneMappingStr?.Split(';') ?? [];
            // Groups are pairs of tracks, rounded up: NumTracks 5 gives 3 groups and NumTracks 0
            // gives none.
            var trackGroupCount = (int)Math.Ceiling(_eggGrader.NumTracks / 2m);
            // Every group from 1 to the count gets an entry. Segments past the count are ignored,
            // and missing or blank segments give an empty list; with NumTracks 6 and "1,3;2,4",
            // group 3 maps to an empty list. The dictionary is built fresh on each read, so
            // editing it changes nothing until it is assigned back.
            return Enumerable.Range(0, trackGroupCount)
                .ToDictionary(
                    i => i + 1,
                    i => i < values.Length && !string.IsNullOrWhiteSpace(values[i])
                        ? values[i].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList()
                        : []);
        }
        set
        {
            var trackGroupCount = (int)Math.Ceiling(_eggGrader.NumTracks / 2m);
            IEnumerable<string> lanePairs = Enumerable.Range(0, trackGroupCount)
                .Select(i => value.TryGetValue(i + 1, out var laneValues) && laneValues != null ? string.Join(",", laneValues) : string.Empty);
            // Writes straight to the entity without SetProperty, so no change notification is
            // raised. Keys outside 1 to the group count are dropped and absent groups become empty
            // segments: NumTracks 4 with only group 1 set to [1,3] stores "1,3;".
            _eggGrader.TrackGroupLaneMappingStr = string.Join(";", lanePairs);
        }
    }

    public Dictionary<int, List<string>> TrackLaneMappings
    {
        get
        {
            Dictionary<int, List<string>> lanesByTrack = [];

            foreach (var (groupKey, laneValues) in TrackGroupLaneMappings.OrderBy(kv => kv.Key).ToList())
            {
                // Group k covers tracks 2k-1 and 2k, and the even track is skipped when it exceeds
                // NumTracks, so with 3 tracks group 2 maps only track 3. Both tracks of a group
                // share the same list instance.
                var odd = groupKey * 2 - 1;
                var even = groupKey * 2;
                lanesByTrack[odd] = laneValues;
                if (even <= _eggGrader.NumTracks)
                {
                    lanesByTrack[even] = laneValues;
                }
            }
            return lanesByTrack;
        }
    }
}
