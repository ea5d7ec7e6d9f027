/*
 * Shows a fixed-size, non-resizable window built only from its designer-defined labels and
 * pictures.
 */
using System.Windows.Forms;

namespace MultiMonitor
{
	public partial class frmError : Form
	{
		public frmError()
		{
			InitializeComponent();
		}
	}
}
