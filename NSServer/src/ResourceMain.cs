namespace NSServer {
	using System.Reflection;
	using System.Resources;
	using System.Diagnostics;


	[DebuggerNonUserCodeAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class ResourceMain {

		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal ResourceMain() {
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("NSServer.ResourceMain", typeof(ResourceMain).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		
		internal static string ALERT 
		{
			get
			{
				return ResourceManager.GetString("ALERT", resourceCulture);
			}
		}
		
		internal static string CANNOT_FIND_FILE 
		{
			get
			{
				return ResourceManager.GetString("CANNOT_FIND_FILE", resourceCulture);
			}
		}
		
		internal static string CANNOT_READ_KEYLOCK 
		{
			get
			{
				return ResourceManager.GetString("CANNOT_READ_KEYLOCK", resourceCulture);
			}
		}
		
		internal static string CHANGE_LANGUAGE 
		{
			get
			{
				return ResourceManager.GetString("CHANGE_LANGUAGE", resourceCulture);
			}
		}
		
		internal static string CLIENT_CONNECTED 
		{
			get
			{
				return ResourceManager.GetString("CLIENT_CONNECTED", resourceCulture);
			}
		}
		
		internal static string COL_MSG 
		{
			get
			{
				return ResourceManager.GetString("COL_MSG", resourceCulture);
			}
		}
		
		internal static string COL_TIME 
		{
			get
			{
				return ResourceManager.GetString("COL_TIME", resourceCulture);
			}
		}
		
		internal static string COL_TYPE 
		{
			get
			{
				return ResourceManager.GetString("COL_TYPE", resourceCulture);
			}
		}
		
		internal static string CURRENT_LANG 
		{
			get
			{
				return ResourceManager.GetString("CURRENT_LANG", resourceCulture);
			}
		}
		
		internal static string IGNORE_INVALID_FILE_NAME 
		{
			get
			{
				return ResourceManager.GetString("IGNORE_INVALID_FILE_NAME", resourceCulture);
			}
		}
		
		internal static string INVALID_CMD_CODE 
		{
			get
			{
				return ResourceManager.GetString("INVALID_CMD_CODE", resourceCulture);
			}
		}
		
		internal static string INVALID_DOWN_IP_ADDRESS 
		{
			get
			{
				return ResourceManager.GetString("INVALID_DOWN_IP_ADDRESS", resourceCulture);
			}
		}
		
		internal static string INVALID_FRAME_CHKSUM 
		{
			get
			{
				return ResourceManager.GetString("INVALID_FRAME_CHKSUM", resourceCulture);
			}
		}
		
		internal static string INVALID_FRAME_LENGTH 
		{
			get
			{
				return ResourceManager.GetString("INVALID_FRAME_LENGTH", resourceCulture);
			}
		}
		
		internal static string INVALID_FRAME_TYPE 
		{
			get
			{
				return ResourceManager.GetString("INVALID_FRAME_TYPE", resourceCulture);
			}
		}
		
		internal static string INVALID_IP_ADDRESS 
		{
			get
			{
				return ResourceManager.GetString("INVALID_IP_ADDRESS", resourceCulture);
			}
		}
		
		internal static string INVALID_NODE 
		{
			get
			{
				return ResourceManager.GetString("INVALID_NODE", resourceCulture);
			}
		}
		
		internal static string INVALID_USER 
		{
			get
			{
				return ResourceManager.GetString("INVALID_USER", resourceCulture);
			}
		}
		
		internal static string MAIN_TITLE 
		{
			get
			{
				return ResourceManager.GetString("MAIN_TITLE", resourceCulture);
			}
		}
		
		internal static string MISSMATCH_FRAME_INFO 
		{
			get
			{
				return ResourceManager.GetString("MISSMATCH_FRAME_INFO", resourceCulture);
			}
		}
		
		internal static string MSG_BYE_CLIENT 
		{
			get
			{
				return ResourceManager.GetString("MSG_BYE_CLIENT", resourceCulture);
			}
		}
		
		internal static string MSG_CANNOT_EXECUTE_SERVER_BECAUSE_CANNOT_READ_KEYLOCK 
		{
			get
			{
				return ResourceManager.GetString("MSG_CANNOT_EXECUTE_SERVER_BECAUSE_CANNOT_READ_KEYLOCK", resourceCulture);
			}
		}
		
		internal static string MSG_CANNOT_FIND_CIMONX 
		{
			get
			{
				return ResourceManager.GetString("MSG_CANNOT_FIND_CIMONX", resourceCulture);
			}
		}
		
		internal static string MSG_CHK_KEYLOCK 
		{
			get
			{
				return ResourceManager.GetString("MSG_CHK_KEYLOCK", resourceCulture);
			}
		}
		
		internal static string MSG_MUST_RUN_CIMONX_FOR_SERVER 
		{
			get
			{
				return ResourceManager.GetString("MSG_MUST_RUN_CIMONX_FOR_SERVER", resourceCulture);
			}
		}
		
		internal static string MSG_RUN_CIMONX 
		{
			get
			{
				return ResourceManager.GetString("MSG_RUN_CIMONX", resourceCulture);
			}
		}
		
		internal static string NO_FILES 
		{
			get
			{
				return ResourceManager.GetString("NO_FILES", resourceCulture);
			}
		}
		
		internal static string NOT_OPEN_PROJECT 
		{
			get
			{
				return ResourceManager.GetString("NOT_OPEN_PROJECT", resourceCulture);
			}
		}
		
		internal static string NOTIFICATION 
		{
			get
			{
				return ResourceManager.GetString("NOTIFICATION", resourceCulture);
			}
		}
		
		internal static string OK_LOGIN 
		{
			get
			{
				return ResourceManager.GetString("OK_LOGIN", resourceCulture);
			}
		}
		
		internal static string REQUEST_ALARM_FILE_LIST 
		{
			get
			{
				return ResourceManager.GetString("REQUEST_ALARM_FILE_LIST", resourceCulture);
			}
		}
		
		internal static string REQUEST_FILE_LIST 
		{
			get
			{
				return ResourceManager.GetString("REQUEST_FILE_LIST", resourceCulture);
			}
		}
		
		internal static string SERVER_START 
		{
			get
			{
				return ResourceManager.GetString("SERVER_START", resourceCulture);
			}
		}
		
		internal static string SERVER_START_FEP 
		{
			get
			{
				return ResourceManager.GetString("SERVER_START_FEP", resourceCulture);
			}
		}
		
		internal static string SERVER_STOP 
		{
			get
			{
				return ResourceManager.GetString("SERVER_STOP", resourceCulture);
			}
		}
		
		internal static string STOP_SERVER_FOR_KEY 
		{
			get
			{
				return ResourceManager.GetString("STOP_SERVER_FOR_KEY", resourceCulture);
			}
		}
		
		internal static string TRY_LOGIN 
		{
			get
			{
				return ResourceManager.GetString("TRY_LOGIN", resourceCulture);
			}
		}
		
		internal static string WARMMING 
		{
			get
			{
				return ResourceManager.GetString("WARMMING", resourceCulture);
			}
		}
	}
}
