namespace VelvaVia.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("VelvaVia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap Bin_f_icon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Bin_f_icon")));
            }
        }
        
        internal static global::System.Drawing.Bitmap Bin_f_icon_grey {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Bin_f_icon_grey")));
            }
        }
    }
}
