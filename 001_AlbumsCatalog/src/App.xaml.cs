namespace AlbumsCatalog
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;

    /// <summary>
    /// This is the application-wide context. The cast in Current assumes the registered
    /// WebContextBase instance is of this type.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// The static <see cref="WebContext"/> instance exposed via the de-facto standard Current property.
        /// </summary>
        public static new WebContext Current
        {
            get
            {
                // The cast throws InvalidCastException if another WebContextBase type was set as
                // current, and returns null if none was set.
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
