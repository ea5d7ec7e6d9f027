namespace MobileDesigner.Properties {
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx (the size-base pictures of the object
    /// property dialog). The build names every resx RootNamespace.FileName.resources.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MobileDesigner.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap VSizeTop {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("VSizeTop", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap VSizeMiddle {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("VSizeMiddle", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap VSizeBottom {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("VSizeBottom", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap HSizeLeft {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("HSizeLeft", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap HSizeCenter {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("HSizeCenter", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap HSizeRight {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("HSizeRight", resourceCulture))); }
        }
    }
}
