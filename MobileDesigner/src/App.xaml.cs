using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;

using NSCommon;
using System.Windows.Resources;
using System.Windows.Media.Animation;
using System.Windows.Interop;

namespace MobileDesigner
{
	/// <summary>
	/// App.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class App : Application
	{
		public void app_Startup(object sender, System.Windows.StartupEventArgs e)
		{
			Boolean b = false; //b가 true이면 로고창을 띄운다.
			int nprocessID = Process.GetCurrentProcess().Id;//현재 프로세스아이디를 가져온다
		
			// Common.isDesignerRun returns -1 when no other designer process is running; any other
			// value is the id of the running one, which is then brought forward instead of showing
			// the logo.
			int nRun = Common.isDesignerRun(nprocessID); //이미 실행 중인 설계자의 프로세스 아이디를 받는다.  처음엔 -1을 받는다.
			if(nRun == -1) b = true;

			if(b)//처음이라면
			{
				Logo lg = new Logo(false);
				lg.Show();
				//설계자가 처음 뜰때 로고창 띄우기
			}
			else
			{
				Process prc = Process.GetProcessById(nRun);
				string strTitle = null;
				// The running instance's main window title is used to find its window handle, so
				// this relies on that window having a title.
				strTitle = prc.MainWindowTitle;
    
				IntPtr ptr = Common.FindWindow(null, strTitle);
   
				// The window is restored to normal size before it is brought to the front, so a
				// minimised instance also becomes visible.
				Common.ShowWindow(ptr, 1); // SW_SHOWNORMAL
				Common.SetForegroundWindow(ptr);
				prc = null;
				this.Shutdown();
			}
		}
	}
}
