namespace NSDBEdit
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class ResourceMain
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal ResourceMain()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string LABEL_CIMONXTAGLIST
        {
            get
            {
                return ResourceManager.GetString("LABEL_CIMONXTAGLIST", resourceCulture);
            }
        }

        internal static string MSG_CANNOT_COMM_CIMONX
        {
            get
            {
                return ResourceManager.GetString("MSG_CANNOT_COMM_CIMONX", resourceCulture);
            }
        }

        internal static string MSG_INVALID_FILE_FORMAT
        {
            get
            {
                return ResourceManager.GetString("MSG_INVALID_FILE_FORMAT", resourceCulture);
            }
        }

        internal static string MSG_NO_OPEN_PROJECT
        {
            get
            {
                return ResourceManager.GetString("MSG_NO_OPEN_PROJECT", resourceCulture);
            }
        }

        internal static string MSG_READING_ERROR
        {
            get
            {
                return ResourceManager.GetString("MSG_READING_ERROR", resourceCulture);
            }
        }

        internal static string MSG_READING_TAGLIST
        {
            get
            {
                return ResourceManager.GetString("MSG_READING_TAGLIST", resourceCulture);
            }
        }

        internal static string MSG_SURE_SAVE
        {
            get
            {
                return ResourceManager.GetString("MSG_SURE_SAVE", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("NSDBEdit.ResourceMain", typeof(ResourceMain).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }
    }
}
