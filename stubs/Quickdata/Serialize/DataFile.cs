// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. Opening data files: the plain XML format of README.md read into records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Quickdata.Components;

namespace Quickdata.Serialize
{
    /// <summary>
    /// Opens data files as the editor does. The root element names the record's class; each child
    /// element names a field. Every file is opened once: opening it again, or following a reference
    /// to it, gives the same record.
    /// </summary>
    public static class DataFile
    {
        static readonly Dictionary<string, QDComponent> s_open = new Dictionary<string, QDComponent>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        static readonly List<string> s_problems = new List<string>();

        /// <summary>What the files opened so far held that could not be read into their records.</summary>
        public static IList<string> Problems
        {
            get { return s_problems; }
        }

        /// <summary>The record read from the file; throws InvalidDataException when it does not load.</summary>
        public static QDComponent Load(string path)
        {
            string file = global::RootPath.Normalize(path);
            QDComponent open;
            if (s_open.TryGetValue(file, out open))
            {
                return open;
            }
            try
            {
                XDocument document = XDocument.Load(file, LoadOptions.SetLineInfo);
                RecordQDItem record = (RecordQDItem)Activator.CreateInstance(FindType(document.Root.Name.LocalName, typeof(RecordQDItem)), true);
                record.SourceFile = file;
                s_open[file] = record;
                List<string> problems = new List<string>();
                record.ReadXml(document.Root, problems);
                foreach (string problem in problems)
                {
                    s_problems.Add(file + ": " + problem);
                }
                Complete(record);
                return record;
            }
            catch (Exception e)
            {
                s_open.Remove(file);
                throw new InvalidDataException(file + ": " + (e.InnerException ?? e).Message, e);
            }
        }

        /// <summary>The record read from the file, or null when no file is named or it does not load.</summary>
        public static QDComponent TryLoad(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            try
            {
                return Load(path);
            }
            catch (InvalidDataException e)
            {
                s_problems.Add(e.Message);
                return null;
            }
        }

        /// <summary>Closes every open file, as when the editor restarts.</summary>
        public static void CloseAll()
        {
            s_open.Clear();
            s_problems.Clear();
        }

        /// <summary>Tells each item, the deepest first, that its data has been read.</summary>
        static void Complete(QDComponent item)
        {
            foreach (QDComponent child in new List<QDComponent>(item.Children))
            {
                Complete(child);
            }
            item.SerializationComplete();
        }

        /// <summary>The class of that name, or full name, among the loaded assemblies.</summary>
        internal static Type FindType(string name, Type baseType)
        {
            string key = baseType.FullName + ":" + name;
            Type found;
            if (s_types.TryGetValue(key, out found))
            {
                return found;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }
                foreach (Type type in assembly.GetTypes())
                {
                    if ((type.Name == name || type.FullName == name) && !type.IsAbstract && baseType.IsAssignableFrom(type))
                    {
                        s_types[key] = type;
                        return type;
                    }
                }
            }
            throw new ArgumentException("no " + baseType.Name + " class is named " + name);
        }
    }
}
