/*
 * Each test runs in its own new temporary folder, which the constructor makes current, so the
 * lang.xml written there is the one that MainForm and babelfish read; Dispose restores the old
 * folder.
 */
using System;
using System.IO;
using Xunit;

namespace Mibelix.Tests
{
	public class MainFormTests : IDisposable
	{
		string oldDir = Directory.GetCurrentDirectory();

		public MainFormTests()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			Directory.SetCurrentDirectory(dir);
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(oldDir);
		}

		[Fact]
		public void WindowTakesItsTextsFromLangXml()
		{
			File.WriteAllText("lang.xml", "<lang><MAIN_EXPORT value=\"Exportieren\" /></lang>");
			using (MainForm form = new MainForm())
			{
				Assert.Equal("Exportieren", form.Controls[0].Text);
				// lang.xml has no entry for this control, so it keeps its built-in text.
				Assert.Equal("Import settings...", form.Controls[1].Text);
			}
		}

		[Fact]
		public void MissingTranslationKeepsTheDefault()
		{
			// The fresh folder has no lang.xml yet.
			Assert.Equal("Default", babelfish.GetTranslationForEntity("MAIN_EXPORT", "Default"));
			File.WriteAllText("lang.xml", "<lang><MAIN_EXPORT /></lang>");
			// An entry without a value attribute also falls back to the default.
			Assert.Equal("Default", babelfish.GetTranslationForEntity("MAIN_EXPORT", "Default"));
		}
	}
}
