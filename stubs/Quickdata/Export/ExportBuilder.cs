// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. The export: what the records write, and what they report while doing it.
using System;
using System.Collections.Generic;
using Quickdata.Components;

namespace Quickdata.Export
{
    /// <summary>The type being exported; the stand-in's export has no use for it.</summary>
    public class TypeReference
    {
        public TypeReference(Type type)
        {
        }
    }

    /// <summary>
    /// Collects one export: each written item with its value, the warnings and errors, the files
    /// the export depends on, and the datasets written into TempDirectory.
    /// </summary>
    public class ExportBuilder
    {
        readonly List<string> m_written = new List<string>();
        readonly List<QDEventArgs> m_messages = new List<QDEventArgs>();
        readonly List<string> m_dependencies = new List<string>();
        readonly List<string> m_datasets = new List<string>();

        public ExportBuilder(string tempDirectory)
        {
            TempDirectory = tempDirectory;
        }

        /// <summary>The folder the export writes its files into.</summary>
        public string TempDirectory { get; private set; }

        /// <summary>"path = value" for each item written, in order.</summary>
        public IList<string> Written
        {
            get { return m_written; }
        }

        public IList<QDEventArgs> Messages
        {
            get { return m_messages; }
        }

        public IList<string> FileDependencies
        {
            get { return m_dependencies; }
        }

        /// <summary>The full paths of the dataset files written.</summary>
        public IList<string> Datasets
        {
            get { return m_datasets; }
        }

        public void SendExportWarning(object sender, QDEventArgs e)
        {
            m_messages.Add(e);
        }

        public void AddFileDependency(string file)
        {
            if (!m_dependencies.Contains(file))
            {
                m_dependencies.Add(file);
            }
        }

        internal void Write(QDComponent item, string value)
        {
            m_written.Add(item.GetPath() + " = " + value);
        }

        internal void AddDataset(string file)
        {
            m_datasets.Add(file);
        }
    }
}
