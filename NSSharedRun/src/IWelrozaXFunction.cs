using System;

namespace NSSharedRun {
    //--------------------------------------------------------------------------
    // IWelrozaXFunction Interface : the functions of ModuleWelrozaX that the modules call
    public interface IWelrozaXFunction {
        void WelrozaXConnection();
        bool WelrozaXReConnection();
        object GetTagVal(string TagName);
        bool SetTagVal(string TagName, object Value);
        bool UserLogIn(string UserName, string Password);
        string[] GetTagList(string Group);
    }
}
