/*
 * Shows a window with two buttons, each opening an XML-filtered file dialog and, once a file is
 * confirmed, passing its path to a new regexporter to export or to load.
 */
using System;
using System.Windows.Forms;

namespace Mibelix
{
	class MainForm : Form
	{
		private Button btnExport = new Button();
		private Button btnImport = new Button();

		/// <summary>
		/// The main window: exports the settings to an XML file and imports such a file back.
		/// Its texts come from lang.xml through babelfish.
		/// </summary>
		public MainForm()
		{
			Text = "Mibelix";
			// This button spans y 12 to 42, so the import button at y 48 leaves a 6-pixel gap.
			btnExport.SetBounds(12, 12, 160, 30);
			btnExport.Text = "Export settings...";
			btnExport.Click += new EventHandler(btnExport_Click);
			btnImport.SetBounds(12, 48, 160, 30);
			btnImport.Text = "Import settings...";
			btnImport.Click += new EventHandler(btnImport_Click);
			babelfish.GetTranslationForEntity("MAIN_EXPORT", btnExport);
			babelfish.GetTranslationForEntity("MAIN_IMPORT", btnImport);
			Controls.Add(btnExport);
			Controls.Add(btnImport);
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "XML files (*.xml)|*.xml";
				// Cancelling skips the export, and the using block disposes the dialog either way.
				if (dlg.ShowDialog(this) == DialogResult.OK)
					new regexporter().ExportToFile(dlg.FileName);
			}
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "XML files (*.xml)|*.xml";
				// As with export, nothing loads unless a file is confirmed.
				if (dlg.ShowDialog(this) == DialogResult.OK)
					new regexporter().LoadFromFile(dlg.FileName);
			}
		}
	}
}
