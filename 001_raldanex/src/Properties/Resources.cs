/*
 * Gives the program's images by name from the assembly's embedded resources through one shared
 * ResourceManager, and each property reads its bitmap on every access.
 */
using System.Drawing;
using System.Resources;

namespace raldanex.Properties
{
    /// <summary>
    /// The program's images (Resources.resx), read by name.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Created on first use by the ResourceManager getter and null until then.
        /// </summary>
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("raldanex.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject returns null for a name that is absent, and that null passes through the cast;
        /// a resource that is not a Bitmap makes the cast throw InvalidCastException.
        /// </summary>
        static Bitmap Get(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap left { get { return Get("left"); } }
        internal static Bitmap right { get { return Get("right"); } }
        internal static Bitmap up { get { return Get("up"); } }
        internal static Bitmap down { get { return Get("down"); } }
        internal static Bitmap maly_plus { get { return Get("maly_plus"); } }
        internal static Bitmap lejek_on { get { return Get("lejek_on"); } }
        internal static Bitmap lejek_off { get { return Get("lejek_off"); } }
        internal static Bitmap check_none { get { return Get("check_none"); } }
        internal static Bitmap check_yes { get { return Get("check_yes"); } }
        internal static Bitmap keyboard01 { get { return Get("keyboard01"); } }
        internal static Bitmap keyboard02 { get { return Get("keyboard02"); } }
    }
}
