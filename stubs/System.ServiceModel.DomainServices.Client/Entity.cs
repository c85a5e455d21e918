// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client), which no
// registry serves: the members that the generated client code calls, written from those callers.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base of the generated entities: change notifications, validation and the set that holds the entity.
    /// </summary>
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the set that holds this entity, or null while it is in no context.
        /// </summary>
        internal EntitySet EntitySet { get; set; }

        /// <summary>
        /// Gets the entity's key within its set.
        /// </summary>
        public abstract object GetIdentity();

        /// <summary>
        /// Gets the entities of another type in this entity's context, none while it is in no context.
        /// </summary>
        internal IEnumerable<TEntity> ContextEntities<TEntity>() where TEntity : Entity
        {
            return this.EntitySet == null ? Enumerable.Empty<TEntity>() : this.EntitySet.EntityContainer.GetEntitySet<TEntity>();
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Refuses the edit of a data member when the entity's set allows no edits.
        /// </summary>
        protected void RaiseDataMemberChanging(string propertyName)
        {
            if (this.EntitySet != null && !this.EntitySet.CanEdit)
            {
                throw new InvalidOperationException(string.Format("{0} entities are read-only: '{1}' can't be edited.", this.GetType().Name, propertyName));
            }
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            this.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Throws a ValidationException when the value breaks the property's DataAnnotations, before the setter stores it.
        /// </summary>
        protected void ValidateProperty(string propertyName, object value)
        {
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
        }
    }
}
