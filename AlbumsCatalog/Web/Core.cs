/*
 * Declares a class holding one public string constant and nothing else.
 */
namespace AlbumsCatalog.Web
{
    public class Core
    {
        /// <summary>
        /// Being const, this value is compiled into any referencing assembly, so those assemblies
        /// must be rebuilt when it changes.
        /// </summary>
        public const string VERSION = "1.2.3";

        public Core()
        {
        }

    }
}
