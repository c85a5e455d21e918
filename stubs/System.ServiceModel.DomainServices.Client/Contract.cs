// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): see Entity.cs.
// The types that the generated code only names; nothing submits changes here.
namespace System.ServiceModel.DomainServices.Client
{
    /// <summary>
    /// Marks a member whose original value would go back to the server with a change.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }

    /// <summary>
    /// One entity's change in a submit, named by the service contract.
    /// </summary>
    public sealed class ChangeSetEntry
    {
    }

    /// <summary>
    /// The fault that a failed service operation answers with, named by the service contract.
    /// </summary>
    public sealed class DomainServiceFault
    {
    }
}
