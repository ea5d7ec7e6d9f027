using System.Windows.Forms;

namespace NSSharedEdit
{
    /// <summary>
    /// ユーザ画面メインフォームのパラメータコード(ChildDialogControlDllのユーザ編集画面に渡される）
    /// </summary>
    public enum PARAM_CODE_USER
    {
        /// <summary>
        ///メインフォーム 
        /// </summary>
        MainForm = 0,
        /// <summary>
        ///メインユーザファイルリストから複数件ユーザを選択するダイアログフォーム 
        /// </summary>
        SelectUserInList,
        /// <summary>
        ///メインユーザファイルリストから一件ユーザを選択するダイアログフォーム 
        /// </summary>
        SelectOneUserInList,
    };

    /// <summary>
    /// ネットワーク設定画面パラメータコード(ChildDialogControlDllの編集対象となる）
    /// </summary>
    public enum PARAM_CODE_NETWORK
    {
        /// <summary>
        /// IPアドレス取得
        /// </summary>
        GetIPAddress = 0,
        /// <summary>
        /// FEPポートオフセット取得
        /// </summary>
        GetFepPortOffset,
        /// <summary>
        /// ドライバマネージャIPアドレス取得(現在は未使用）
        /// </summary>
        GetDownIPAddress,
        /// <summary>
        /// ドライバマネージャポートオフセット取得(現在は未使用）
        /// </summary>
        GetDownPortOffset,
        /// <summary>
        /// ログイン使用有無取得
        /// </summary>
        GetUseLogin,
        /// <summary>
        /// Sits between GetUseLogin and GetUseNode with no explicit value, so its number is one
        /// after GetUseLogin; moving or removing it renumbers every later code.
        /// </summary>
        GetConcurrentClient,
        /// <summary>
        /// ノード使用有無取得
        /// </summary>
        GetUseNode,
        /// <summary>
        /// 接続を許可するクライアントリスト取得
        /// </summary>
        GetNodeList,
        /// <summary>
        /// IPアドレスセット
        /// </summary>
        SetIPAddress,
        /// <summary>
        /// FEPポートオフセットセット
        /// </summary>
        SetFepPortOffset,
        /// <summary>
        /// ドライバマネージャIPアドレスセット(現在は未使用）
        /// </summary>
        SetDownIPAddress,
        /// <summary>
        /// ドライバマネージャポートオフセットセット(現在は未使用）
        /// </summary>
        SetDownPortOffset,
        /// <summary>
        ///編集したネットワーク設定情報を設定ファイルに反映するようにメインフォームに指示 
        /// </summary>
        ConfNetwork,
        /// <summary>
        ///サーバを起動するようにメインフォームに指示（バックグラウンド起動） 
        /// </summary>
        ExecServer,
    };

    /// <summary>
    /// Codes exchanged with the main form for project path, name, start page and new, save or read
    /// actions; callers depend on the numeric values.
    /// </summary>
    public enum PARAM_CODE_PROJECT
    {
        GetRootProjectPath = 0,
        GetProjectName,
        GetStartPage,
        GetUseControl,
        /// <summary>
        /// The explicit 4 equals what implicit numbering already gives after the four Get codes, so
        /// inserting a Get code above would collide with SetRootProjectPath.
        /// </summary>
        SetRootProjectPath = 4,
        SetProjectName,
        SetStartPage,
        NewProject,
        ConfProject,
        ReadProject,
    };

    public enum PARAM_CODE_SECURITY
    {
        /// <summary>
        /// Only code defined; value 0 is what a child dialog sends to request applying security
        /// settings.
        /// </summary>
        ConfSecurity = 0,
    };

    public enum PARAM_CODE_TREND
    {
        ConfTrend = 0,
    };

    /// <summary>
    /// Kinds of page item a search can match, numbered from 0.
    /// </summary>
    public enum SEARCHED_IN_PAGE
    {
        ObjectName = 0,
        ObjectLocation,
        LinePenColor,
        LinePoint,
        LineThickness,
    };

    /// <summary>
    /// SEARCH_AND_REPLACE_INFO.Operation: 0 finds, anything else replaces (SharedEdit.SearchAndReplace).
    /// </summary>
    public enum SEARCH_AND_REPLACE_OPERATION
    {
        Search = 0,
        Replace = 1,
    };

    public struct SEARCH_AND_REPLACE_INFO
    {
        /// <summary>
        /// Plain int, so any value is accepted and its meaning is set by the code that reads it.
        /// </summary>
        public int Operation;
        public string FindString;
        public string ChangeString;
        /// <summary>
        /// 大文字・小文字を区別するか
        /// </summary>
        public bool MatchCase;
    };
}
