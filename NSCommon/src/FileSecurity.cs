using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Collections;


namespace NSCommon
{
    /// <summary>
    /// DES file encryption and decryption. The key string is ASCII-encoded and used as both Key and
    /// IV, so it must be 8 characters.
    /// </summary>
    public class FileSecurity
    {
        public static Hashtable fileKeys = new Hashtable();
        /// <summary>
        /// 입력된 파일을 암호화한다.
        /// </summary>
        /// <param name="ReadFilename">Original file</param>
        /// <param name="WriteFilename">Encrypted file save path</param>
        /// <param name="key">Data Encryption Standard(DES) key</param>
        public static void encryptFile(string ReadFilename, string WriteFilename, string key)
        {
            //--------------------------------------------------
            // Open the file to read
            //--------------------------------------------------
            FileStream reader = new FileStream(ReadFilename, FileMode.Open, FileAccess.Read, FileShare.None);

            //--------------------------------------------------
            // Create writer
            //--------------------------------------------------
            FileStream writer = new FileStream(WriteFilename, FileMode.Create, FileAccess.Write);

            // Non-ASCII characters encode as '?'. A length other than 8 bytes makes the Key setter
            // throw CryptographicException.
            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
            cryptic.Key = System.Text.Encoding.ASCII.GetBytes(key);
            // Decryption must use the same string, since the IV is taken from the key too.
            cryptic.IV = System.Text.Encoding.ASCII.GetBytes(key);

            ICryptoTransform encrypt = cryptic.CreateEncryptor();

            //--------------------------------------------------
            // 새로 저장할 파일을 암호화시킬 스트림
            //--------------------------------------------------
            CryptoStream cstream = new CryptoStream(writer, encrypt, CryptoStreamMode.Write);

            //--------------------------------------------------
            // 원본 파일 스트림을 읽기 쉽게 바이트 배열로 변환
            //--------------------------------------------------
            Byte[] buffer = new Byte[reader.Length];
            reader.Read(buffer, 0, buffer.Length);

            //--------------------------------------------------
            // 새로 저장할 파일을 암호화시킨 스트림에 작성
            //--------------------------------------------------
            cstream.Write(buffer, 0, buffer.Length);

            //--------------------------------------------------
            // 스트림 종료
            //--------------------------------------------------
            writer.Flush();
            // Closing cstream writes the final padding block and closes writer as well. The file
            // is incomplete until then, because the earlier writer.Flush runs before padding.
            cstream.Close();
            reader.Close();
            writer.Close();
        }

        /// <summary>
        /// Decrypt an encrypted file and save it as plain text.
        /// </summary>
        /// <param name="ReadFilename">Encrypted file path</param>
        /// <param name="WriteFilename">Decrypted file save path</param>
        /// <param name="key">Data Encryption Standard(DES) key</param>
        public static void decryptFile(string ReadFilename, string WriteFilename, string key)
        {
            //--------------------------------------------------
            // Open the file to read : encrypted file
            //--------------------------------------------------
            System.Text.Encoding euc_kr = Common.getEUCKREncoding();

            // Needs the same 8-character key given to encryptFile; the IV is derived the same way.
            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
            //--------------------------------------------------
            // Data Encryption Standard Key
            //--------------------------------------------------
            cryptic.Key = System.Text.Encoding.ASCII.GetBytes(key);
            cryptic.IV = System.Text.Encoding.ASCII.GetBytes(key);

            // FileShare.ReadWrite lets other processes keep the encrypted file open meanwhile.
            FileStream reader = new FileStream(ReadFilename,
                                               FileMode.Open,
                                               FileAccess.Read,
                                               FileShare.ReadWrite);

            ICryptoTransform decrypt = cryptic.CreateDecryptor();
            // A wrong key or damaged data usually surfaces as CryptographicException while
            // ReadToEnd runs.
            CryptoStream cstream = new CryptoStream(reader, decrypt, CryptoStreamMode.Read);

            //--------------------------------------------------
            // Open the file to write : decrypted file
            //--------------------------------------------------
            StreamWriter writer = new StreamWriter(WriteFilename, false, euc_kr);

            //--------------------------------------------------
            // Encrypted file stream to plain text
            //--------------------------------------------------
            string convertStr = new StreamReader(cstream, euc_kr).ReadToEnd();
            // Plain bytes are decoded as EUC-KR text and written back as EUC-KR, so only content
            // valid in that encoding comes back byte for byte.
            writer.Write(convertStr);

            //--------------------------------------------------
            // Close stream
            //--------------------------------------------------
            writer.Flush();
            writer.Close();
            cstream.Close();
            reader.Close();
        }

    }
}
