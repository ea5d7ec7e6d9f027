/*
 * Shows a splash window, checks the key lock, applies the language from the settings file,
 * optionally launches a registered companion program, and then closes itself. The Load handler
 * fills the labels, waits one second on the UI thread and then starts a worker thread. The worker
 * writes the labels directly, which only works because Load has turned off cross-thread checks.
 * The worker ends by marshalling Close back to the UI thread through Invoke.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using NSCommon;

namespace NSServer
{
	/// <summary>
	/// Splash form that shows the version and hardware key status, applies the language setting,
	/// starts WelrozaX when needed and then closes itself.
	/// </summary>
	public class LogoForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblKeyLock;
		private System.Windows.Forms.Label lblVersion;

		/// <summary>
		/// Matches formClose so the worker thread can pass it to Invoke.
		/// </summary>
		private delegate void CloseDelegate();

		public LogoForm()
		{
			InitializeComponent();
		}

		private void formClose()
		{
			Close();
		}

		private void startThread()
		{
			// Only the worker thread's culture is set, so resource strings it looks up afterwards
			// come out in English unless the settings file switches them to Korean.
			System.Threading.Thread.CurrentThread.CurrentUICulture = MobileServer.m_EnglishCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = MobileServer.m_EnglishCulture;
			
			System.Threading.Thread.Sleep(1000);
			
			string s = Common.getCompanyName();
			
			ModuleKeyLock lockMgr = NSServer.ModuleKeyLock.getInstance();
			
			if (lockMgr.readKeylockInfo())
			{
				s = s + " - KEY : MOBILE OPTION";
			}
			else
			{
				s = s + " - KEY : NONE";
			}
						
			// Written from the worker thread; this relies on the cross-thread check being disabled
			// in LogoForm_Load.
			lblKeyLock.Text = s;
			
			System.Threading.Thread.Sleep(1000);
			
			// Auto-run stays on when the settings file or key is missing, or when the value does
			// not parse: "False" turns it off, but "no" fails TryParse and leaves it on.
			bool bAutoWelrozaX = true;
			string apppath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
			string initFileName = string.Format("{0}\\{1}", apppath, Common.getInitFileName());
			if (File.Exists(initFileName))
			{
				StringBuilder lang = new StringBuilder(255);
				int exLang = Common.GetPrivateProfileString(Common.StartSection, Common.LanguageKey, "", lang, 255, initFileName);
				// Korean is applied only when the stored text equals the Korean culture's ToString
				// exactly; any other value keeps English.
				if (exLang > 0 && lang.ToString() == MobileServer.m_KoreanCulture.ToString())
				{
					System.Threading.Thread.CurrentThread.CurrentUICulture = MobileServer.m_KoreanCulture;
					System.Threading.Thread.CurrentThread.CurrentCulture = MobileServer.m_KoreanCulture;
				}
				
				StringBuilder cimonx = new StringBuilder(255);
				int ex = Common.GetPrivateProfileString(Common.StartSection,
				                                        Common.AutoRunWelrozaXKey, "", cimonx, 255, initFileName);
				
				if (ex > 0)
				{
					if (bool.TryParse(cimonx.ToString(), out bAutoWelrozaX) == false)
						bAutoWelrozaX = true;
				}
			}
			
			//자동 WelrozaX 실행
			if(bAutoWelrozaX)
			{
				Process[] pList = Process.GetProcessesByName("WelrozaX");
				// No running WelrozaX process, or more than one, both lead to a launch attempt.
				if(pList == null || pList.Length != 1)
				{
					bool bKeyFind = false;
					string sExePath = null;
					
					// Resolves the executable in two steps: the program name's CLSID default
					// value, then that CLSID's LocalServer32 default value.
					RegistryKey CLSIDSubKey = Registry.ClassesRoot.OpenSubKey(string.Format(@"{0}\CLSID", Common.getProgramRegName()));
					if(CLSIDSubKey != null)
					{
						object CLSIDvalue = CLSIDSubKey.GetValue("");
						string strCLSID = "";
						
						if(CLSIDvalue != null)
						{
							strCLSID = CLSIDvalue.ToString();
							CLSIDvalue = null;
							String strLocalServer32 = string.Format(@"CLSID\{0}\LocalServer32", strCLSID);
							CLSIDvalue = Registry.ClassesRoot.OpenSubKey(strLocalServer32);
							if (CLSIDvalue != null)
							{
								sExePath = (string)((RegistryKey)CLSIDvalue).GetValue("");
								if (sExePath != null && sExePath.Length > 0)
								{
									bKeyFind = true;
								}
							}
						}
					}

					if (bKeyFind == false || File.Exists(sExePath) == false) {
						// The resource text is used as a format string, with the program name
						// filled into its placeholder.
						string error = string.Format("{0}", ResourceClass.rcManager.GetString("MSG_CANNOT_FIND_CIMONX"));
						string message = string.Format(error, Common.getProgramName());
						MessageBox.Show(message, "Warning");
					}
					else {
						try
						{
							Process.Start(sExePath);
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message);
						}
						
						// Set even when Process.Start threw, after its error box is dismissed.
						lblKeyLock.Text = string.Format(ResourceClass.rcManager.GetString("MSG_RUN_CIMONX"), Common.getProgramName());
					}
				}
			}
			
			System.Threading.Thread.Sleep(1000);
			// Close must run on the form's own thread, and Invoke blocks the worker until it does.
			Invoke(new CloseDelegate(formClose));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogoForm));
			this.lblKeyLock = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblKeyLock
			// 
			this.lblKeyLock.AutoSize = true;
			this.lblKeyLock.BackColor = System.Drawing.Color.Transparent;
			this.lblKeyLock.Location = new System.Drawing.Point(12, 315);
			this.lblKeyLock.Name = "lblKeyLock";
			this.lblKeyLock.Size = new System.Drawing.Size(177, 12);
			this.lblKeyLock.TabIndex = 0;
			this.lblKeyLock.Text = "                                           ";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.lblVersion.ForeColor = System.Drawing.Color.Red;
			this.lblVersion.Location = new System.Drawing.Point(14, 13);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(116, 16);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Text = "코드로 변경됨";
			// 
			// LogoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(267, 359);
			this.ControlBox = false;
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblKeyLock);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogoForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.LogoForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		void LogoForm_Load(object sender, EventArgs e)
		{
			// Lets startThread set label text from its own thread without an exception.
			Control.CheckForIllegalCrossThreadCalls = false;
			
			string s = Common.getCompanyName();
			s = s + ResourceClass.rcManager.GetString("MSG_CHK_KEYLOCK");
			
			lblVersion.Text = Common.getProgramVersion();
			lblKeyLock.Text = s;
			
			// Blocks the UI thread for one second before the worker starts.
			System.Threading.Thread.Sleep(1000);
			
			System.Threading.Thread thr;
			// The key check, settings read and WelrozaX launch run off the UI thread, and the form
			// closes when that thread finishes.
			thr = new System.Threading.Thread(new System.Threading.ThreadStart(startThread));
			thr.Start();
		}
	}
}
