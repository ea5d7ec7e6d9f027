/*
 * Checks for a HASP hardware key through one process-wide instance handed out by getInstance.
 * checkKey logs in with the default feature and vendor code, reads the Main file through read, and
 * accepts the key when two of its bytes match. readKeylockInfo wraps checkKey so that any
 * exception becomes false. logout ends a session the caller holds.
 */
using System;
using NSCommon;
using NSSharedRun;

using Aladdin.HASP;

namespace NSServer
{
    /// <summary>
    /// Singleton for checking the hardware key lock
    /// </summary>

    public sealed class ModuleKeyLock
    {
        /// <summary>
        /// Marked volatile so the unlocked null check in getInstance sees a fully built instance.
        /// </summary>
        private static volatile ModuleKeyLock instance;
        private static object syncRoot = new Object();

        private FeatureOptions m_options;

        private uint[] m_EditMaskTable = new uint[17] { 0, 2, 10, 42, 170, 0xFFFFFFFF, 0, 0, 0, 0, 0, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF, 0, 2 };

        private ModuleKeyLock()
        {
            this.m_options = FeatureOptions.Default;
        }

        public static ModuleKeyLock getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock, since another thread may have created the
                    // instance between the first check and the lock.
                    if (instance == null) instance = new ModuleKeyLock();
                }
            }

            return instance;
        }

        /// <summary>
        /// Using ref lets it set the caller's variable to null after disposing; a null or
        /// logged-out handle is left as it is.
        /// </summary>
        public void logout(ref Hasp hasp)
        {
            if (hasp == null) return;

            if (!hasp.IsLoggedIn())
            {
                return;
            }

            hasp.Logout();
            hasp.Dispose();
            hasp = null;
        }

        public bool read(Hasp hasp, HaspFiles fileId, out byte[] bytes)
        {
            HaspStatus retStatus;
            HaspFile dataFile;
            bytes = null;

            if (hasp == null) return false;
            if (!hasp.IsLoggedIn()) 
            {
                return false;
            }
            dataFile = hasp.GetFile(fileId);
            if (!dataFile.IsLoggedIn())
            {
                return false;
            }

            int lenRead = 0;

            retStatus = dataFile.FileSize(ref lenRead);
            if (retStatus != HaspStatus.StatusOk)
            {
                return false;
            }
       
            // The buffer is sized from the file's reported length; if the read then fails, bytes
            // keeps this buffer but false is returned.
            bytes = new byte[lenRead];
            retStatus = dataFile.Read(bytes, 0, bytes.Length);

            if (retStatus != HaspStatus.StatusOk)
            {
                return false;
            }

            return true;
        }

        public bool checkKey()
        {
            HaspFeature hasoFeature;
            Hasp hasp = null; 
            HaspStatus retStatus;
            bool bRet = false;

            hasoFeature = HaspFeature.ProgNumDefault;
            hasoFeature.SetOptions(this.m_options, FeatureOptions.Default);
            hasp = new Hasp(hasoFeature);

            retStatus = hasp.Login(VendorCode.m_Code);

            if (retStatus == HaspStatus.StatusOk)
            {
                byte[] infoBytes = new byte[1];

                bRet = read(hasp, HaspFiles.Main, out infoBytes);

                uint nType = infoBytes[19];
                uint nValue = infoBytes[20];

                // Accepted only when byte 19 is 1 and byte 20 is from 1 to 16; for example, type 1
                // with value 16 passes, while value 0 or 17 fails.
                if (nValue > 0 && nValue < 17 && nType == 1)
                {
                    bRet = true;
                }
            }

            // The login handle is disposed on every path that reaches here, whether or not the
            // login or the check succeeded.
            hasp.Dispose();

            return bRet;
        }

        public bool readKeylockInfo()
        {
            try
            {
                return checkKey();
            }
            catch (Exception)
            {
                string msg;

                msg = string.Format("({0})", NSSharedRun.EXCEPTION_CODE.ReadKey);
            }

            return false;
        }
    }
}
