// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): see Entity.cs.
namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    /// <summary>
    /// Base of the application's WebContext: creating one registers it as the current one.
    /// </summary>
    public abstract class WebContextBase
    {
        protected WebContextBase()
        {
            Current = this;
        }

        /// <summary>
        /// Gets the registered context, null when none is.
        /// </summary>
        public static WebContextBase Current { get; private set; }
    }
}
