/*
 * Maps UI audio event names to sound resources, and each table can name a parent table whose
 * entries fill in events it lacks. InheritanceHierarchy walks from a table up through its parents
 * and stops at a repeated file name. ExportBinaryData uses that walk to merge all tables into
 * FlatTable, where the nearest table wins for each event. BuildSwfInfoNameList reads swfinfo XML
 * files under the UI movies folder to collect event names for the tables in that walk.
 * UIAudioTableEntry offers that list in its event name dropdown, and its CopyFrom fills the cloned
 * flat rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;

using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [ProjectAttribute("UI Audio Table", "Audio", ".qd", "UI Audio Table (*.qd)|*.qd", null)]
    public class UIAudioTable : RecordQDItem
    {
        /// <summary>
        /// Its Export flag is off; parent entries still reach FlatTable through the merge in
        /// ExportBinaryData.
        /// </summary>
        QuickdataReferenceQDItem ParentTable = new QuickdataReferenceQDItem(typeof(UIAudioTable));
        /// <summary>
        /// Table holds the rows users edit and is flagged not to export; FlatTable is neither
        /// editable nor serialized and is refilled from the whole hierarchy on each export.
        /// </summary>
        TableQDItem Table;
        TableQDItem FlatTable;

        public UIAudioTable()
        {
            ParentTable.Description = "The parent audio table. If an audio event is fired but not found in this table, the parent table will be checked.";
            ParentTable.Export = false;
            ParentTable.IncludeInDataset = DatasetMode.Yes;

            UIAudioTableEntry entry = new UIAudioTableEntry();
            entry.Description = "An entry mapping a UI audio event to an audio resource";
            entry.IncludeInDataset = DatasetMode.Yes;
            Table = new TableQDItem(entry, "EventName");
            Table.Description = "The table of audio event mappings";
            Table.Export = false;

            FlatTable = new TableQDItem(new UIAudioTableEntry(), "EventName");
            FlatTable.Editable = false;
            FlatTable.Serialize = false;
        }

        /// <summary>
        /// Each read returns a new enumerator, which matters because the enumerator returns itself
        /// from GetEnumerator; two loops over one instance would share a position.
        /// </summary>
        public IEnumerable<UIAudioTable> InheritanceHierarchy
        {
            get
            {
                return new UIAudioTableParentEnumerator(this);
            }
        }

        /// <summary>
        /// Reads the list of swfInfo files in UI\Scaleform\Movies, and grabs the list of audio events available in the file represented by
        /// this UIAudioTable instance.
        /// </summary>
        /// <param name="swfName">If non-null, restricts the swfInfo files to the one named 'swfName' </param>
        /// <param name="expr">xpath expression run to get each event name in the swfInfo file</param>
        /// <returns>The sorted list of event names found for this table and its parent tables</returns>
        public string[] BuildSwfInfoNameList(string swfName, string overrideFileName, string expr)
        {
            // The names come from the file names of this table and its parents, lower-cased, so
            // each swfinfo table whose name attribute matches any of them is read; a table not
            // saved yet has no name and matches none.
            List<string> tableNames = new List<string>();
            foreach (UIAudioTable table in InheritanceHierarchy)
            {
                string tableName = table.TableName;
                if (tableName != null)
                {
                    tableNames.Add(tableName);
                }
            }

            // If no table in the hierarchy has a file name yet, an empty array is passed, so the
            // filter matches no swfinfo table and the result is empty.
            return BuildSwfInfoNameList(tableNames.ToArray(), swfName, overrideFileName, expr);
        }

        public static string[] BuildSwfInfoNameList(string tableName, string swfName, string overrideFileName, string expr)
        {
            // A null name passes a null array, which turns the table filter off, so events from
            // every table in the chosen files are collected.
            return BuildSwfInfoNameList(tableName == null ? null : new string[] { tableName }, swfName, overrideFileName, expr);
        }

        public static string[] BuildSwfInfoNameList(string[] tableNames, string swfName, string overrideFileName, string expr)
        {
            Dictionary<string, string> swfNames = new Dictionary<string, string>();

            string uiRootDir = Path.Combine(Environment.GetEnvironmentVariable("EORPROJ"), @"UI\Scaleform\Movies\");

            if (swfName != null)
            {
                // The file, override and table names are all compared lower-cased, so every match
                // here ignores case.
                swfName = swfName.ToLower();
            }

            if (overrideFileName != null)
            {
                overrideFileName = overrideFileName.ToLower();
            }

            // If tableNames is non-null, make a list to be used for the comparison
            Dictionary<string, string> filter = null;
            if (tableNames != null)
            {
                filter = new Dictionary<string, string>();
                foreach (string tableName in tableNames)
                {
                    // Keys are the lower-cased names; the values keep the given spelling, but only
                    // the presence of a key is checked.
                    filter[tableName.ToLower()] = tableName;
                }
            }


            string[] fileNames = Directory.GetFiles(uiRootDir, "*.swfinfo");
            foreach (string fileName in fileNames)
            {
                try
                {
                    // With swfName set, only the file whose name without extension equals it is
                    // read, for example menu.swfinfo for a swfName of Menu.
                    if (swfName != null && swfName != Path.GetFileNameWithoutExtension(fileName).ToLower())
                    {
                        continue;
                    }

                    using (StreamReader sr = File.OpenText(fileName))
                    {
                        XPathDocument doc = new XPathDocument(sr);
                        XPathNavigator navigator = doc.CreateNavigator();
                        // The caller's expression is compiled per file and run relative to each
                        // table node that passes the filters, such as events/event/@name from the
                        // entry dropdown.
                        XPathExpression compiledExpression = navigator.Compile(expr);
                        XPathExpression tableExpression = navigator.Compile("table");
                        foreach (XPathNavigator swfInfoAudio in navigator.Select("/swfinfo/audio"))
                        {
                            // With overrideFileName set, only audio nodes whose override attribute
                            // equals it are used; without it, every audio node is used, whatever
                            // its override attribute says.
                            if (overrideFileName != null)
                            {
                                string eapcUIAudioMapOverride = swfInfoAudio.GetAttribute("override", "");
                                if (eapcUIAudioMapOverride == null || eapcUIAudioMapOverride.ToLower() != overrideFileName)
                                {
                                    continue;
                                }
                            }

                            foreach (XPathNavigator table in swfInfoAudio.Select(tableExpression))
                            {
                                if (filter != null)
                                {
                                    string tableName = table.GetAttribute("name", "");
                                    if (tableName != null)
                                    {
                                        tableName = tableName.ToLower();
                                    }
                                    string actualTableName;
                                    if (!filter.TryGetValue(tableName, out actualTableName))
                                    {
                                        continue;
                                    }
                                }

                                foreach (XPathNavigator evt in table.Select(compiledExpression))
                                {
                                    // Keyed by the lower-cased value, so names that differ only in
                                    // case collapse into one that keeps the spelling seen last:
                                    // Click and then click yield a single click.
                                    swfNames[evt.Value.ToLower()] = evt.Value;
                                }
                            }
                        }
                    }
                }
                catch (IOException)
                {
                    // A file that cannot be read or parsed is skipped, so one bad swfinfo does not
                    // stop the rest from adding names.
                    continue;
                }
                catch (XmlException)
                {
                    continue;
                }
            }

            {
                ICollection<string> swfNameList = swfNames.Values;
                string[] result = new string[swfNameList.Count];
                swfNameList.CopyTo(result, 0);
                // Sorted with the default string comparison, so the order of the result does not
                // follow the order of files or nodes.
                Array.Sort(result);

                return result;
            }
        }

        /// <summary>
        /// The lower-cased file name, without extension, of the root item that holds this table, or
        /// null while it has no file; this is the name matched against swfinfo table attributes.
        /// </summary>
        private string TableName
        {
            get
            {
                string filename = Workspace.GetFilenameForRootItem(RootParent);
                if (filename == null)
                {
                    return null;
                }

                return Path.GetFileNameWithoutExtension(filename).ToLower();
            }
        }

        /// <summary>
        /// Write the gathered data into the export builder.
        /// </summary>
        /// <param name="builder">The export builder which recieves the binary data streams for the table.</param>
        /// <param name="typeReference">Type reference used to find the structure and enumeration definitions for the 
        /// object being written into the export builder.</param>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // Cleared first, so repeated exports do not pile up rows from earlier runs.
            FlatTable.ProgrammaticRemoveAll();

            Dictionary<string, UIAudioTableEntry> dict = new Dictionary<string, UIAudioTableEntry>();

            foreach (UIAudioTable table in InheritanceHierarchy)
            {
                // Every table in the chain is added as a file dependency of this export, the
                // parents as well as this one.
                builder.AddFileDependency(Workspace.GetFilenameForRootItem(table.RootParent));

                // Tables come nearest first, and an event already in dict is kept, so a child
                // overrides its parents. For example, if this table maps click to s1 and its
                // parent maps click to s2 and hover to s3, the flat table gets click to s1 and
                // hover to s3. Keys compare with case.
                foreach (UIAudioTableEntry entry in table.Table)
                {
                    string eventName = entry.EventName.GetExportValue();
                    UIAudioTableEntry existing;
                    if (!dict.TryGetValue(eventName, out existing))
                    {
                        dict[eventName] = entry;
                    }
                }
            }

            foreach (UIAudioTableEntry entry in dict.Values)
            {
                // Each row is a clone of FlatTable's template filled in by CopyFrom, so FlatTable
                // never holds the row objects owned by the source tables.
                UIAudioTableEntry newEntry = (UIAudioTableEntry) FlatTable.ChildTemplate.Clone();
                newEntry.CopyFrom(entry);
                FlatTable.ProgrammaticAdd(newEntry);
            }

            // Runs after FlatTable is rebuilt, so the base export sees the merged rows.
            base.ExportBinaryData(builder, typeReference);
        }


        /// <summary>
        /// Serves as both the sequence and its own enumerator; m_visited holds the lower-cased file
        /// names already reached and ends the walk at a cycle.
        /// </summary>
        private class UIAudioTableParentEnumerator : IEnumerator<UIAudioTable>, IEnumerable<UIAudioTable>
        {
            UIAudioTable m_current;
            UIAudioTable m_next;
            UIAudioTable m_start;
            Dictionary<string, bool> m_visited;

            public UIAudioTableParentEnumerator(UIAudioTable start)
            {
                this.m_start = start;
                Reset();
            }

            public UIAudioTable Current
            {
                get
                {
                    // Throws before the first MoveNext and after the walk ends, since m_current is
                    // null at those points.
                    if (m_current != null)
                    {
                        return m_current;
                    }
                    throw new InvalidOperationException("Invalid iterator");
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                // Yields the table queued on the last call, then queues its parent. For A whose
                // parent is B whose parent is A: Reset marks a, the first call yields A and queues
                // B, the second yields B and finds a visited so queues nothing, and the third
                // returns false.
                m_current = m_next;

                if (m_next != null
                    )
                {
                    string filename = m_next.ParentTable.GetProgrammaticValueFileName();
                    if (filename != null)
                    {
                        filename = filename.ToLower();
                    }

                    bool visited;

                    // The walk also ends when the parent reference has no file name, or when its
                    // resource is not a UIAudioTable, since the as cast then gives null.
                    if (filename != null && !m_visited.TryGetValue(filename, out visited))
                    {
                        m_visited[filename] = true;
                        m_next = m_next.ParentTable.GetQDResource() as UIAudioTable;
                    }
                    else
                    {
                        m_next = null;
                    }
                }

                return (m_current != null);
            }

            public void Reset()
            {
                m_current = null;
                m_next = m_start;
                m_visited = new Dictionary<string, bool>();
                // The start table is marked as visited so a parent chain that points back to it
                // ends there; a start table with no file name yet has nothing to mark.
                string startFilename = Workspace.GetFilenameForRootItem(this.m_start.RootParent);
                if (startFilename != null)
                {
                    m_visited[startFilename.ToLower()] = true;
                }
            }

            public IEnumerator<UIAudioTable> GetEnumerator()
            {
                return this;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public void Dispose()
            {
            }
        }

    }


    public class UIAudioTableEntry : RecordQDItem
    {
        /// <summary>
        /// Internal so that UIAudioTable can read the event name while merging tables.
        /// </summary>
        internal StringDropdownQDItem EventName = new StringDropdownQDItem();
        internal SoundReferenceQDItem Sound = new SoundReferenceQDItem();

        public UIAudioTableEntry()
        {
            EventName.Description = "The name of the audio event";
            EventName.ExportType = StringQDItem.ExportAs.StringId;

            Sound.Description = "The sound to play when a UI audio event occurs";

            EventName.StringListBuilder += new BuildStringArrayDelegate(BuildEventNameList);
        }

        private string[] BuildEventNameList()
        {
            // The entry's grandparent has to be the owning UIAudioTable, and any other holder gets
            // an empty list. No swf or override filter is passed, so every swfinfo file and audio
            // node is searched, limited to tables in the hierarchy.
            UIAudioTable table = Parent.Parent as UIAudioTable;
            if (table == null)
            {
                return new string[0];
            }

            return table.BuildSwfInfoNameList(null, null, "events/event/@name");
        }

        private string TableName
        {
            get
            {
                string filename = Workspace.GetFilenameForRootItem(RootParent);
                if (filename == null)
                {
                    return null;
                }

                return Path.GetFileNameWithoutExtension(filename).ToLower();
            }
        }

        /// <summary>
        /// Copies the event name value and sets the sound by its file name; ExportBinaryData uses
        /// this to fill each cloned flat row.
        /// </summary>
        public void CopyFrom(UIAudioTableEntry other)
        {
            EventName.SetProgrammaticValue(other.EventName.GetProgrammaticValue());
            Sound.SetProgrammaticValueByString(other.Sound.GetProgrammaticValueFileName());
        }
    }
}
