using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace Mibelix
{
	internal static class babelfish
	{
		/// <summary>
		/// Relative path, so it resolves against the current working directory, which need not be
		/// the executable's folder.
		/// </summary>
		const string langfile = ".\\lang.xml";

		#region replacement methods

		/// <summary>
		/// Each overload keeps the control's current text when no translation is found.
		/// </summary>
		public static void GetTranslationForEntity(string XMLID, TabPage tab)
		{
			tab.Text = GetTranslationForEntity(XMLID, tab.Text);
		}

		public static void GetTranslationForEntity(string XMLID, Label lb)
		{
			lb.Text = GetTranslationForEntity(XMLID, lb.Text);
		}

		public static void GetTranslationForEntity(string XMLID, Button btn)
		{
			btn.Text = GetTranslationForEntity(XMLID, btn.Text);
		}

		public static void GetTranslationForEntity(string XMLID, CheckBox cb)
		{
			cb.Text = GetTranslationForEntity(XMLID, cb.Text);
		}

		public static void GetTranslationForEntity(string XMLID, GroupBox gb)
		{
			gb.Text = GetTranslationForEntity(XMLID, gb.Text);
		}
		#endregion

		/// <summary>
		/// Returns the translated text (if any) for the given entity id.  If anything goes
		/// wrong a default is returned instead.
		/// </summary>
		/// <param name="XMLID">The id string of the translation to look for</param>
		/// <param name="Default">What to return if no translation can be found</param>
		/// <returns>The translation as directed (or the default if anything goes wrong).</returns>
		public static String GetTranslationForEntity(string XMLID, String Default)
		{
			try
			{
				if(File.Exists(langfile) && XMLID != "")
				{
					XmlDocument doc = new XmlDocument();
					// The file is loaded again on every lookup, with no caching between calls.
					doc.XmlResolver = null;
					doc.Load(langfile);
					// Only the first element with this tag name is used; the key is a tag name,
					// not an id attribute.
					if(doc.GetElementsByTagName(XMLID)[0] != null)
					{
						// A matching element without a "value" attribute makes Attributes["value"]
						// null, and the exception is swallowed below, so the default is returned.
						String ret = doc.GetElementsByTagName(XMLID)[0].Attributes["value"].Value;
						if(ret != null)
							return ret;
					}
				}
			}
			catch 
			{
			}

			return Default;
		}	
	}
}
