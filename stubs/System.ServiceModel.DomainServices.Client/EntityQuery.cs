// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): see Entity.cs.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    /// <summary>
    /// A call of one query method of the service, with the filters composed on it.
    /// </summary>
    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal EntityQuery(string queryName, string filters)
        {
            this.QueryName = queryName;
            this.Filters = filters;
        }

        public string QueryName { get; }

        /// <summary>
        /// Gets the filters as the query string of the request: ?{property}={value}&amp;...
        /// </summary>
        internal string Filters { get; }

        /// <summary>
        /// Returns this query with the filter added, sent to the server; the predicate compares a property with a value:
        /// entity => entity.Property == value.
        /// </summary>
        public EntityQuery<TEntity> Where(Expression<Func<TEntity, bool>> predicate)
        {
            if (predicate.Body.NodeType != ExpressionType.Equal)
            {
                throw new NotSupportedException("Only a filter of the form entity => entity.Property == value is sent to the server.");
            }
            var equal = (BinaryExpression)predicate.Body;
            var property = (MemberExpression)(equal.Left is UnaryExpression converted ? converted.Operand : equal.Left);
            object value = Expression.Lambda(equal.Right).Compile().DynamicInvoke();
            string filter = property.Member.Name + "=" + Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture));
            return new EntityQuery<TEntity>(this.QueryName, this.Filters + (this.Filters.Length == 0 ? "?" : "&") + filter);
        }
    }

    /// <summary>
    /// The answer to a query: its entities and the ones the service included with them.
    /// </summary>
    [DataContract(Name = "QueryResult", Namespace = "DomainServices")]
    public sealed class QueryResult<T>
    {
        [DataMember]
        public T[] RootResults { get; set; }

        [DataMember]
        public Entity[] IncludedResults { get; set; }
    }
}
