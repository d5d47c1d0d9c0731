// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. An enum whose names are read from a plain .enum file in the workspace.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Quickdata.Components
{
    /// <summary>
    /// One name, or with Flags a set of names joined by '|', from an .enum file: one name a line,
    /// in order, optionally followed by "= value". A name's value is its value in the C header
    /// enum named by SetEnumTranslator, else the value on its line, else its position (for Flags,
    /// the bit of its position). No name, or an unknown one, is 0.
    /// </summary>
    public class EnumFromFileQDItem : ValueQDItem<string>
    {
        /// <summary>The folder under the workspace root that holds the files named bare.</summary>
        internal const string EnumerationsFolder = @"data\contra\enumerations";

        /// <summary>A plug-in that explains names whose meaning depends on the record.</summary>
        public interface RunTimeComment
        {
            bool GenerateRunTimeComment(string identifier, ref string comment);
        }

        readonly string m_file;
        readonly bool m_bare;
        string m_header;
        string m_headerEnum;

        /// <param name="file">A path relative to the workspace root.</param>
        public EnumFromFileQDItem(string file)
            : this(file, false)
        {
        }

        /// <param name="inEnumerationsFolder">True: the file is named bare, in EnumerationsFolder.</param>
        public EnumFromFileQDItem(string file, bool inEnumerationsFolder)
            : this(file, inEnumerationsFolder, false)
        {
        }

        /// <param name="option">Passed by some files; the stand-in has no use for it.</param>
        public EnumFromFileQDItem(string file, bool inEnumerationsFolder, bool option)
        {
            m_file = file;
            m_bare = inEnumerationsFolder;
            DefaultValue = "";
        }

        public bool Flags { get; set; }
        public RunTimeComment DynamicCommnents { get; set; }

        /// <summary>The full path of the .enum file.</summary>
        public string FileName
        {
            get { return Locate(m_file, m_bare); }
        }

        public void SetEnumTranslator(string header, string enumName)
        {
            m_header = header;
            m_headerEnum = enumName;
        }

        /// <summary>The names the file offers, in order.</summary>
        public string[] GetNames()
        {
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, long?> entry in ReadEntries())
            {
                names.Add(entry.Key);
            }
            return names.ToArray();
        }

        public long GetIntegerValue()
        {
            List<KeyValuePair<string, long?>> entries = ReadEntries();
            Dictionary<string, long> header = m_header == null ? null : ReadHeader();
            long result = 0;
            string[] names = Flags ? GetProgrammaticValue().Split('|', ',') : new[] { GetProgrammaticValue() };
            foreach (string untrimmed in names)
            {
                string name = untrimmed.Trim();
                if (name.Length == 0)
                {
                    continue;
                }
                int position = entries.FindIndex(delegate (KeyValuePair<string, long?> entry) { return entry.Key == name; });
                long value;
                if (header != null)
                {
                    if (!header.TryGetValue(name, out value))
                    {
                        continue;
                    }
                }
                else if (position < 0)
                {
                    continue;
                }
                else
                {
                    value = entries[position].Value ?? (Flags ? 1L << position : position);
                }
                result = Flags ? result | value : value;
            }
            return result;
        }

        public uint GetBinaryExportedValue(object context)
        {
            return unchecked((uint)GetIntegerValue());
        }

        /// <summary>The name and, in brackets, its value.</summary>
        internal override string ExportText
        {
            get { return GetValue() + " (" + GetIntegerValue() + ")"; }
        }

        protected override string Parse(string text)
        {
            return text;
        }

        static string Locate(string file, bool bare)
        {
            return global::RootPath.GetFullPath(bare ? EnumerationsFolder + "\\" + file : file);
        }

        List<KeyValuePair<string, long?>> ReadEntries()
        {
            List<KeyValuePair<string, long?>> entries = new List<KeyValuePair<string, long?>>();
            if (!File.Exists(FileName))
            {
                return entries;
            }
            foreach (string raw in File.ReadAllLines(FileName))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("//"))
                {
                    continue;
                }
                int equals = line.IndexOf('=');
                string name = equals < 0 ? line : line.Substring(0, equals).Trim();
                long? value = equals < 0 ? (long?)null : ParseNumber(line.Substring(equals + 1).Trim());
                entries.Add(new KeyValuePair<string, long?>(name, value));
            }
            return entries;
        }

        /// <summary>The members of the translator's enum: enum Name { A, B = 4, C = 1 &lt;&lt; 3 };</summary>
        Dictionary<string, long> ReadHeader()
        {
            Dictionary<string, long> values = new Dictionary<string, long>();
            bool bare = m_header.IndexOf('\\') < 0 && m_header.IndexOf('/') < 0;
            string path = Locate(m_header, bare);
            if (!File.Exists(path))
            {
                return values;
            }
            string text = Regex.Replace(File.ReadAllText(path), @"//[^\n]*|/\*.*?\*/", "", RegexOptions.Singleline);
            Match body = Regex.Match(text, @"\benum\s+" + Regex.Escape(m_headerEnum) + @"\s*\{(.*?)\}", RegexOptions.Singleline);
            if (!body.Success)
            {
                return values;
            }
            long next = 0;
            foreach (string untrimmed in body.Groups[1].Value.Split(','))
            {
                string member = untrimmed.Trim();
                if (member.Length == 0)
                {
                    continue;
                }
                int equals = member.IndexOf('=');
                string name = equals < 0 ? member : member.Substring(0, equals).Trim();
                if (equals >= 0)
                {
                    next = Evaluate(member.Substring(equals + 1).Trim(), values);
                }
                values[name] = next++;
            }
            return values;
        }

        static long Evaluate(string expression, Dictionary<string, long> known)
        {
            int shift = expression.IndexOf("<<");
            if (shift >= 0)
            {
                return Evaluate(expression.Substring(0, shift).Trim(), known) << (int)Evaluate(expression.Substring(shift + 2).Trim(), known);
            }
            string term = expression.Trim('(', ')', ' ');
            long value;
            return known.TryGetValue(term, out value) ? value : ParseNumber(term);
        }

        static long ParseNumber(string text)
        {
            string number = text.TrimEnd('u', 'U', 'l', 'L');
            if (number.StartsWith("0x") || number.StartsWith("0X"))
            {
                return long.Parse(number.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return long.Parse(number, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
