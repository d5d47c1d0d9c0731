using System;
using System.IO;
using System.Linq;
using QdHost;
using Quickdata.Components;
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

        /// <summary>The lines qdhost show prints for the file.</summary>
        protected static string[] Show(string relative)
        {
            StringWriter output = new StringWriter();
            Host.Show(FileOf(relative), output);
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The item at that path in the record opened from the file.</summary>
        protected static T Item<T>(string relative, string path) where T : QDComponent
        {
            return (T)Find(Host.Open(FileOf(relative)), path);
        }

        static QDComponent Find(QDComponent item, string path)
        {
            if (item.GetPath() == path)
            {
                return item;
            }
            return item.Children.Select(child => Find(child, path)).FirstOrDefault(found => found != null);
        }
    }
}
