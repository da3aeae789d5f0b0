using System;
using System.Windows.Forms;

namespace Mibelix
{
	static class Program
	{
		/// <summary>
		/// Starts the program with its main window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
