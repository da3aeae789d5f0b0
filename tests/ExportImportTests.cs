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
			TNGSettings.addSetting("Name", "bar");
			TNGSettings.addBoolSetting("Flag", "Accounts", true);
			string file = Path.GetTempFileName();
			new regexporter().ExportToFile(file);
			Registry.CurrentUser.DeleteSubKeyTree(SettingsTests.Key, false);
			Assert.Null(TNGSettings.getSetting("Name"));

			new regexporter().LoadFromFile(file);
			File.Delete(file);
			Assert.Equal("bar", TNGSettings.getSetting("Name"));
			Assert.True(TNGSettings.getBoolSetting("Flag", "Accounts"));
		}

		[Fact]
		public void ExportWithoutSettingsWritesNoFile()
		{
			Registry.CurrentUser.DeleteSubKeyTree(SettingsTests.Key, false);
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			new regexporter().ExportToFile(file);
			Assert.False(File.Exists(file));
		}
	}
}
