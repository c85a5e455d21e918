// Stand-in for the WCF RIA Services service endpoint (System.ServiceModel.DomainServices.Hosting), which no
// registry serves: it answers the requests of the client stand-in's WebDomainClient.
namespace System.ServiceModel.DomainServices.Hosting
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.ServiceModel.DomainServices.Server;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.Extensions.DependencyInjection;

    public static class DomainServiceEndpoint
    {
        /// <summary>
        /// Serves the service's queries at GET /{service's full name, dots as dashes}.svc/{query method}: each pair of the
        /// query string keeps the entities whose property equals the value. The answer is a QueryResult in JSON, as the
        /// entities' data contracts give it, with the entities of their [Include] associations; an unknown query answers 404.
        /// </summary>
        public static IEndpointConventionBuilder MapDomainService<TService>(this IEndpointRouteBuilder endpoints) where TService : DomainService
        {
            if (!typeof(TService).IsDefined(typeof(EnableClientAccessAttribute), false))
            {
                throw new InvalidOperationException(typeof(TService).Name + " is not marked [EnableClientAccess].");
            }
            string path = "/" + typeof(TService).FullName.Replace('.', '-') + ".svc/{queryName}";
            return endpoints.MapGet(path, (string queryName, HttpContext context) => Query<TService>(queryName, context));
        }

        private static IResult Query<TService>(string queryName, HttpContext context)
        {
            MethodInfo method = typeof(TService).GetMethod(queryName);
            if (method == null || !typeof(IQueryable).IsAssignableFrom(method.ReturnType))
            {
                return Results.NotFound();
            }
            var query = (IQueryable)method.Invoke(ActivatorUtilities.CreateInstance<TService>(context.RequestServices), null);
            foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> filter in context.Request.Query)
            {
                query = Where(query, filter.Key, filter.Value.ToString());
            }
            object[] roots = query.Cast<object>().ToArray();
            object[] included = roots.SelectMany(Included).Distinct().ToArray();
            var serializer = new DataContractJsonSerializer(typeof(QueryResult), roots.Concat(included).Select(entity => entity.GetType()).Distinct());
            var body = new MemoryStream();
            serializer.WriteObject(body, new QueryResult { RootResults = roots, IncludedResults = included });
            return Results.Bytes(body.ToArray(), "application/json");
        }

        private static IQueryable Where(IQueryable query, string propertyName, string value)
        {
            ParameterExpression entity = Expression.Parameter(query.ElementType, "entity");
            MemberExpression property = Expression.Property(entity, propertyName);
            Type type = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            // The value goes in as a captured variable, so the database query takes it as a parameter.
            object captured = Activator.CreateInstance(typeof(StrongBox<>).MakeGenericType(property.Type), Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            Expression equal = Expression.Equal(property, Expression.Field(Expression.Constant(captured), "Value"));
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Where", new[] { query.ElementType }, query.Expression, Expression.Quote(Expression.Lambda(equal, entity))));
        }

        private static IEnumerable<object> Included(object entity)
        {
            return entity.GetType().GetProperties().Where(property => property.IsDefined(typeof(IncludeAttribute), true))
                .Select(property => property.GetValue(entity))
                .SelectMany(value => value is IEnumerable many ? many.Cast<object>() : new[] { value })
                .Where(related => related != null);
        }

        [DataContract(Name = "QueryResult", Namespace = "DomainServices")]
        internal sealed class QueryResult
        {
            [DataMember]
            public object[] RootResults { get; set; }

            [DataMember]
            public object[] IncludedResults { get; set; }
        }
    }
}
