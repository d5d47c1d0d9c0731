/*
 * Discovers the plug-ins' file types and lists them, opens a data file, applies scripted edits to
 * it, and prints its item tree or exports it. Every entry point starts by loading the plug-in
 * assemblies through LoadPlugins. Show subscribes to the workspace's change event while the edits
 * run, then walks the tree with ShowItems, Value and Details. Export runs the root's binary export
 * into an ExportBuilder, then gathers what the builder collected into one report that it both
 * saves and prints. Both Show and Export end by printing the problems DataFile collected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using Quickdata.Serialize;

namespace QdHost
{
    /// <summary>A file type a plug-in offers: a class marked with [Project].</summary>
    public class FileType
    {
        public ProjectAttribute Project;
        public Type Class;
    }

    /// <summary>
    /// What the designer does to an open record: types Value into the item at Path, or, with no
    /// Value, presses the button there; or, with a Platform, switches the editor to that platform.
    /// </summary>
    public class Edit
    {
        public string Path;
        public string Value;
        public string Platform;
    }

    /// <summary>
    /// The editor's part: loads the plug-ins, lists their file types, opens a data file, edits and
    /// shows its items, and exports it.
    /// </summary>
    public static class Host
    {
        /// <summary>The plug-in assemblies, by name.</summary>
        public static readonly string[] Plugins = { "sharedqdlib", "classlib" };

        /// <summary>
        /// Loads each assembly in Plugins, in that order; Assembly.Load throws if a name cannot be
        /// resolved, so one missing plug-in stops every command.
        /// </summary>
        public static IEnumerable<Assembly> LoadPlugins()
        {
            List<Assembly> plugins = new List<Assembly>();
            foreach (string name in Plugins)
            {
                plugins.Add(Assembly.Load(name));
            }
            return plugins;
        }

        /// <summary>Every [Project] class of the plug-ins, internal ones too.</summary>
        public static IList<FileType> Discover()
        {
            List<FileType> types = new List<FileType>();
            foreach (Assembly plugin in LoadPlugins())
            {
                foreach (Type type in plugin.GetTypes())
                {
                    // With inherit set to false, only a [Project] declared on the type itself
                    // counts, so a subclass of a file-type class is not listed a second time.
                    ProjectAttribute project = (ProjectAttribute)Attribute.GetCustomAttribute(type, typeof(ProjectAttribute), false);
                    if (project != null)
                    {
                        types.Add(new FileType { Project = project, Class = type });
                    }
                }
            }
            // Orders by group, then by name, then by full class name so that equal entries still
            // sort the same way every run; a null group compares as "", which puts ungrouped types
            // before, for example, a group "Audio".
            types.Sort(delegate (FileType a, FileType b)
            {
                int order = string.Compare(a.Project.Group ?? "", b.Project.Group ?? "");
                if (order == 0)
                {
                    order = string.Compare(a.Project.Name, b.Project.Name);
                }
                return order != 0 ? order : string.Compare(a.Class.FullName, b.Class.FullName);
            });
            return types;
        }

        /// <summary>
        /// Writes a tab-separated table with a header row and one row per discovered type, in
        /// Discover's order.
        /// </summary>
        public static void List(TextWriter output)
        {
            output.WriteLine("name\tgroup\textension\tfilter\tclass");
            foreach (FileType type in Discover())
            {
                ProjectAttribute p = type.Project;
                // Missing group or extension print as "-", while a null filter prints as an empty
                // field; Extension can itself be derived from the filter's "|*.ext" pattern.
                output.WriteLine(string.Join("\t", p.Name, p.Group ?? "-", p.Extension ?? "-", p.Filter, type.Class.FullName));
            }
        }

        /// <summary>Opens the file as the editor does, for the current platform.</summary>
        public static QDComponent Open(string file)
        {
            // Only the loading matters here: the assemblies must be in memory before the file is
            // read, and the returned list is discarded.
            LoadPlugins();
            return DataFile.Load(Path.GetFullPath(file));
        }

        /// <summary>
        /// Makes the edits in order, then prints each item of the file: path, value, read-only mark,
        /// description and choices.
        /// </summary>
        public static void Show(string file, TextWriter output, params Edit[] edits)
        {
            QDComponent root = Open(file);
            // The handler writes to the same output as the listing, so change notifications appear
            // in line with any refusals, in the order the edits caused them.
            EventHandler changed = delegate (object sender, EventArgs e)
            {
                output.WriteLine("changed: " + sender.GetType().Name + " told the editor that its record changed");
            };
            Workspace.RecordChanged += changed;
            try
            {
                foreach (Edit edit in edits)
                {
                    Apply(root, edit, output);
                }
            }
            finally
            {
                // Removing the handler in finally keeps a throwing edit (an unknown path, say)
                // from leaving it attached to the static event, where later changes would keep
                // writing to this output.
                Workspace.RecordChanged -= changed;
            }
            output.WriteLine(root.GetType().Name + " " + Relative(Workspace.GetFilenameForRootItem(root)));
            ShowItems(root, output);
            WriteProblems(output);
        }

        /// <summary>
        /// Makes the edit as the editor does; a refusal (a read-only item, a number outside the
        /// item's range, text that is no value of the item's type, or the plug-in's own) is printed
        /// and the old value stays.
        /// </summary>
        public static void Apply(QDComponent root, Edit edit, TextWriter output)
        {
            // A platform switch takes precedence: Path and Value are ignored even if set.
            if (edit.Platform != null)
            {
                Workspace.CurrentPlatform = edit.Platform;
                return;
            }
            QDComponent item = Find(root, edit.Path);
            // A null Value means a button press; a path that exists but is no ExecuteButton is an
            // error, not a refusal.
            if (edit.Value == null)
            {
                ExecuteButton button = item as ExecuteButton;
                if (button == null)
                {
                    throw new ArgumentException(edit.Path + " is no button");
                }
                button.Press();
                return;
            }
            // Only these three exception types count as refusals: the message is printed and the
            // next edit still runs. Any other exception, and Find's KeyNotFoundException, ends the
            // whole command.
            try
            {
                item.SetTypedValue(edit.Value);
            }
            catch (ArgumentException e)
            {
                Refuse(edit, e, output);
            }
            catch (FormatException e)
            {
                Refuse(edit, e, output);
            }
            catch (OverflowException e)
            {
                Refuse(edit, e, output);
            }
        }

        static void Refuse(Edit edit, Exception reason, TextWriter output)
        {
            output.WriteLine("refused: " + edit.Path + " = " + edit.Value + ": " + reason.Message);
        }

        /// <summary>The item at that path (as show prints it) in the record.</summary>
        public static QDComponent Find(QDComponent root, string path)
        {
            QDComponent found = FindIn(root, path);
            if (found == null)
            {
                throw new KeyNotFoundException("no item " + path + " in " + root.GetType().Name);
            }
            return found;
        }

        /// <summary>
        /// Depth-first, parent before children, first match wins; because the object chosen for a
        /// choice of type shares its container's path, a search for that path returns the
        /// container.
        /// </summary>
        static QDComponent FindIn(QDComponent item, string path)
        {
            if (item.GetPath() == path)
            {
                return item;
            }
            foreach (QDComponent child in item.Children)
            {
                QDComponent found = FindIn(child, path);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        static void ShowItems(QDComponent container, TextWriter output)
        {
            string containerPath = container.GetPath();
            foreach (QDComponent item in container.Children)
            {
                string path = item.GetPath();
                // Such an item gets no line of its own; its children are printed as if they
                // belonged to the container.
                if (path == containerPath)
                {
                    // The object chosen for a choice of type stands in its place.
                    ShowItems(item, output);
                    continue;
                }
                string line = path + " = " + Value(item);
                if (!item.Editable)
                {
                    line += " [read-only]";
                }
                if (!string.IsNullOrEmpty(item.Description))
                {
                    line += " -- " + item.Description;
                }
                output.WriteLine(line);
                foreach (string detail in Details(item))
                {
                    output.WriteLine("    " + detail);
                }
                // Recurses into every printed item too, so vector rows and record members follow
                // their parent's line.
                ShowItems(item, output);
            }
        }

        static string Value(QDComponent item)
        {
            // A vector shows only its row count; its rows are listed by ShowItems' recursion.
            VectorQDItem rows = item as VectorQDItem;
            if (rows != null)
            {
                return "(" + rows.Count + " rows)";
            }
            // Unions are left out here, so they fall through to the plain value below.
            if (item is RecordQDItem && !(item is UnionQDItem))
            {
                EditableQDItemProperties properties;
                item.GetProperties(out properties, null);
                return "{" + item.GetType().Name + "} " + item.GetValue() + " weak=" + properties.WeakValue;
            }
            ResReferenceQDItem reference = item as ResReferenceQDItem;
            string value = reference != null ? Relative(reference.FullFileName) : item.GetValue();
            // Found by reflection, so any item type with a public IsSet property gets the mark; an
            // empty value becomes "(default)" and "5" becomes "5 (default)".
            PropertyInfo isSet = item.GetType().GetProperty("IsSet");
            if (isSet != null && !(bool)isSet.GetValue(item))
            {
                value += value.Length == 0 ? "(default)" : " (default)";
            }
            return value;
        }

        /// <summary>
        /// The three checks are independent, so an item matching more than one type yields every
        /// matching choices line.
        /// </summary>
        static IEnumerable<string> Details(QDComponent item)
        {
            EnumFromFileQDItem fromFile = item as EnumFromFileQDItem;
            if (fromFile != null)
            {
                string[] names = fromFile.GetNames();
                yield return "choices: " + string.Join(", ", names) + " (" + Relative(fromFile.FileName) + ")";
                // A comment line appears only for names where the plug-in returns true; other
                // names print nothing.
                if (fromFile.DynamicCommnents != null)
                {
                    foreach (string name in names)
                    {
                        string comment = "";
                        if (fromFile.DynamicCommnents.GenerateRunTimeComment(name, ref comment))
                        {
                            yield return "comment: " + name + ": " + comment;
                        }
                    }
                }
            }
            if (item is EnumQDItem)
            {
                yield return "choices: " + string.Join(", ", ((EnumQDItem)item).GetChoices());
            }
            if (item is StringDropdownQDItem)
            {
                yield return "choices: " + string.Join(", ", ((StringDropdownQDItem)item).GetChoices());
            }
        }

        /// <summary>Exports the file into the folder and prints what the export wrote and reported.</summary>
        public static ExportBuilder Export(string file, string outputFolder, TextWriter output)
        {
            QDComponent root = Open(file);
            string folder = Path.GetFullPath(outputFolder);
            // CreateDirectory does nothing if the folder already exists, so re-exporting into it
            // is allowed.
            Directory.CreateDirectory(folder);
            ExportBuilder builder = new ExportBuilder(folder);
            root.ExportBinaryData(builder, new TypeReference(root.GetType()));

            List<string> lines = new List<string>();
            lines.Add("export of " + root.GetType().Name + " " + Relative(Workspace.GetFilenameForRootItem(root)));
            lines.AddRange(builder.Written);
            foreach (QDEventArgs message in builder.Messages)
            {
                lines.Add(message.ToString());
            }
            foreach (string dependency in builder.FileDependencies)
            {
                lines.Add("dependency: " + Relative(dependency));
            }
            foreach (string dataset in builder.Datasets)
            {
                lines.Add("dataset: " + Path.GetFileName(dataset));
                // Each dataset file is inlined, one indented line per newline-separated part, so
                // the report shows its resource paths.
                foreach (string line in File.ReadAllText(dataset).Split('\n'))
                {
                    lines.Add("    " + line);
                }
            }
            // The report goes next to the export: exporting "levels/a.qd" into "out" writes
            // "out/a.export.txt", replacing any earlier report.
            File.WriteAllLines(Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + ".export.txt"), lines);
            foreach (string line in lines)
            {
                output.WriteLine(line);
            }
            WriteProblems(output);
            return builder;
        }

        static void WriteProblems(TextWriter output)
        {
            // Printed only to the output, after the report file is written, so problems never
            // appear in the .export.txt file.
            foreach (string problem in DataFile.Problems)
            {
                output.WriteLine("problem: " + Relative(problem));
            }
        }

        /// <summary>A path, or text starting with one, relative to the workspace root.</summary>
        static string Relative(string path)
        {
            // A null path prints as "(no file)" rather than failing.
            return path == null ? "(no file)" : RootPath.Current.GetRelativePath(path);
        }
    }
}
