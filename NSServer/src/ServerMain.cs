/*
 * Connects the server to the NSSharedRun module interfaces. moduleCommand maps integer codes to
 * registering the MobileServer window or forwarding a log message to it. notiTagVal passes tag
 * notifications to MobileServer's static UpdateTagVal. Log messages sent before SetMobileServer
 * are dropped.
 */
using System;
using System.Windows.Forms;


namespace NSServer
{
	public class ServerMain : NSSharedRun.IModuleSharedRun, NSSharedRun.IDBCommon
	{
        private MobileServer           m_frmStatus      = null;

		private Object insertLogMsg(String msg, int ntype)
		{
			if(m_frmStatus != null)
			{
				m_frmStatus.insertLogMsg(msg, ntype);
			}

			return null;
		}

		private Object setMobileServer(Object svr)
        {
            m_frmStatus = (MobileServer)svr;
			return null;
		}

        // implements IModuleSharedRun
		public int getVersion()
		{
			return 0;
		}

        // implements IModuleSharedRun
        public bool initModule()
        {
            return true;
        }

        // implements IModuleSharedRun
        public void releaseModule()
        {
            return;
        }

		/// <summary>
		/// param must hold the types each command casts to; unknown codes and both commands return
		/// null.
		/// </summary>
		public Object moduleCommand(int code, object[] param)
		{
			switch (code)
			{
				case (int)NSSharedRun.PARAM_CODE_SERVER.InsertLogMsg: return insertLogMsg((String)param[0], (int)param[1]);			//0
				case (int)NSSharedRun.PARAM_CODE_SERVER.SetMobileServer: return setMobileServer(param[0]);							//1
                default: return null;
			}
		}

        public void notiTagVal(object taginfo)
        {
            MobileServer.UpdateTagVal(taginfo);
		}
	}
}
