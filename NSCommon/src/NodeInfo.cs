/*
 * Holds a node's name, device and ID strings, set only through the constructor and read through
 * properties. Clone builds a new NodeInfo with the same three strings.
 */
using System;

namespace NSCommon
{
    public class NodeInfo : CloneObject
    {
        //--------------------------------------------------
        // Member variable
        //--------------------------------------------------
        private String strName;
        private String strDevice;
        private String strID;

        //--------------------------------------------------
        // Member method
        //--------------------------------------------------
        private NodeInfo() { }
        public NodeInfo(String name, String dev, String id) 
        {
            strName = name;
            strDevice = dev;
            strID = id;
        }
        /// <summary>
        /// These are properties despite their get prefix, so callers read node.getName without
        /// parentheses.
        /// </summary>
        public String getName { get { return strName; } }
        public String getDevice { get { return strDevice; } }
        public String getID { get { return strID; } }

        override public Object Clone()
        {
            String name = getName;
            String dev = getDevice;
            String id = getID;

            NodeInfo cloneNode = null;
            cloneNode = new NodeInfo(name, dev, id);

            return cloneNode;
        }
    }
}
