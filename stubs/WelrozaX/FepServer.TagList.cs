// Stand-in for the SCADA runtime WelrozaX: the tag-list answers its FEP service gives the tag
// registration dialog (NSDBEdit FepClientRun): SENDING_FEP_TAG_LIST starts a transfer, each
// READ_FEP_TAG_LIST ([2..5] start index) gets one page of names from its tag table.
using System;
using System.Collections.Generic;
using NSCommon;

namespace WelrozaX
{
    public partial class FepServer
    {
        List<string> tagList = new List<string>();

        byte[] TagList(byte[] req)
        {
            byte[] f = Frame(req[0]);
            if (req[0] == (byte)IMFEPCOMMAND.SENDING_FEP_TAG_LIST || tagList.Count == 0)
            {
                tagList.Clear();
                foreach (string name in tags.Keys)
                    if (!name.EndsWith(":DESC", StringComparison.OrdinalIgnoreCase)) tagList.Add(name);
                tagList.Sort(StringComparer.OrdinalIgnoreCase);
            }
            if (req[0] == (byte)IMFEPCOMMAND.SENDING_FEP_TAG_LIST)
                return f;

            // reply: [2..5] total, [6..9] start (little-endian), from [10] "name,name,..." up to a NUL
            int start = BitConverter.ToInt32(req, 2);
            BitConverter.GetBytes(tagList.Count).CopyTo(f, 2);
            BitConverter.GetBytes(start).CopyTo(f, 6);
            int at = 10;
            for (int i = start; i < tagList.Count; i++)
            {
                byte[] b = ksc.GetBytes((at > 10 ? "," : "") + tagList[i]);
                if (at + b.Length > FRAME - 2) break;
                b.CopyTo(f, at);
                at += b.Length;
            }
            Log(string.Format("tag list: {0} of {1} from {2}", ksc.GetString(f, 10, at - 10).Split(',').Length, tagList.Count, start));
            return f;
        }
    }
}
