/*
 * Parses the command line into edits, an optional starting platform and a command word, then runs
 * the matching Host command, returning 0 on success, 1 when it throws and 2 with a usage line for
 * anything unrecognized.
 */
using System;
using System.Collections.Generic;
using Quickdata.Components;

namespace QdHost
{
    /// <summary>
    /// qdhost list
    /// qdhost show FILE [--platform NAME] [--set PATH=VALUE | --press PATH | --switch-platform NAME]...
    /// qdhost export FILE OUTDIR [--platform NAME]
    /// The workspace root is the folder EORPROJ names.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            List<string> words = new List<string>(args);
            List<Edit> edits = new List<Edit>();
            // Each recognized flag is removed together with its argument, so i stays put; for
            // example, "show a.qd --set X=1 --press B" leaves words ["show","a.qd"] and two edits.
            // A flag without a following word is left in words.
            for (int i = 0; i + 1 < words.Count; )
            {
                // A --set without '=' is not taken, so its words stay behind and the command falls
                // through to the usage message.
                if (words[i] == "--set" && words[i + 1].Contains("="))
                {
                    // Splitting into at most two parts keeps later '=' in the value: "X=a=b" sets
                    // X to "a=b".
                    string[] parts = words[i + 1].Split(new[] { '=' }, 2);
                    edits.Add(new Edit { Path = parts[0], Value = parts[1] });
                }
                else if (words[i] == "--press")
                {
                    edits.Add(new Edit { Path = words[i + 1] });
                }
                else if (words[i] == "--switch-platform")
                {
                    edits.Add(new Edit { Platform = words[i + 1] });
                }
                else
                {
                    i++;
                    continue;
                }
                words.RemoveRange(i, 2);
            }
            // Only the first --platform is used, and it is set before any file is opened; a second
            // one stays in words and causes the usage message.
            int platform = words.IndexOf("--platform");
            if (platform >= 0 && platform + 1 < words.Count)
            {
                Workspace.CurrentPlatform = words[platform + 1];
                words.RemoveRange(platform, 2);
            }

            try
            {
                // Edits are accepted only with show; list or export given an edit fails these
                // checks and prints usage.
                if (edits.Count == 0 && words.Count == 1 && words[0] == "list")
                {
                    Host.List(Console.Out);
                    return 0;
                }
                if (words.Count == 2 && words[0] == "show")
                {
                    Host.Show(words[1], Console.Out, edits.ToArray());
                    return 0;
                }
                if (edits.Count == 0 && words.Count == 3 && words[0] == "export")
                {
                    Host.Export(words[1], words[2], Console.Out);
                    return 0;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("qdhost: " + e.GetType().Name + ": " + e.Message);
                return 1;
            }

            Console.Error.WriteLine("usage: qdhost list | show FILE [--platform NAME] [--set PATH=VALUE | --press PATH | --switch-platform NAME]... | export FILE OUTDIR [--platform NAME]");
            return 2;
        }
    }
}
