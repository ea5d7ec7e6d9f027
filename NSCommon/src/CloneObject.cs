/*
 * Base class whose Clone returns null unless a subclass overrides it.
 */
namespace NSCommon
{
    public class CloneObject
    {
        public virtual object Clone()
        {
            return null;
        }
    }
}
