// Stand-in phone system (stands in for the PBX and its CA-server side): the plain data file it starts from.
// A line "[Name] col1;col2;..." opens a section of rows "v1;v2;...", one a line; a section opened without columns
// holds "key=value" lines. '#' starts a comment line. A section named after a KXCstaAPI list-element class fills
// that class field by field (columns that name no field, such as "group", only select rows).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PhoneSystem
{
    class PbxData
    {
        readonly Dictionary<string, List<Dictionary<string, string>>> m_Sections = new Dictionary<string, List<Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Revision of the data as loaded (from the file's contents): clients that keep the lists read them
        /// again when the file has changed.</summary>
        public int Revision;
        /// <summary>The folder of the file, where files it names are.</summary>
        public string Folder;

        public static PbxData Load(string path)
        {
            var data = new PbxData();
            uint hash = 2166136261;
            foreach (byte b in File.ReadAllBytes(path))
                hash = (hash ^ b) * 16777619;
            data.Revision = (int)(hash % 1000000) + 1;
            data.Folder = Path.GetDirectoryName(Path.GetFullPath(path));
            string section = null;
            string[] columns = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("["))
                {
                    int end = line.IndexOf(']');
                    section = line.Substring(1, end - 1).Trim();
                    string cols = line.Substring(end + 1).Trim();
                    columns = cols.Length == 0 ? null : cols.Split(';').Select(c => c.Trim()).ToArray();
                    if (!data.m_Sections.ContainsKey(section))
                        data.m_Sections[section] = new List<Dictionary<string, string>>();
                    continue;
                }
                if (columns == null)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                        data.m_Values[(section == null ? "" : section + ".") + line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    continue;
                }
                string[] values = line.Split(';');
                var row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < columns.Length && i < values.Length; i++)
                    row[columns[i]] = values[i].Trim();
                data.m_Sections[section].Add(row);
            }
            return data;
        }

        public List<Dictionary<string, string>> Section(string name)
        {
            List<Dictionary<string, string>> rows;
            if (!m_Sections.TryGetValue(name, out rows))
                m_Sections[name] = rows = new List<Dictionary<string, string>>();
            return rows;
        }

        /// <summary>A "key=value" of section [section], or the default.</summary>
        public string Value(string section, string key, string def = "")
        {
            string v;
            return m_Values.TryGetValue(section + "." + key, out v) ? v : def;
        }

        public int IntValue(string section, string key, int def = 0)
        {
            int v;
            return int.TryParse(Value(section, key, ""), out v) ? v : def;
        }

        /// <summary>The rows of the section named after T (or the given name), as T, where column key equals value.</summary>
        public List<T> Rows<T>(string section = null, string key = null, string value = null) where T : new()
        {
            var list = new List<T>();
            foreach (var row in Section(section ?? typeof(T).Name))
            {
                string v;
                if (key != null && (!row.TryGetValue(key, out v) || v != value))
                    continue;
                list.Add(Fill<T>(row));
            }
            return list;
        }

        public static T Fill<T>(Dictionary<string, string> row) where T : new()
        {
            return (T)Fill(typeof(T), row);
        }

        public static object Fill(Type type, Dictionary<string, string> row)
        {
            object obj = Activator.CreateInstance(type);
            foreach (var cell in row)
                Set(obj, cell.Key, cell.Value);
            return obj;
        }

        /// <summary>The first row of section whose column key equals value, or null.</summary>
        public Dictionary<string, string> Find(string section, string key, string value)
        {
            return Section(section).FirstOrDefault(r => r.ContainsKey(key) && r[key] == value);
        }

        /// <summary>Stores the simple public fields of obj (and the given extra cells) as the row of section whose
        /// column key is value, replacing it or adding one.</summary>
        public Dictionary<string, string> Put(string section, string key, string value, object obj, params string[] cells)
        {
            var row = Find(section, key, value);
            if (row == null)
                Section(section).Add(row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
            if (obj != null)
                foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string))
                        row[f.Name] = System.Convert.ToString(f.FieldType.IsEnum ? (int)f.GetValue(obj) : f.GetValue(obj), System.Globalization.CultureInfo.InvariantCulture);
            for (int i = 0; i + 1 < cells.Length; i += 2)
                row[cells[i]] = cells[i + 1];
            row[key] = value;
            return row;
        }

        public void Remove(string section, Dictionary<string, string> row)
        {
            Section(section).Remove(row);
        }

        /// <summary>Sets a public field or property by name from its text (enum name or number, bool, number, string).</summary>
        public static void Set(object obj, string name, string text)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            FieldInfo field = obj.GetType().GetField(name, flags);
            PropertyInfo prop = field == null ? obj.GetType().GetProperty(name, flags) : null;
            Type type = field != null ? field.FieldType : prop != null && prop.CanWrite ? prop.PropertyType : null;
            if (type == null)
                return;
            object value = Convert(type, text);
            if (field != null)
                field.SetValue(obj, value);
            else
                prop.SetValue(obj, value, null);
        }

        public static object Convert(Type type, string text)
        {
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(bool))
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (type == typeof(byte[]))
                return System.Text.Encoding.UTF8.GetBytes(text);
            return System.Convert.ChangeType(text.Length == 0 ? "0" : text, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
