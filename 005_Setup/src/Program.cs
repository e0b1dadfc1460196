using System;
using System.Windows.Forms;
namespace Setup
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new FrmInstallSQL());
		}
	}
}
