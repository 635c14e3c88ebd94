// Replacement for the FiveM config reader (Config.Reader.iniconfig), compiled into both resources: reads
// "[section]" and "key = value" lines of a resource file that API.LoadResourceFile returns.
using System;
using System.Collections.Generic;
using System.Globalization;
using CitizenFX.Core.Native;

namespace Config.Reader
{
    public class iniconfig
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public iniconfig(string resourceName, string fileName)
        {
            string section = "";
            string text = API.LoadResourceFile(resourceName, fileName) ?? "";
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2).Trim();
                else if (line.Contains("=") && !line.StartsWith(";") && !line.StartsWith("#"))
                    values[section + "." + line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
        }

        public string GetStringValue(string section, string key, string fallback) =>
            values.TryGetValue(section + "." + key, out var value) ? value : fallback;

        public bool GetBoolValue(string section, string key, bool fallback) =>
            bool.TryParse(GetStringValue(section, key, null), out var value) ? value : fallback;

        public int GetIntValue(string section, string key, int fallback) =>
            int.TryParse(GetStringValue(section, key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : fallback;

        public double GetDoubleValue(string section, string key, double fallback) =>
            double.TryParse(GetStringValue(section, key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : fallback;
    }
}
