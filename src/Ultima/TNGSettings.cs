/*
 * Static helpers that store and read named settings as string values under the current user's
 * solvono Mibelix key, or under a Context subkey of it. Booleans are stored as YES or NO and
 * integers as their decimal text. Every overload ends in one addSetting or getSetting call that
 * does the registry work.
 */
using System;
using Microsoft.Win32;

namespace Ultima
{
	public class TNGSettings
	{
		public static void addBoolSetting(string SettingName, bool Value)
		{
			addBoolSetting(SettingName, "", Value);
		}
	
		public static void addBoolSetting(string SettingName, string Context, bool Value)
		{
			addSetting(SettingName, Context, (Value) ? "YES" : "NO");
		}
	
		public static void addSetting(string SettingName, bool YesNo)
		{
			addBoolSetting(SettingName, YesNo);
		}

		public static void addSetting(string SettingName, int Value)
		{
			addSetting(SettingName, Value.ToString());
		}
		public static bool getBoolSetting(string SettingName)
		{
			return getBoolSetting(SettingName, "");
		}

		public static bool getBoolSetting(string SettingName, string Context)
		{
			// Any value other than YES, including null for an absent setting, reads as false.
			return getSetting(SettingName, Context) == "YES";
		}

		public static void addSetting(string SettingName, string Value)
		{
			addSetting(SettingName, "", Value);
		}

		public static void addSetting(string SettingName, string Context, string Value)
		{
			// Any failure to create the key or write the value is swallowed, so callers get no
			// signal that nothing was saved.
			try 
			{
				using(RegistryKey rk = Registry.CurrentUser.CreateSubKey(Context == "" ? 
					@"SOFTWARE\solvono\Mibelix\" : 
					@"SOFTWARE\solvono\Mibelix\" + Context + @"\")) 
				{
					// Value names are upper-cased on write, and getSetting upper-cases the name it
					// reads, so a name matches whatever its case.
					rk.SetValue(SettingName.ToUpper(), Value);
				}
			} catch {}
		}

		public static string getSetting(string KeyName, string Context)
		{
			using(RegistryKey rk = Registry.CurrentUser.OpenSubKey(Context == "" ? 
				@"SOFTWARE\solvono\Mibelix\" : 
				@"SOFTWARE\solvono\Mibelix\" + Context + @"\"))
			{
				// A missing key, a missing value and an empty value all come back as null.
				if (rk == null)
				{
					return null;
				}
				string tmp = rk.GetValue(KeyName.ToUpper(), "").ToString();
				return tmp != "" ? tmp : null;
			}
		}

		public static string getSetting(string KeyName)
		{
			return getSetting(KeyName, "");
		}

		public static int getIntSetting(string KeyName)
		{
			string str = getSetting(KeyName,"");
			if (str == "") return 0;
			try
			{
				// A value that is not an integer makes Convert throw, and the catch turns that
				// into 0.
				return System.Convert.ToInt32(getSetting(KeyName, ""));
			} catch { return 0;}
			
		}

		public static void SetSetting(string keyname,int value)
		{
			SetSetting(keyname,value.ToString());
		}

		public static void SetSetting(string keyname,string value)
		{
			try
			{
				addSetting(keyname,value);
			} catch { }
		}
	}
}
