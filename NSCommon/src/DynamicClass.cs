/*
 * Pairs a Type with an object and hands both back unchanged; nothing checks that the object is
 * actually of that type.
 */
using System;

namespace NSCommon
{
    public class DynamicClass
    {
        //--------------------------------------------------
        // Member attribute
        //--------------------------------------------------
        private Type m_type;
        private object m_object;

        //--------------------------------------------------
        // Member method
        //--------------------------------------------------
        public DynamicClass(Type t, object obj)
        {
            m_type = t;
            m_object = obj;
        }
        /// <summary>
        /// Returns the stored Type, not the object's own GetType result, and the two can differ.
        /// </summary>
        public Type getType() { return m_type; }
        public object getObject() { return m_object; }
    }
}
