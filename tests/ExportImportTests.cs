/*
 * Checks the round trip between the settings under the shared registry key and an XML file written
 * and read by regexporter. Exported values come back after the key is wiped and the file is
 * loaded. A file naming a path outside the settings key creates nothing there, and an export with
 * no settings leaves no file behind.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Ultima;
using Xunit;

namespace Mibelix.Tests
{
	public class ExportImportTests
	{
		[Fact]
		public void ImportRestoresExportedSettings()
		{
			Registry.CurrentUser.DeleteSubKeyTree(SettingsTests.Key, false);
			// The values hold ampersands and angle brackets, so the round trip must survive
			// characters that XML escapes.
			TNGSettings.addSetting("Name", "bar & <baz>");
			TNGSettings.addBoolSetting("Flag", "Accounts", true);
			TNGSettings.addSetting("Host", "Accounts", "a<b & c");
			string file = Path.GetTempFileName();
			new regexporter().ExportToFile(file);
			Registry.CurrentUser.DeleteSubKeyTree(SettingsTests.Key, false);
			Assert.Null(TNGSettings.getSetting("Name"));

			new regexporter().LoadFromFile(file);
			File.Delete(file);
			Assert.Equal("bar & <baz>", TNGSettings.getSetting("Name"));
			Assert.True(TNGSettings.getBoolSetting("Flag", "Accounts"));
			Assert.Equal("a<b & c", TNGSettings.getSetting("Host", "Accounts"));
		}

		[Fact]
		public void ImportWritesNoKeyOutsideTheSettings()
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\solvono\other", false);
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "<?xml version=\"1.0\"?><SOFTWARE><solvono><other><NAME>x</NAME></other></solvono></SOFTWARE>");
			new regexporter().LoadFromFile(file);
			File.Delete(file);
			Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\solvono\other"));
		}

		[Fact]
		public void ExportWithoutSettingsWritesNoFile()
		{
			Registry.CurrentUser.DeleteSubKeyTree(SettingsTests.Key, false);
			// A fresh name is used because GetTempFileName creates an empty file, which would
			// defeat the existence check.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			new regexporter().ExportToFile(file);
			Assert.False(File.Exists(file));
		}
	}
}
