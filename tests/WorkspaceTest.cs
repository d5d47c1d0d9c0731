using System;
using System.Collections.Generic;
using System.IO;
using QdHost;
using Quickdata;
using Quickdata.Components;
using Quickdata.Export;
using Quickdata.Serialize;

namespace QdTests
{
    /// <summary>
    /// Each test starts as the editor does: EORPROJ names tests/workspace, no file is open, and
    /// the platform is pc.
    /// </summary>
    public abstract class WorkspaceTest
    {
        protected static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "workspace");

        protected WorkspaceTest()
        {
            Environment.SetEnvironmentVariable("EORPROJ", Root);
            DataFile.CloseAll();
            Workspace.CurrentPlatform = "pc";
        }

        protected static string FileOf(string relative)
        {
            return Path.Combine(Root, relative);
        }

        /// <summary>The lines qdhost show prints for the file, after the edits.</summary>
        protected static string[] Show(string relative, params Edit[] edits)
        {
            StringWriter output = new StringWriter();
            Host.Show(FileOf(relative), output, edits);
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Exports the file as qdhost export does, into a fresh folder.</summary>
        protected static ExportBuilder Export(string relative)
        {
            string folder = Path.Combine(Path.GetTempPath(), "qdtests-export");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            return Host.Export(FileOf(relative), folder, TextWriter.Null);
        }

        /// <summary>The export's warnings and errors as qdhost prints them.</summary>
        protected static string[] Messages(ExportBuilder export)
        {
            List<string> messages = new List<string>();
            foreach (QDEventArgs message in export.Messages)
            {
                messages.Add(message.ToString());
            }
            return messages.ToArray();
        }

        /// <summary>The lines that the test keeps, in order.</summary>
        protected static List<string> Matching(IEnumerable<string> lines, Predicate<string> keep)
        {
            return new List<string>(lines).FindAll(keep);
        }

        /// <summary>The item at that path in the record opened from the file.</summary>
        protected static T Item<T>(string relative, string path) where T : QDComponent
        {
            return (T)Host.Find(Host.Open(FileOf(relative)), path);
        }
    }
}
