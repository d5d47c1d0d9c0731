// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. Datasets: the lists of resources the game's build packs together.
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;

// The tests read what a caller's dataset holds before anything writes it.
[assembly: InternalsVisibleTo("QdTests")]

namespace Quickdata.Components
{
    /// <summary>
    /// A dataset held by a record. When the record is exported and GenerateDataset is true, it is
    /// written to the export's folder as its name plus ".das": the preamble, one resource path a
    /// line (relative to the workspace root), then the postamble.
    /// </summary>
    public class DatasetMaker
    {
        readonly List<ResReferenceQDItem> m_resources = new List<ResReferenceQDItem>();

        public DatasetMaker()
        {
            Preamble = "";
            Postamble = "";
            GenerateDataset = true;
        }

        public string Preamble { get; set; }
        public string Postamble { get; set; }
        public string DataSetName { get; set; }
        public bool GenerateDataset { get; set; }

        /// <summary>The record that holds the dataset.</summary>
        internal RecordQDItem Owner { get; set; }

        /// <summary>DataSetName, or when none is set a name made from the holding record's file and path.</summary>
        public string GetDataSetName()
        {
            if (!string.IsNullOrEmpty(DataSetName))
            {
                return DataSetName;
            }
            string file = Owner == null ? null : Owner.RootParent.SourceFile;
            string name = (file == null ? "dataset" : System.IO.Path.GetFileNameWithoutExtension(file)) + "_" + (Owner == null ? "" : Owner.GetPath());
            return Regex.Replace(name, @"[^A-Za-z0-9]+", "_").Trim('_');
        }

        /// <summary>Adds the referenced file, as it is when the dataset is written; once only.</summary>
        public void AddResource(ResReferenceQDItem reference)
        {
            if (!m_resources.Contains(reference))
            {
                m_resources.Add(reference);
            }
        }

        /// <summary>The set resources' paths, relative to the workspace root.</summary>
        internal IEnumerable<string> ResourcePaths
        {
            get
            {
                RootPath root = RootPath.Current;
                List<string> paths = new List<string>();
                foreach (ResReferenceQDItem resource in m_resources)
                {
                    string file = resource.FullFileName;
                    if (file.Length > 0)
                    {
                        paths.Add(root.GetRelativePath(file).Replace('/', '\\'));
                    }
                }
                return paths;
            }
        }

        internal void Write(ExportBuilder builder)
        {
            Directory.CreateDirectory(builder.TempDirectory);
            string file = System.IO.Path.Combine(builder.TempDirectory, GetDataSetName() + ".das");
            File.WriteAllText(file, Preamble + string.Join("\n", ResourcePaths) + Postamble);
            builder.AddDataset(file);
        }
    }
}
