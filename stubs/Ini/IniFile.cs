// Stands in for Ini.IniFile, an outside helper that reads and writes Windows .ini files through
// GetPrivateProfileString/WritePrivateProfileString (not available here). Same rules: sections and
// keys match without regard to case, a missing file, section or key reads as "", a write replaces
// the key's value or adds the key (and its section), and a file that can't be written is left as is.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Ini
{
    public class IniFile
    {
        private readonly string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path)) return "";
            List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.Default));
            int i = FindKey(lines, Section, Key, out _);
            return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
            int end;
            int i = FindKey(lines, Section, Key, out end);
            if (i >= 0) lines[i] = Key + "=" + Value;
            else if (end >= 0) lines.Insert(end, Key + "=" + Value);
            else
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            try
            {
                File.WriteAllLines(path, lines, Encoding.Default);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// The line of the key in the section, or -1; sectionEnd is the line after the section's
        /// last key (-1 without the section).
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection) sectionEnd = i + 1;
                    continue;
                }
                if (!inSection) continue;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
                if (line != "") sectionEnd = i + 1;
            }
            return -1;
        }
    }
}
