// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): see Entity.cs.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Base of the generated context: its entity sets, its queries, and loading them through its DomainClient.
    /// </summary>
    public abstract class DomainContext
    {
        private EntityContainer entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            this.DomainClient = domainClient;
        }

        public DomainClient DomainClient { get; }

        public EntityContainer EntityContainer
        {
            get { return this.entityContainer ?? (this.entityContainer = this.CreateEntityContainer()); }
        }

        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>
        /// Creates the query that calls the named query method of the service.
        /// </summary>
        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            return new EntityQuery<TEntity>(queryName, string.Empty);
        }

        /// <summary>
        /// Checks the parameters of the named method of this context against their DataAnnotations.
        /// </summary>
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            foreach (ParameterInfo parameter in this.GetType().GetMethod(methodName).GetParameters())
            {
                Validator.ValidateValue(parameters[parameter.Name], new ValidationContext(this) { MemberName = parameter.Name }, parameter.GetCustomAttributes<ValidationAttribute>());
            }
        }

        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            return this.Load(query, null, null);
        }

        /// <summary>
        /// Starts loading the query's entities into this context's sets; the operation completes, with them or with
        /// its error, on another thread.
        /// </summary>
        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, Action<LoadOperation<TEntity>> callback, object userState) where TEntity : Entity
        {
            var operation = new LoadOperation<TEntity>(callback, userState);
            this.DomainClient.QueryAsync(query, this.EntityContainer.EntityTypes)
                .ContinueWith(task => this.Merge(task.Result))
                .ContinueWith(task => operation.Complete(task.IsFaulted ? new List<TEntity>() : task.Result, task.Exception?.GetBaseException()));
            return operation;
        }

        /// <summary>
        /// Merges the loaded entities, the included ones too, into their sets by identity and returns the root ones as held there.
        /// </summary>
        private List<TEntity> Merge<TEntity>(QueryResult<TEntity> result) where TEntity : Entity
        {
            foreach (Entity included in result.IncludedResults)
            {
                this.EntityContainer.GetEntitySet(included.GetType()).Merge(included);
            }
            EntitySet<TEntity> entitySet = this.EntityContainer.GetEntitySet<TEntity>();
            return result.RootResults.Select(entity => (TEntity)entitySet.Merge(entity)).ToList();
        }
    }

    /// <summary>
    /// A load in progress, then its loaded entities or its error.
    /// </summary>
    public sealed class LoadOperation<TEntity> where TEntity : Entity
    {
        private readonly Action<LoadOperation<TEntity>> callback;

        internal LoadOperation(Action<LoadOperation<TEntity>> callback, object userState)
        {
            this.callback = callback;
            this.UserState = userState;
            this.Entities = Enumerable.Empty<TEntity>();
        }

        public event EventHandler Completed;

        public IEnumerable<TEntity> Entities { get; private set; }

        public Exception Error { get; private set; }

        public bool HasError
        {
            get { return this.Error != null; }
        }

        public bool IsComplete { get; private set; }

        public object UserState { get; }

        internal void Complete(IEnumerable<TEntity> entities, Exception error)
        {
            this.Entities = entities;
            this.Error = error;
            this.IsComplete = true;
            this.callback?.Invoke(this);
            this.Completed?.Invoke(this, EventArgs.Empty);
        }
    }
}
