/*
 * Base for view models that wrap one record: derived properties write through to the record, and
 * any property change sets IsChanged to true. SyncCollection pairs a record collection with an
 * observable list of child models through a private CollectionSync. The sync mirrors adds,
 * removes, replaces and resets from the model list into the record list, and it relays child
 * changes so the parent is marked changed. Each sync is kept in _disposables, and it detaches its
 * handlers when the owning model is disposed.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Shared.Common.Models
{
    public abstract partial class BaseEntityModel<TEntity, TModel>(TEntity entity) : ObservableValidator, IDisposable
        where TEntity : class
        where TModel : IFactory<TEntity, TModel>

    {
        /// <summary>
        /// The record that every property reads and writes; GetEntity returns this same instance,
        /// which lets CollectionSync place child records into the parent's collection.
        /// </summary>
        protected readonly TEntity _entity = entity;
        private readonly List<IDisposable> _disposables = [];
        private bool _disposed = false;
        [ObservableProperty]
        private bool isChanged;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing, and syncs are then disposed in
            // reverse order of creation.
            if (_disposed) return;
            _disposed = true;
            if (!disposing) return;
            for (var i = _disposables.Count - 1; i >= 0; i--)
            {
                _disposables[i].Dispose();
            }
            _disposables.Clear();
        }

        public TEntity GetEntity() => _entity;

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // IsChanged itself is skipped because setting it raises PropertyChanged again, and
            // without the check this would recurse; nothing in this class sets it back to false.
            if (e.PropertyName != nameof(IsChanged)) IsChanged = true;
        }

        protected void SyncCollection<TRelatedEntity, TRelatedModel>(
            ICollection<TRelatedEntity> originalCollection,
            ObservableCollection<TRelatedModel> observableCollection,
            Action<object?, PropertyChangedEventArgs>? onItemPropertyChanged = null,
            Action<object?, NotifyCollectionChangedEventArgs>? onCollectionChanged = null)
            where TRelatedEntity : class
            where TRelatedModel : BaseEntityModel<TRelatedEntity, TRelatedModel>, IFactory<TRelatedEntity, TRelatedModel>
        {
            // Both wrappers set IsChanged before calling the optional caller callbacks, so a
            // change inside a child model or to the list also marks the owning model.
            var collectionSync = new CollectionSync<TRelatedEntity, TRelatedModel>(
                originalCollection,
                observableCollection,
                (sender, e) =>
                {
                    IsChanged = true;
                    onItemPropertyChanged?.Invoke(sender, e);
                },
                (sender, e) =>
                {
                    IsChanged = true;
                    onCollectionChanged?.Invoke(sender, e);
                });
            _disposables.Add(collectionSync);
        }

        private sealed class CollectionSync<TRelatedEntity, TRelatedModel> : IDisposable
            where TRelatedEntity : class
            where TRelatedModel : BaseEntityModel<TRelatedEntity, TRelatedModel>, IFactory<TRelatedEntity, TRelatedModel>
        {
            private readonly ICollection<TRelatedEntity> _entityCollection;
            private readonly ObservableCollection<TRelatedModel> _modelCollection;
            private readonly Action<object?, PropertyChangedEventArgs>? _onItemPropertyChanged;
            private readonly Action<object?, NotifyCollectionChangedEventArgs>? _onCollectionChanged;

            public CollectionSync(
                ICollection<TRelatedEntity> entityCollection,
                ObservableCollection<TRelatedModel> modelCollection,
                Action<object?, PropertyChangedEventArgs>? onItemPropertyChanged,
                Action<object?, NotifyCollectionChangedEventArgs>? onCollectionChanged)
            {
                _entityCollection = entityCollection;
                _modelCollection = modelCollection;
                _onItemPropertyChanged = onItemPropertyChanged;
                _onCollectionChanged = onCollectionChanged;
                // The records already in the list get their models before the handler is attached,
                // so they are not added to the record list a second time.
                foreach (var entity in _entityCollection)
                    _modelCollection.Add(TRelatedModel.New(entity));
                // Because handlers are attached only after the initial fill, building the models
                // raises no handled CollectionChanged and leaves IsChanged false.
                _modelCollection.CollectionChanged += ModelCollection_CollectionChanged;
                foreach (var model in _modelCollection)
                    model.PropertyChanged += Model_PropertyChanged;
            }

            private void Model_PropertyChanged(object? sender, PropertyChangedEventArgs e) => _onItemPropertyChanged?.Invoke(sender, e);

            private void ModelCollection_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
            {
                // A move only reorders models, so the record collection is left as it is.
                if (e.Action == NotifyCollectionChangedAction.Move)
                {
                    _onCollectionChanged?.Invoke(sender, e);
                    return;
                }
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    // Handlers are removed from all current models before the rebuild so that no
                    // model ends up subscribed twice; the record collection is then refilled from
                    // the models in list order.
                    foreach (var entity in _modelCollection)
                        entity.PropertyChanged -= Model_PropertyChanged;
                    _entityCollection.Clear();
                    foreach (var entity in _modelCollection)
                    {
                        _entityCollection.Add(entity.GetEntity());
                        entity.PropertyChanged += Model_PropertyChanged;
                    }
                    _onCollectionChanged?.Invoke(sender, e);
                    return;
                }

                // Old items are handled before new ones, so a Replace removes the old record and
                // then adds the new one; Add ignores the model's index, so record order can differ
                // from model order.
                if (e.OldItems != null)
                {
                    foreach (TRelatedModel entity in e.OldItems)
                    {
                        _entityCollection.Remove(entity.GetEntity());
                        entity.PropertyChanged -= Model_PropertyChanged;
                    }
                }
                if (e.NewItems != null)
                {
                    foreach (TRelatedModel entity in e.NewItems)
                    {
                        _entityCollection.Add(entity.GetEntity());
                        entity.PropertyChanged += Model_PropertyChanged;
                    }
                }
                _onCollectionChanged?.Invoke(sender, e);  
            }

            public void Dispose()
            {
                // After this, edits to the model list no longer reach the record collection, and
                // child changes no longer mark the parent as changed.
                _modelCollection.CollectionChanged -= ModelCollection_CollectionChanged;
                foreach (var entity in _modelCollection)
                    entity.PropertyChanged -= Model_PropertyChanged;
            }
        }
    }
}
