/*
 * Converts images for transfer and storage: an Image to a Base64 string in a chosen format, a
 * Base64 string back to raw bytes, and an image file in any format into a JPG file beside it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace NSCommon
{
    public class FileConvert
    {
        public static string ImageBytesToBase64(Image img, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                //Convert Image to bytes
                img.Save(ms, format);

                byte[] imageBytes = ms.ToArray();
                string base64String = Convert.ToBase64String(imageBytes);
                return base64String;
            }
        }
        public static byte[] Base64ToBytes(string base64String)
        {
            byte[] imageBytes = Convert.FromBase64String(base64String);
            return imageBytes;
        }
        public static string Any2Jpg (string src)
        {
            string retImg = "";
            // The extension comparison ignores case, so ".jpg" and ".JPG" are both skipped; a
            // missing file or a JPG file is returned as given.
            if (File.Exists(src) && string.Compare(Path.GetExtension(src), ".JPG", true) != 0)
            {
                Image img = Image.FromFile(src);
                // Replaces everything from the last dot, for example "C:\img\pic.png" becomes
                // "C:\img\pic.JPG".
                retImg = src.Substring(0,src.LastIndexOf(".")) + ".JPG";
                if (File.Exists(retImg))
                    File.Delete(retImg);
                img.Save(retImg, ImageFormat.Jpeg);
                // Image.FromFile keeps the source file locked until the image is disposed, so
                // disposing comes before File.Delete(src).
                img.Dispose();
                img = null;
                File.Delete(src);
                return retImg;
            }
            return src;
        }
    }
}
