// Stand-in for the HASP hardware key library (Aladdin.HASP). The key is a device that this
// machine does not have: this stand-in holds only the members ModuleKeyLock calls and always
// answers that no key is present, so the server runs as its code allows without a key.
using System;

namespace Aladdin.HASP
{
    public enum FeatureOptions { Default = 0 }

    public enum HaspStatus { StatusOk = 0, HaspNotFound = 7 }

    public enum HaspFiles { Main = 0xfff0 }

    public class HaspFeature
    {
        public static HaspFeature ProgNumDefault { get { return new HaspFeature(); } }

        public void SetOptions(FeatureOptions add, FeatureOptions remove) { }
    }

    public class HaspFile
    {
        public bool IsLoggedIn() { return false; }

        public HaspStatus FileSize(ref int size) { size = 0; return HaspStatus.HaspNotFound; }

        public HaspStatus Read(byte[] buffer, int offset, int count) { return HaspStatus.HaspNotFound; }
    }

    public class Hasp : IDisposable
    {
        public Hasp(HaspFeature feature) { }

        // No key is attached to this machine.
        public HaspStatus Login(byte[] vendorCode) { return HaspStatus.HaspNotFound; }

        public bool IsLoggedIn() { return false; }

        public void Logout() { }

        public HaspFile GetFile(HaspFiles fileId) { return new HaspFile(); }

        public void Dispose() { }
    }
}
