// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): see Entity.cs.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// What an entity set allows its entities.
    /// </summary>
    [Flags]
    public enum EntitySetOperations
    {
        None = 0,
        Add = 1,
        Edit = 2,
        Remove = 4,
        All = Add | Edit | Remove
    }

    /// <summary>
    /// The entities of one type in a context, one for each key.
    /// </summary>
    public abstract class EntitySet
    {
        private readonly EntitySetOperations supportedOperations;

        internal EntitySet(EntityContainer entityContainer, EntitySetOperations supportedOperations)
        {
            this.EntityContainer = entityContainer;
            this.supportedOperations = supportedOperations;
        }

        public EntityContainer EntityContainer { get; }

        public bool CanEdit
        {
            get { return (this.supportedOperations & EntitySetOperations.Edit) != 0; }
        }

        /// <summary>
        /// Takes in a loaded entity, or returns the one this set already holds under its key.
        /// </summary>
        internal abstract Entity Merge(Entity entity);
    }

    public sealed class EntitySet<TEntity> : EntitySet, IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly Dictionary<object, TEntity> entities = new Dictionary<object, TEntity>();

        internal EntitySet(EntityContainer entityContainer, EntitySetOperations supportedOperations)
            : base(entityContainer, supportedOperations)
        {
        }

        internal override Entity Merge(Entity entity)
        {
            TEntity existing;
            if (this.entities.TryGetValue(entity.GetIdentity(), out existing))
            {
                return existing;
            }
            entity.EntitySet = this;
            this.entities.Add(entity.GetIdentity(), (TEntity)entity);
            return entity;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this.entities.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Holds a context's entity sets, one for each entity type.
    /// </summary>
    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, EntitySet> entitySets = new Dictionary<Type, EntitySet>();

        internal IEnumerable<Type> EntityTypes
        {
            get { return this.entitySets.Keys; }
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            return (EntitySet<TEntity>)this.GetEntitySet(typeof(TEntity));
        }

        internal EntitySet GetEntitySet(Type entityType)
        {
            return this.entitySets[entityType];
        }

        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity
        {
            this.entitySets.Add(typeof(TEntity), new EntitySet<TEntity>(this, supportedOperations));
        }
    }
}
