/*
 * Lets the user edit SMS sending settings (a sender number, a serial device's port, baud rate, CRM
 * choice, data bits, stop bits and parity, and a web account) and hands them back through public
 * getters. The constructors fill the port and CRM lists, Load copies the stored values from
 * MsgSenderMain into the controls, and the caller reads the getters once the dialog returns. The
 * isSaved flag ties Load, the buttons, the Escape key and FormClosing together: while it is false,
 * closing the form asks whether to save and sets DialogResult from the answer.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

using NSCommon;
using NSSharedEdit;
using NSMsgSenderEdit;

namespace NSMsgSenderEdit
{
	public partial class SMSConfigurationForm : Form
	{
		public SMSConfigurationForm()
		{
			InitializeComponent();

			// Lists the serial ports present when the form is built; the list is not refreshed
			// afterwards.
			string[] ports = SerialPort.GetPortNames();

			cbCOMPort.BeginUpdate();
			foreach(var port in ports)
			{
				cbCOMPort.Items.Add(port);
			}
			cbCOMPort.EndUpdate();

			cbCRM.BeginUpdate();
			{
				// The CRM entries are the enum names as text; Load and getCRM compare against the
				// same formatted strings, so all three must stay in step.
				string str = string.Format( "{0}", CRMCode.LGT);
				cbCRM.Items.Add( str);
				str = string.Format( "{0}", CRMCode.SKT);
				cbCRM.Items.Add( str);
				cbCRM.EndUpdate();
			}
		}

		/// <summary>
		/// A non-null argument must be a SEARCH_AND_REPLACE_RESULT or the cast throws; only its
		/// Location is kept, and Load opens the second tab when it equals "ID".
		/// </summary>
		public SMSConfigurationForm( Object searchedItem) : this()
		{
			if( searchedItem != null)
			{
				SEARCH_AND_REPLACE_RESULT searchResult = ( SEARCH_AND_REPLACE_RESULT)searchedItem;
				this.location = searchResult.Location;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// 저장될 준비가 되어있음을 나타냄
			this.isSaved = true;

			// 다이얼로그 리턴값 저장
			this.DialogResult = DialogResult.OK;
		}

		// Cancel closes without the save prompt, as Escape does.
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.isSaved = true;
			this.DialogResult = DialogResult.Cancel;
		}

		private void DeviceConfigurationForm_Load(object sender, EventArgs e)
		{
			// FormClosing asks about saving only while this is false; it stays true while Load runs
			// and is cleared at the end unless Load is closing the form. Cancel and Escape set it
			// again.
			isSaved = true;
			// prj파일 정보가 있는지 확인
			ModuleProject projPtr = ModuleProject.getInstance();
			// Commands 0 and 1 return the workspace and project names; if either is null or empty,
			// no project is open.
			string workspaceName = (string)projPtr.moduleCommand( 0, null);
			string projectName = (string)projPtr.moduleCommand( 1, null);

			if( workspaceName == null || workspaceName == "" || projectName == null || projectName == "")
			{
				MessageBox.Show(   MsgSenderMain .resourceManager.GetString( "MSG_NO_OPEN_PROJECT"));
				// Marks the dialog as cancelled, but the rest of Load still runs; the check at the
				// end then leaves isSaved true, so no save prompt appears.
				this.DialogResult  = DialogResult.Cancel;
			}

			///////////////////////////////////////
			// 제전송기 번호 화면에 보여주기
			///////////////////////////////////////
			MsgSenderInfo senderInfo = MsgSenderMain.getMsgSenderInfo();

			if( senderInfo != null)
			{
				this.txtSenderTelNo.Text = senderInfo.getSenderTelNo();
			}
			else
			{
				this.txtSenderTelNo.Text = "";
			}

			///////////////////////////////////////
			// 장치 정보를 화면에 보여주기
			///////////////////////////////////////
			DeviceInfo deviceInfo = MsgSenderMain.getDeviceInfo();

			if( deviceInfo != null)
			{
				// Setting Checked to its current value raises no CheckedChanged, so Load calls the
				// handler itself afterwards to make the enabled state match.
				this.chkUseDevice.Checked = deviceInfo.getUse();
				this.cbCOMPort.Text = deviceInfo.getPort();
				this.cbBaudRate.Text = deviceInfo.getBaudRate();

				int crmCode = deviceInfo.getCRM();
				// Code 129 selects SKT and any other code selects LGT; getCRM maps back to 129 or
				// 127, so an unknown stored code is saved as 127.
				switch( crmCode)
				{
					case 129:
					{
						this.cbCRM.Text = string.Format( "{0}", CRMCode.SKT);
						break;
					}

					default:
					{
						this.cbCRM.Text = string.Format( "{0}", CRMCode.LGT);
						break;
					}
				}

				if( deviceInfo.getDataBits() == 8)
				{
					this.rb8Bits.Checked = true;
				}
				else
				{
					this.rb7Bits.Checked = true;
				}

				if( deviceInfo.getStopBits() == 1)
				{
					this.rb1Bits.Checked = true;
				}
				else
				{
					this.rb2Bits.Checked = true;
				}

				// Parity codes are -1 for none, 1 for odd and anything else for even; getParity
				// writes even back as 2.
				if( deviceInfo.getParity() == -1)
				{
					this.rbParityNone.Checked = true;
				}
				else if( deviceInfo.getParity() == 1)
				{
					this.rbParityOdd.Checked = true;
				}
				else
				{
					this.rbParityEven.Checked = true;
				}
			}
			else
			{
				// Defaults when nothing is stored are COM1, 115200 baud, 8 data bits, 1 stop bit
				// and no parity.
				this.cbCOMPort.Text = "COM1";
				this.cbBaudRate.Text = "115200";
				this.cbCRM.Text = "";
				this.rb8Bits.Checked = true;
				this.rb1Bits.Checked = true;
				this.rbParityNone.Checked = true;
			}

			// 폼로드시 장치 사용 체크박스 체크된 것에 맞게 장치관련 요소의 사용여부 설정
			chkUseDevice_CheckedChanged( null, null);


			///////////////////////////////////////
			// 사이트 정보를 화면에 보여주기
			///////////////////////////////////////
			WebInfo webInfo = MsgSenderMain.getWebInfo();

			if( webInfo != null)
			{
				this.chkUseWeb.Checked = webInfo.getUse();
				this.txtID.Text = webInfo.getUserID();
				this.txtPassword.Text = webInfo.getPassword();
			}
			else
			{
				this.txtID.Text = "";
				this.txtPassword.Text = "";
			}

			// 폼로드시 사이트 사용 체크박스 체크된 것에 맞게 사용자 정보 관련 요소의 사용여부 설정
			chkUseWeb_CheckedChanged( null, null );



			//detail info 표시
			if( this.location != null && this.location == "ID" )
			{
				// Index 1 is the web page, which holds the user ID and password.
				this.tabSMS.SelectedIndex = 1;
			}

			// Clearing isSaved here arms the save prompt in FormClosing for any close that does
			// not come through OK, Cancel or Escape.
			if( this.DialogResult != DialogResult.Cancel)
			{
				isSaved = false;
			}
		}

		private void DeviceConfigurationForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if( !isSaved)
			{
				// Answering No closes with Cancel and Yes closes with OK, so the caller can decide
				// whether to store the values from DialogResult alone.
				if( MessageBox.Show  (MsgSenderMain.resourceManager .GetString( "MSG_SURE_SAVE"), "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
				{
					this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				}
				else
				{
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
			}
		}

		// 숫자만 입력되도록 텍스트 입력값을 검사하는 함수
		private void txtSenderTelNo_TextChanged(object sender, EventArgs e)
		{
			TextBox tbx = sender as TextBox;

			// current caret position
			int caretPos = tbx.SelectionStart ;
			int selLength = tbx.SelectionLength;

			string strCheckedValue = string.Empty;
			char code;

			// Keeps only digits and control characters; for example "01a2" becomes "012".
			foreach( char ch in tbx.Text.ToCharArray())
			{
				code = ch;
				if( char.IsDigit( code) || char.IsControl( code))
				{
					strCheckedValue += ch;
				}
			}

			// Assigning Text raises TextChanged again, and that nested pass finds nothing to drop.
			tbx.Text = strCheckedValue;

			// index가 범위 외가면
			if( caretPos <= tbx.Text.Length)
			{
				// The caret keeps its old index, clamped to the new length: typing 'a' after "01"
				// leaves caret 3, the text shrinks back to "01", so the caret moves to 2.
				tbx.SelectionStart = caretPos;
			}
			else
			{
				tbx.SelectionStart = tbx.Text.Length;
			}
		}

		public bool getUseDevice()
		{
			return this.chkUseDevice.Checked;
		}

		public string getPort()
		{
			return this.cbCOMPort.Text;
		}

		public string getSenderTelNo()
		{
			return this.txtSenderTelNo.Text;
		}

		public int getCRM()
		{
			// Any text other than the SKT name, including an empty selection, yields 127.
			if( cbCRM.Text == string.Format( "{0}", CRMCode.SKT))
			{
				return 129;
			}
			else
			{
				return 127;
			}
		}

		public string getBaudRate()
		{
			return this.cbBaudRate.Text;
		}

		public int getDataBits()
		{
			if( rb8Bits.Checked)
			{
				return 8;
			}
			else
			{
				return 7;
			}
		}

		public int getStopBits()
		{
			if( rb1Bits.Checked)
			{
				return 1;
			}
			else
			{
				return 2;
			}
		}

		public int getParity()
		{
			if( rbParityNone.Checked)
			{
				return -1;
			}
			else if( rbParityOdd.Checked)
			{
				return 1;
			}
			else
			{
				return 2;
			}
		}

		public bool getUseWeb()
		{
			return chkUseWeb.Checked;
		}

		public string getUserID()
		{
			return txtID.Text;
		}

		public string getPassword()
		{
			return txtPassword.Text;
		}

		/// <summary>
		/// Enables or disables the serial-setting controls to match the checkbox; Load calls it
		/// with null arguments because neither is read.
		/// </summary>
		private void chkUseDevice_CheckedChanged(object sender, EventArgs e)
		{
			if( chkUseDevice.Checked)
			{
				this.lblBaudRate.Enabled = true;
				this.lblCOMPort.Enabled = true;
				this.lblCRM.Enabled = true;
				this.lblPassword.Enabled = true;
				this.rb1Bits.Enabled = true;
				this.rb2Bits.Enabled = true;
				this.rb7Bits.Enabled = true;
				this.rb8Bits.Enabled = true;
				this.rbParityEven.Enabled = true;
				this.rbParityNone.Enabled = true;
				this.rbParityOdd.Enabled = true;
				this.cbBaudRate.Enabled = true;
				this.cbCOMPort.Enabled = true;
				this.cbCRM.Enabled = true;
			}
			else
			{
				this.lblBaudRate.Enabled = false;
				this.lblCOMPort.Enabled = false;
				this.lblCRM.Enabled = false;
				this.lblPassword.Enabled = false;
				this.rb1Bits.Enabled = false;
				this.rb2Bits.Enabled = false;
				this.rb7Bits.Enabled = false;
				this.rb8Bits.Enabled = false;
				this.rbParityEven.Enabled = false;
				this.rbParityNone.Enabled = false;
				this.rbParityOdd.Enabled = false;
				this.cbBaudRate.Enabled = false;
				this.cbCOMPort.Enabled = false;
				this.cbCRM.Enabled = false;
			}
		}

		private void chkUseWeb_CheckedChanged(object sender, EventArgs e)
		{
			if( chkUseWeb.Checked)
			{
				this.txtID.Enabled = true;
				this.txtPassword.Enabled = true;
			}
			else
			{
				this.txtID.Enabled = false;
				this.txtPassword.Enabled = false;
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)  // ESC KEY로 창닫기
		{
			try
			{
				// Escape is detected from the message's WParam; it sets isSaved so FormClosing
				// shows no prompt, and the form closes with Cancel.
				if (msg.WParam.ToInt32() == (Int32)(Keys.Escape))
				{
					this.isSaved = true;
					this.DialogResult = DialogResult.Cancel;
				}
				else
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
			}
			catch (Exception)
			{
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
