// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. The workspace: its root folder (from EORPROJ), the current platform, and the files
// the editor has open.
using System;
using System.IO;
using Quickdata.Components;

/// <summary>
/// The workspace root folder and paths relative to it. Full paths use this machine's separator;
/// relative paths in the plug-ins and data files may use backslashes.
/// </summary>
public class RootPath
{
    public RootPath(string rootDirectory)
    {
        string root = Normalize(rootDirectory ?? "");
        RootDir = root.Length == 0 || root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
    }

    /// <summary>The root folder, ending with a separator (empty when no root is set).</summary>
    public string RootDir { get; private set; }

    /// <summary>The path relative to the root, or the path itself when it lies outside.</summary>
    public string GetRelativePath(string path)
    {
        string full = Normalize(path ?? "");
        if (RootDir.Length > 0 && full.StartsWith(RootDir, StringComparison.OrdinalIgnoreCase))
        {
            return full.Substring(RootDir.Length);
        }
        return full;
    }

    /// <summary>The workspace root, the folder EORPROJ names.</summary>
    public static RootPath Current
    {
        get { return new RootPath(Environment.GetEnvironmentVariable("EORPROJ")); }
    }

    /// <summary>The full path of a path relative to the workspace root.</summary>
    public static string GetFullPath(string path)
    {
        return Current.MakeFull(path);
    }

    internal string MakeFull(string path)
    {
        string p = Normalize(path ?? "");
        if (p.Length == 0 || IsRooted(p))
        {
            return p;
        }
        return RootDir + p;
    }

    static bool IsRooted(string path)
    {
        return path.StartsWith(Path.DirectorySeparatorChar.ToString()) || (path.Length > 1 && path[1] == ':');
    }

    /// <summary>One separator, this machine's, between the parts of a path.</summary>
    internal static string Normalize(string path)
    {
        string sep = Path.DirectorySeparatorChar.ToString();
        string p = path.Trim().Replace("\\", sep).Replace("/", sep);
        while (p.Contains(sep + sep))
        {
            p = p.Replace(sep + sep, sep);
        }
        return p;
    }
}

namespace Quickdata.Workspace
{
    /// <summary>The workspace root, as the plug-ins reach it through this namespace.</summary>
    public static class RootPath
    {
        public static string GetFullPath(string path)
        {
            return global::RootPath.GetFullPath(path);
        }
    }
}

namespace Quickdata.Components
{
    /// <summary>A source control client; there is none here.</summary>
    public interface ISourceControl
    {
        void Checkout(string[] files);
    }

    /// <summary>The editor's workspace.</summary>
    public static class Workspace
    {
        public static class RootPath
        {
            public static string GetFullPath(string path)
            {
                return global::RootPath.GetFullPath(path);
            }
        }

        static string s_platform = "pc";

        /// <summary>The platform the editor shows and exports for; a setting, "pc" at start.</summary>
        public static string CurrentPlatform
        {
            get { return s_platform; }
            set
            {
                if (value == s_platform)
                {
                    return;
                }
                s_platform = value;
                EventHandler changed = CurrentPlatformChanged;
                if (changed != null)
                {
                    changed(null, EventArgs.Empty);
                }
            }
        }

        public static event EventHandler CurrentPlatformChanged;

        /// <summary>Raised when a plug-in tells the editor that a record changed.</summary>
        public static event EventHandler RecordChanged;

        /// <summary>No source control is connected to this workspace.</summary>
        public static ISourceControl SourceControlObject
        {
            get { return null; }
        }

        /// <summary>The file a loaded root record came from; null for a record not from a file.</summary>
        public static string GetFilenameForRootItem(QDComponent root)
        {
            return root == null ? null : root.RootParent.SourceFile;
        }

        public static void OnValueChanged(object sender, EventArgs e)
        {
            EventHandler changed = RecordChanged;
            if (changed != null)
            {
                changed(sender, e);
            }
        }
    }
}
