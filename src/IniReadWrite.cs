using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RenlaNex
{
    /// <summary>
    /// Reads and writes a plain Windows INI file ([Section], key=value lines) in managed code.
    /// Section and key names compare without case; a missing file, section or key reads as "".
    /// </summary>
    public class IniReadWrite
    {
        private readonly string path;

        public IniReadWrite(string iniPath)
        {
            path = iniPath;
        }

        public string IniOku(string section, string key)
        {
            if (!File.Exists(path))
                return "";
            var inSection = false;
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                var l = line.Trim();
                if (l.StartsWith("[") && l.EndsWith("]"))
                    inSection = string.Equals(l.Substring(1, l.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && KeyOf(l) != null && string.Equals(KeyOf(l), key, StringComparison.OrdinalIgnoreCase))
                    return l.Substring(l.IndexOf('=') + 1).Trim();
            }
            return "";
        }

        public void IniYaz(string section, string key, string value)
        {
            var lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
            var sectionAt = -1;
            var insertAt = -1;
            for (var i = 0; i < lines.Count; i++)
            {
                var l = lines[i].Trim();
                if (l.StartsWith("[") && l.EndsWith("]"))
                {
                    // A later header ends the target section, so same-named keys in later sections
                    // never match and insertAt stays on the section's last non-blank line.
                    if (sectionAt >= 0)
                        break;
                    if (string.Equals(l.Substring(1, l.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                        sectionAt = insertAt = i;
                }
                else if (sectionAt >= 0 && l != "")
                {
                    insertAt = i;
                    if (string.Equals(KeyOf(l), key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(path, lines, new UTF8Encoding(false));
                        return;
                    }
                }
            }
            if (sectionAt < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count - 1;
            }
            // The new key goes after the section's last non-blank line, ahead of trailing blanks.
            // For example, with the header at 2, keys at 3 and 4 and a blank at 5, it is inserted
            // at 5.
            lines.Insert(insertAt + 1, key + "=" + value);
            var folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
        }

        private static string KeyOf(string line)
        {
            var eq = line.IndexOf('=');
            // Null for ';' comments, lines without '=', and an empty key (eq = 0).
            return eq > 0 && !line.StartsWith(";") ? line.Substring(0, eq).Trim() : null;
        }
    }
}
