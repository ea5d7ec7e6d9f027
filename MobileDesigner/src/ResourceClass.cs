/*
 * Shared ResourceManager for the MobileDesigner.ResourceMain resources embedded in the executing
 * assembly.
 */
using System.Reflection;
using System.Resources;
using System.Windows;

namespace MobileDesigner
{
    class ResourceClass
    {
        public static ResourceManager rcManager
            = new ResourceManager("MobileDesigner.ResourceMain", Assembly.GetExecutingAssembly());
    }
}
