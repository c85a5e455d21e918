// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): see Entity.cs.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Linq;

    /// <summary>
    /// The single end of an association: until it is set, the entity of the parent's context that its filter accepts.
    /// </summary>
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> filter;
        private TEntity entity;
        private bool isSet;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> filter)
        {
            this.parent = parent;
            this.filter = filter;
        }

        /// <summary>
        /// Gets the associated entity; after a set, what was set, null included.
        /// </summary>
        public TEntity Entity
        {
            get
            {
                return this.isSet ? this.entity : this.parent.ContextEntities<TEntity>().FirstOrDefault(this.filter);
            }
            set
            {
                this.entity = value;
                this.isSet = true;
            }
        }
    }
}
