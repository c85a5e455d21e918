namespace AlbumsCatalog
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;

    /// <summary>
    /// The Silverlight application: registers the WebContext and shows MainPage at startup.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            InitializeComponent();
            this.ApplicationLifetimeObjects.Add(new WebContext());
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }
    }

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
