using System.Globalization;
using System.Resources;

namespace Grid.Properties {
    /// <summary>
    ///   A strongly typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        private static ResourceManager _resMgr;
        
        private static CultureInfo _resCulture;
        
        /// <summary>
        ///   For code compatibility with the .NET Framework, which depends on the
        ///   internal constructors of this class. Making this constructor public would allow 
        ///   users to instantiate a ResourceManager, which we don't wish to happen.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resMgr, null))) {
                    ResourceManager temp = new ResourceManager("Grid.Properties.Resources", typeof(Resources).Assembly);
                    _resMgr = temp;
                }
                return _resMgr;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return _resCulture;
            }
            set {
                _resCulture = value;
            }
        }
    }
}
