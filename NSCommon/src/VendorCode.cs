/*
 * Exposes a fixed vendor code string as a byte array for callers that need it in raw form.
 */
using System;
using System.Text;

namespace NSCommon
{
    public class VendorCode
    {
        //--------------------------------------------------
        // Member Variable
        //--------------------------------------------------
        private const String m_vendorCodeString = "<VENDOR_CODE_PLACEHOLDER>";
        //--------------------------------------------------
        // Member method
        //--------------------------------------------------
        public static Byte[] m_Code
        {
            // Each read encodes the string anew with Encoding.Default, the system's default code
            // page, so every caller gets its own new array.
            get
            {
                Byte[] rtnStr = System.Text.Encoding.Default.GetBytes(m_vendorCodeString);
                return rtnStr;
            }
        }
    }
}
