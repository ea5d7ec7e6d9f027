/*
 * Provides one shared ResourceManager for this assembly's "NSServer.ResourceMain" resources.
 */
using System.Reflection;
using System.Resources;

namespace NSServer
{
    class ResourceClass
    {
        public static ResourceManager rcManager = new ResourceManager("NSServer.ResourceMain", Assembly.GetExecutingAssembly());
    }
}
