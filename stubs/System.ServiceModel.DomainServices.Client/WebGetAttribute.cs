// Stand-in for System.ServiceModel.Web's WebGetAttribute, which no .NET package serves.
namespace System.ServiceModel.Web
{
    /// <summary>
    /// Marks a service operation that is called with HTTP GET.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WebGetAttribute : Attribute
    {
    }
}
