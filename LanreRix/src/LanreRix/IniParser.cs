/*
 * Reads an INI file once, in the constructor, into section and key dictionaries, and answers
 * lookups from them afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LanreRix
{
    public class IniParser
    {
        private readonly Dictionary<string, Dictionary<string, string>> iniData;

        public IniParser(string filePath)
        {
            iniData = new Dictionary<string, Dictionary<string, string>>();
            LoadIniFile(filePath);
        }

        private void LoadIniFile(string filePath)
        {
            string currentSection = "";

            foreach (string line in File.ReadLines(filePath))
            {
                string trimmedLine = line.Trim();

                // Check for section header
                if (trimmedLine.StartsWith("[") && trimmedLine.EndsWith("]"))
                {
                    // A repeated section header replaces that section's dictionary, so keys read
                    // earlier under it are lost.
                    currentSection = trimmedLine.Substring(1, trimmedLine.Length - 2);
                    iniData[currentSection] = new Dictionary<string, string>();
                }
                // Check for key-value pair
                else if (!string.IsNullOrEmpty(currentSection) && trimmedLine.Contains("="))
                {
                    // Splitting at the first '=' only keeps later '=' characters in the value, so
                    // "a=b=c" stores "b=c" under key "a". A repeated key keeps its last value.
                    string[] keyValue = trimmedLine.Split(new char[] { '=' }, 2);
                    string key = keyValue[0].Trim();
                    string value = keyValue[1].Trim();
                    iniData[currentSection][key] = value;
                }
            }
        }

        /// <summary>
        /// Matching is case-sensitive, and a missing section or key returns null.
        /// </summary>
        public string GetValue(string section, string key)
        {
            if (iniData.TryGetValue(section, out Dictionary<string, string> sectionData))
            {
                if (sectionData.TryGetValue(key, out string value))
                {
                    return value;
                }
            }

            return null;
        }
    }
}
