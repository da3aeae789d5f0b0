/*
 * Writes string, int and bool settings under the registry key that Key names and reads them back.
 * It also checks that absent names read as null, 0 or false, and that a value that is not a number
 * reads as 0.
 */
using Microsoft.Win32;
using Ultima;
using Xunit;

// Every test shares the one settings key, and the window test changes the working folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mibelix.Tests
{
	public class SettingsTests
	{
		/// <summary>
		/// ExportImportTests clears and fills this same key.
		/// </summary>
		public const string Key = @"SOFTWARE\solvono\Mibelix";

		[Fact]
		public void StoredSettingsReadBack()
		{
			Registry.CurrentUser.DeleteSubKeyTree(Key, false);
			TNGSettings.addSetting("Name", "bar");
			TNGSettings.SetSetting("Num", 42);
			TNGSettings.addBoolSetting("Flag", "Accounts", true);
			Assert.Equal("bar", TNGSettings.getSetting("Name"));
			Assert.Equal(42, TNGSettings.getIntSetting("Num"));
			Assert.True(TNGSettings.getBoolSetting("Flag", "Accounts"));
		}

		[Fact]
		public void MissingOrUnreadableSettingsReadAsDefaults()
		{
			Registry.CurrentUser.DeleteSubKeyTree(Key, false);
			TNGSettings.addSetting("Text", "abc");
			Assert.Null(TNGSettings.getSetting("Never"));
			Assert.Equal(0, TNGSettings.getIntSetting("Never"));
			Assert.False(TNGSettings.getBoolSetting("Never", "Nowhere"));
			// The string "abc" stored above reads as 0 through getIntSetting.
			Assert.Equal(0, TNGSettings.getIntSetting("Text"));
		}
	}
}
