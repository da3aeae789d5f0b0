/*
 * Copies the current user's settings key between the registry and an XML file. ExportToFile walks
 * the key with the recursive writeSubKey, writing each subkey as an element and each value as an
 * element that holds its escaped text, all inside elements named after the key path. LoadFromFile
 * reads such a file, and ParseChilds rebuilds a backslash path from the nesting of elements,
 * writing each text node as a registry value under that path. m_key is shared state: export opens
 * it, and writeSubKey reads relative to it.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace Mibelix
{
	class regexporter
	{
		public const string RootKey = @"Software\solvono\mibelix";

		private string m_path = RootKey;		
		public string path = "";

		XmlDocument xdoc = new XmlDocument();

		private RegistryKey m_key = null;

		public bool exportAccounts = true;
		public bool exportCommands = true;
		public bool exportLocations = true;
		public bool exportQuicklist = true;
		public bool exportSettings = true;

		/// <summary>
		/// The element name for a registry key or value name, by the rule in writeSubKey's summary.
		/// </summary>
		private static string elementName(string name)
		{
			return name.Replace("<"," ").Replace(">"," ").Trim().Replace(" ","_");
		}

		/// <summary>
		/// Keyname is a path relative to m_key, so the recursion appends a backslash and the subkey
		/// name; for example, "A" with subkey "B" recurses on "A\B".
		/// </summary>
		private void writeSubKey(string Keyname,ref StreamWriter sw)
		{
			using (RegistryKey newRK = m_key.OpenSubKey(Keyname))
			{
				string[] subkeynames = newRK.GetSubKeyNames();
				if(subkeynames.Length > 0)
				{
					foreach(string subname in subkeynames)
					{
						string keyproper = elementName(subname);
						sw.WriteLine("	<"+keyproper+">");
						writeSubKey(Keyname + "\\" +subname,ref sw);
						sw.WriteLine("	</"+keyproper+">");
					}
				}
				else
				{
					string[] subvalnames = newRK.GetValueNames();
					foreach(string subname in subvalnames)
					{
						string keyproper = elementName(subname);
						// Escape turns XML special characters in the value text into entities so
						// the file stays well-formed, while the element name itself comes from
						// elementName.
						sw.WriteLine("<" + keyproper + ">" + System.Security.SecurityElement.Escape(newRK.GetValue(subname).ToString()) + "</" + keyproper + ">" );
					}
				}
			}
		}

		public void ExportToFile(string Filename)
		{
			// If the key does not exist, the method returns before any file is created or written.
			m_key = Registry.CurrentUser.OpenSubKey(RootKey);
			if(m_key == null)
				return;

			StreamWriter sw = new StreamWriter(Filename);
			try
			{
				sw.AutoFlush = true;

				// The wrapping SOFTWARE/solvono/mibelix elements mirror the registry path, so import
				// rebuilds the same key from the element names.
				sw.WriteLine("<?xml version=\"1.0\"?>");
				sw.WriteLine("<SOFTWARE>");
				sw.WriteLine("<solvono>");
				sw.WriteLine("	<mibelix>");

				string[] keynames = m_key.GetSubKeyNames();
				foreach(string keyname in keynames)
				{
					string keyproper = elementName(keyname);
					sw.WriteLine("<" + keyproper + ">");
					writeSubKey(keyname,ref sw);
					sw.WriteLine("</" + keyproper + ">");				
				}

				string[] valuenames = m_key.GetValueNames();
				foreach(string valuename in valuenames)
				{
					string keyproper = elementName(valuename);
					sw.WriteLine(string.Format("<{0}>{1}</{2}>",keyproper,System.Security.SecurityElement.Escape(m_key.GetValue(valuename).ToString()),keyproper));
				}

				sw.WriteLine("	</mibelix>");
				sw.WriteLine("</solvono>");
				sw.WriteLine("</SOFTWARE>");
			}
			finally
			{
				sw.Close();
				m_key.Close();
			}
		}

		public void ParseChildNodex(XmlNode x)
		{
			if (x.HasChildNodes && x.FirstChild.HasChildNodes)
			{
				XmlNodeList list = x.ChildNodes;
				foreach (XmlNode node in list)
				{
                    m_path += x.Name == "MIBELIX_SETTINGS" ? "" : @"\"+x.Name;
					ParseChildNodex(node);
				}
			}
			else
			{	
				
				m_key = Registry.CurrentUser.CreateSubKey(m_path);
				if (x.FirstChild != null)
					m_key.SetValue(x.Name,x.FirstChild.Value.ToString());
				
				m_path = RootKey + @"\"+x.ParentNode.ParentNode.Name;
			}
		}

		public void ParseChilds(XmlNode x,bool addpath)
		{
			switch(x.NodeType)
			{
				case XmlNodeType.Element:
					foreach (XmlNode node in x.ChildNodes) 
					{
						if (addpath)
						path = path+@"\"+x.Name;
						ParseChilds(node,true);
						if (path!="")
							path = path.Substring(0,path.LastIndexOf('\\'));
					}
					break;
				case XmlNodeType.Text:
					// A text node's parent element is the value name, and the segments before it
					// form the key: for SOFTWARE/solvono/mibelix/V holding "text", path is
					// \SOFTWARE\solvono\mibelix\V, so newpath becomes SOFTWARE\solvono\mibelix and
					// value V is set to "text".
					string xname = x.ParentNode.Name;
					string newpath = path.Substring(0,path.LastIndexOf('\\'));
					string xvalue = (x.Value==null)?"":x.Value;
					RegistryKey key;
					if(newpath.StartsWith(@"\"))
						newpath = newpath.Remove(0,1);
					// Only the settings key and its subkeys are written, whatever the file's element names.
					if(!newpath.Equals(RootKey, StringComparison.OrdinalIgnoreCase) && !newpath.StartsWith(RootKey + @"\", StringComparison.OrdinalIgnoreCase))
						break;
					key = Registry.CurrentUser.CreateSubKey(newpath);
					
					try 
					{
						if(key == null)
							break;
						key.SetValue(xname,xvalue);
						key.Flush();
					}
					finally
					{
						if(key != null)
							key.Dispose();
					}
					break;
				default:
					break;
			}
		}

		public void LoadFromFile(string Filename)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external entities and DTDs that the file refers to are not fetched
			// while loading.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(Filename);
			// The document's top-level nodes include the XML declaration, which ParseChilds
			// ignores, and the root element, from which path is built.
			foreach (XmlNode node in xmlDoc.ChildNodes) 
			{
				ParseChilds(node,true);
			}
		}
	}
}
