using System;

namespace NSCommon
{
    public class Communication
    {
        /// <summary>
        /// XORs src in place, cycling through the key, and returns the same array. A zero byte
        /// stays as it is, and so does a byte whose result would be zero. The key index advances
        /// for every byte either way. Example with key {1,2,3}: {0x10,0x00,0x03} becomes
        /// {0x11,0x00,0x03}.
        /// </summary>
        public static byte[] hasingCode(byte[] src, int src_len, byte[] key, int key_len)
        {
            int i;
            int s_len = src_len;
            int k_len = Math.Min(key_len, key.Length);   // the key table may be shorter than key_len
            int index = 0;
            byte data = 0;

            // The key must hold at least one byte: with data present and k_len 0, the modulo below
            // divides by zero.
            if ((s_len) > 0 || (k_len) > 0)
            {
                for (i = 0; i < s_len; i++)
                {
                    if (src[i] != 0)
                    {
                        data = 0;
                        data = (byte)(src[i] ^ key[index]);
                        if (data != 0)
                        {
                            src[i] = data;
                        }
                    }
                    else
                    {
                        src[i] = src[i];
                    }
                    index = (index + 1) % k_len;
                }
            }

            return src;
        }

        //--------------------------------------------------
        // Member variable
        //--------------------------------------------------
        public static int DOWN_PORT_BASE = 5400;                 // MTU 서버가 사용하는 포트번호
        public static int NODE_PORT_BASE = 5300;                 // MAIN 서버가 사용하는 포트번호
        public static int FEP_PORT_BASE = 1609;                 // FEP  서버가 사용하는 포트번호

        // Placeholder key table; replace with the real key bytes.
        public static byte[] HASH_KEY_TBL 
                            = new byte[]{ 1, 2, 3, 4, 5, 6, 7, 8 };
    }
}
