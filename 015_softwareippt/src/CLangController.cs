using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace software_ippt
{
	/// <summary>
	/// The softphone's language table, shared by its screens (ExtTypeSelection and the WPF main
	/// window). One text file per language, read by Initialize: "[section]" lines, each followed by
	/// "key=text" lines, e.g. [main_gui] P6=... . Section [lcd_word] lists the phone-system display
	/// words the softphone drops (ringer-off notices); key NoEntries of section [lcd] is the
	/// display text of an empty list.
	/// </summary>
	public class CLangController
	{
		private List<string[]> mItems = new List<string[]>();	// { section, key, text } in file order

		/// <summary>
		/// Reads a language file; false (and the table kept) when it cannot be read.
		/// </summary>
		public bool Initialize(string in_file)
		{
			List<string[]> items = new List<string[]>();
			string section = string.Empty;
			try
			{
				foreach (string raw in File.ReadAllLines(in_file, Encoding.UTF8))
				{
					string line = raw.Trim();
					int eq = line.IndexOf('=');
					if (line.StartsWith("[") && line.EndsWith("]"))
						section = line.Substring(1, line.Length - 2).Trim();
					else if (eq > 0)
						items.Add(new string[] { section, line.Substring(0, eq).Trim(), line.Substring(eq + 1) });
				}
			}
			catch (Exception)
			{
				return false;
			}
			mItems = items;
			return true;
		}

		/// <summary>
		/// Text of a key, or an empty string when the table has none.
		/// </summary>
		public string GetItem(string in_section, string in_key)
		{
			foreach (string[] item in mItems)
			{
				if (item[0] == in_section && item[1] == in_key)
					return item[2];
			}
			return string.Empty;
		}

		/// <summary>
		/// Position of a display word among the [lcd_word] entries, or -1.
		/// </summary>
		public int LcdChackWord(string in_word)
		{
			int index = 0;
			foreach (string[] item in mItems)
			{
				if (item[0] != "lcd_word")
					continue;
				if (item[2].Trim() == in_word.Trim())
					return index;
				index++;
			}
			return -1;
		}

		/// <summary>
		/// True when the display text holds the language's "no entries" text.
		/// </summary>
		public bool NoEntriesChack(string in_text)
		{
			string word = GetItem("lcd", "NoEntries").Trim();
			return word.Length > 0 && in_text.IndexOf(word, StringComparison.Ordinal) >= 0;
		}
	}
}
