/*
 * Reads and writes an INI-style text file as a case-insensitive map from section name to a
 * key/value map, with the headerless root section stored under the empty name. Load fills the map
 * from text, GetValue, GetKeys and GetSections read it, WriteValue changes it in memory, and Save
 * rewrites the whole file from the map. Comment and blank lines are kept as entries keyed ";" plus
 * the line's index, so Save can write them back in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;


namespace Virtual_V_Tap_GUI {
    public class Ini
    {
        string file;
        /// <summary>
        /// Both the outer and inner dictionaries ignore case, so "Main" and "main" name the same
        /// section and "Key" and "key" the same key.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

        public Ini(string file)
        {
            this.file = file;
            // If the file is missing, the map stays empty, with no root section, until Load or
            // WriteValue adds one; until then every read returns its default.
            if (!File.Exists(file))
                return;
            string txt = File.ReadAllText(file);
            Load(txt);
        }

        public Ini(StreamReader reader)
        {
            // The stream is read to its end but not closed here.
            string txt = reader.ReadToEnd();
            Load(txt);
        }

        public void Load(string txt)
        {
            Dictionary<string, string> section = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            // Load replaces the root section but keeps other sections; a section named again in
            // the text is replaced by a fresh map, dropping its earlier keys.
            ini[""] = section;

            // Empty pieces between consecutive "\n" are dropped before numbering, so idx counts
            // only non-empty pieces; Trim removes the "\r" left over from CRLF endings.
            foreach (var kLine in txt.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).Select((t, i) => new { idx = i, text = t.Trim() }))
            {
                string line = kLine.text;
                if (line.StartsWith(";") || string.IsNullOrEmpty(line) || line.Trim().Length == 0)
                {
                    // A line that is only "\r" or spaces trims to empty and is kept here as a
                    // blank line; idx keeps each such key unique within one Load.
                    section.Add(";" + kLine.idx.ToString(), line);
                }
                else if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    ini[line.Substring(1, line.Length - 2)] = section;
                }
                else
                {
                    // Only the first "=" splits, so "a=b=c" gives the key "a" and the value "b=c";
                    // spaces around it are dropped. A line with no "=" becomes a key with an empty
                    // value.
                    int i = line.IndexOf("=");
                    if (i == -1)
                        section[line] = "";
                    else
                        section[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
        }
        public string GetValue(string key)
        {
            return GetValue(key, "", "");
        }
        public string GetValue(string key, string section)
        {
            return GetValue(key, section, "");
        }
        public string GetValue(string key, string section, string @default)
        {
            if (!ini.ContainsKey(section)) return @default;
            Dictionary<string, string> sec = ini[section];
            if (!sec.ContainsKey(key)) return @default;
            return sec[key];
        }

        public void Save()
        {
            StringBuilder sb = new StringBuilder();
            // OrderBy is stable and false sorts before true, so the root section comes first and
            // the others keep the dictionary's enumeration order.
            foreach (var kSec in ini.OrderBy(t => t.Key != ""))
            {
                // The root section is written without a header, and it comes first, whichever
                // section was added first.
                if (kSec.Key != "")
                {
                    sb.AppendFormat("[{0}]", kSec.Key);
                    sb.AppendLine();
                }

                foreach (var kVal in kSec.Value)
                {
                    if (kVal.Key.StartsWith(";"))
                    {
                        sb.Append(kVal.Value);
                        sb.AppendLine();
                    }
                    else
                    {
                        sb.AppendFormat("{0}={1}", kVal.Key, kVal.Value);
                        sb.AppendLine();
                    }
                }

                // endWithCRLF looks for two trailing line breaks; AppendLine writes
                // Environment.NewLine, which is "\r\n" on Windows. For example, "k=v\r\n" ends
                // with only one, so a blank line is added to separate it from the next section.
                if (sb.Length > 0 && !endWithCRLF(sb))
                    sb.AppendLine();
            }
            File.WriteAllText(file, sb.ToString());
        }

        bool endWithCRLF(StringBuilder sb)
        {
            // Under four characters only one trailing "\r\n" is checked, so a buffer holding just
            // "\r\n" counts as ended.
            if (sb.Length < 2) return false;
            if (sb.Length < 4) return sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n';
            return sb[sb.Length - 4] == '\r' && sb[sb.Length - 3] == '\n' &&
                   sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n';
        }

        public void WriteValue(string key, string value)
        {
            WriteValue(key, "", value);
        }
        public void WriteValue(string key, string section, string value)
        {
            Dictionary<string, string> dict;
            if (!ini.ContainsKey(section))
            {
                dict = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                ini.Add(section, dict);
            }
            else dict = ini[section];
            // Only the in-memory map changes; nothing reaches the file until Save.
            dict[key] = value;
        }

        public string[] GetKeys(string section)
        {
            if (!ini.ContainsKey(section)) return new string[0];
            // The returned keys include the ";" entries that hold comment and blank lines.
            return ini[section].Keys.ToArray();
        }

        public string[] GetSections()
        {
            // The root section, stored under the empty name, is left out.
            return ini.Keys.Where(t => t != "").ToArray();
        }
    }
}
