using System;
using System.Windows.Forms;

namespace ShowError
{
	// Example: opens the MultiMonitor error dialog on its own.
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MultiMonitor.frmError());
		}
	}
}
