namespace ServerWiFi.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Zasoby programu (Properties/Resources.resx)
    /// </summary>
    internal class Resources
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) resourceMan = new ResourceManager("ServerWiFi.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>Tytuł okien komunikatów</summary>
        internal static string Title { get { return ResourceManager.GetString("Title"); } }

        /// <summary>Ikona programu i zasobnika</summary>
        internal static Icon ikona { get { return (Icon)ResourceManager.GetObject("ikona"); } }
    }
}
