// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): see Entity.cs.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;

    /// <summary>
    /// The many end of an association: the entities, in the parent's context or added to this collection, that its filter accepts.
    /// </summary>
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity>, INotifyCollectionChanged where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> filter;
        private readonly Action<TEntity> attach;
        private readonly Action<TEntity> detach;
        private readonly List<TEntity> entities = new List<TEntity>();
        private TEntity detaching;

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> filter, Action<TEntity> attach, Action<TEntity> detach)
        {
            this.parent = parent;
            this.filter = filter;
            this.attach = attach;
            this.detach = detach;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Adds the entity and sets its end of the association to the parent.
        /// </summary>
        public void Add(TEntity entity)
        {
            if (this.entities.Contains(entity))
            {
                return;
            }
            this.entities.Add(entity);
            this.attach(entity);
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, entity));
        }

        /// <summary>
        /// Removes the entity and clears its end of the association; the nested Remove that clearing makes does nothing.
        /// </summary>
        public void Remove(TEntity entity)
        {
            if (entity == this.detaching || !this.Refresh().Remove(entity))
            {
                return;
            }
            this.detaching = entity;
            try
            {
                this.detach(entity);
            }
            finally
            {
                this.detaching = null;
            }
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, entity));
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this.Refresh().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Drops the entities whose key no longer matches and takes in those of the context that now do.
        /// </summary>
        private List<TEntity> Refresh()
        {
            this.entities.RemoveAll(entity => !this.filter(entity));
            this.entities.AddRange(this.parent.ContextEntities<TEntity>().Where(entity => this.filter(entity) && !this.entities.Contains(entity)).ToList());
            return this.entities;
        }
    }
}
