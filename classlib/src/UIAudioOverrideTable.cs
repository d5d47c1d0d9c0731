/*
 * Builds a UI audio override table from three vectors: Table holds hand-edited overrides,
 * AutoTable holds entries derived from the SWF's .swfinfo, and ExportTable is rebuilt from both on
 * every export. The SWF name comes from the table's own file name after a uiaudiooverridetable_
 * prefix, and the .swfinfo path and the per-symbol .qd paths are built under the EORPROJ
 * environment variable. After a load, SerializationComplete fills AutoTable. At export, every
 * Table entry is copied first, and then AutoTable entries are added unless a Table entry with no
 * class or instance already covers the same old table. Each entry reaches its owning table through
 * Parent.Parent to fill its dropdowns.
 */
using System;
using System.Collections.Generic;

using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using Quickdata.Project;

using System.Text.RegularExpressions;
using System.IO;

namespace classlib
{
    ///
    /// A table of UI Audio Override Replacements, together with the entries found automatically for this SWF
    ///
    [Project("UI Audio Override Table", "Audio", ".qd", "UI Audio Override Table (*.qd)|*.qd")]
    public class UIAudioOverrideTable : RecordQDItem
    {
        /// <summary>
        /// Hand-edited overrides; Export is false, so they reach the output only as copies in
        /// ExportTable.
        /// </summary>
        VectorQDItem Table;
        /// <summary>
        /// Read-only and not saved, because SerializationComplete regenerates it from the .swfinfo
        /// after each load.
        /// </summary>
        VectorQDItem AutoTable;
        /// <summary>
        /// Of the three vectors, only this one is not marked Export = false, so it carries the
        /// merged entries; it is neither saved nor editable.
        /// </summary>
        VectorQDItem ExportTable;

        public UIAudioOverrideTable()
        {
            UIAudioOverrideTableEntry entryTemplate = new UIAudioOverrideTableEntry();
            entryTemplate.Description = "An entry overriding an audio table in a SWF";
            entryTemplate.IncludeInDataset = DatasetMode.AnyResource;
            Table = new VectorQDItem(entryTemplate);
            Table.Description = "The table of audio event overrides";
            Table.Export = false;

            entryTemplate = new UIAudioOverrideTableEntry();
            entryTemplate.Description = "An entry defining an audio table in a SWF; automatically generated from .swfinfo";
            entryTemplate.IncludeInDataset = DatasetMode.AnyResource;
            AutoTable = new VectorQDItem(entryTemplate);
            AutoTable.Description = "Audio table entries located automatically in this SWF";
            AutoTable.ReadOnly = true;
            AutoTable.Serialize = false;
            AutoTable.Export = false;

            ExportTable = new VectorQDItem(new UIAudioOverrideTableEntry());
            ExportTable.Editable = false;
            ExportTable.Serialize = false;
         }

        public override void SerializationComplete()
        {
            // AutoTable is not serialized, so it is filled here once loading has finished.
            ProgrammaticFixUp();
            base.SerializationComplete();
        }

        private void ProgrammaticFixUp()
        {
            // Keys come from Checksum.ComputeNoCase, so symbols with the same checksum collapse
            // into one entry and a later symbol's path overwrites an earlier one.
            Dictionary<uint, string> newItems = new Dictionary<uint, string>();
            foreach (String symbol in UIAudioTable.BuildSwfInfoNameList((string[])null, SwfName, this.TableFileName, "@name"))
            {
                uint checksum = Checksum.ComputeNoCase(symbol, 0, symbol.Length);
                string quickdataFile = Path.Combine(Path.Combine(System.Environment.GetEnvironmentVariable("EORPROJ"), @"qdata\ui\"), symbol) + ".qd";
                newItems[checksum] = quickdataFile;
            }
    
            List<String> newFileValues = new List<String>(newItems.Values);
            // The paths are sorted by their lowercased text, so AutoTable order follows the file
            // names rather than dictionary order.
            newFileValues.Sort(delegate(string a, string b)
            {
                return a.ToLower().CompareTo(b.ToLower());
            });
            
            foreach (String fileToInsert in newFileValues)
            {
                // Cloning the AutoTable template keeps its description and AnyResource dataset
                // mode. The old table and the replacement are set to the same file, so an auto
                // entry maps a table to itself.
                UIAudioOverrideTableEntry newEntry = (UIAudioOverrideTableEntry)AutoTable.ChildTemplate.Clone();
                newEntry.OldTable.SetProgrammaticValueByString(fileToInsert);
                newEntry.ReplacementTable.SetProgrammaticValueByString(fileToInsert);
                AutoTable.ProgrammaticAdd(newEntry);
            }
        }
        
        /// <summary>
        /// Takes the text after a case-insensitive "uiaudiooverridetable_" prefix of the file name,
        /// so "UIAudioOverrideTable_MainMenu" gives "MainMenu". It is null when the item has no
        /// file or the prefix does not match.
        /// </summary>
        internal string SwfName
        {
            get
            {
                string filename = this.TableFileName;
                if (filename == null)
                {
                    return null;
                }
                Regex swfRegex = new Regex(@"^uiaudiooverridetable_(.*)", RegexOptions.IgnoreCase);
                Match match = swfRegex.Match(filename);
                if (match == Match.Empty)
                {
                    return null;
                }
                return match.Groups[1].ToString();
            }
        }

        internal string SwfInfoFileName
        {
            get
            {
                string swfname = this.SwfName;
                if (swfname == null)
                {
                    return null;
                }
                // For "MainMenu" this gives EORPROJ\UI\Scaleform\Movies\MainMenu.swfinfo; it is
                // null whenever SwfName is null.
                return Path.Combine(Path.Combine(System.Environment.GetEnvironmentVariable("EORPROJ"), @"UI\Scaleform\Movies\"), swfname) + ".swfinfo";
            }
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // Depend on the .swfinfo file so that regenerating it causes a re-export
            string swfInfoFile = this.SwfInfoFileName;
            // When the file name gives no SWF name, no dependency is added.
            if (swfInfoFile != null)
            {
                builder.AddFileDependency(swfInfoFile);
            }

            // ExportTable is cleared first so repeated exports do not pile up entries.
            ExportTable.ProgrammaticRemoveAll();
            Dictionary<uint, bool> oldTablesInExportTable = new Dictionary<uint,bool>();
            foreach (UIAudioOverrideTableEntry entry in this.Table)
            {
                // An entry with neither a class nor an instance name overrides the whole old
                // table, so its checksum is recorded to drop the auto entry for that table.
                // Entries scoped to a class or instance do not drop it.
                if (String.IsNullOrEmpty(entry.ClassName.GetProgrammaticValue()) && String.IsNullOrEmpty(entry.InstanceName.GetProgrammaticValue()))
                {
                    oldTablesInExportTable[entry.OldTable.GetChecksum()] = true;
                }
                // Every Table entry is copied, scoped or not, ahead of any auto entries.
                UIAudioOverrideTableEntry exportEntry = (UIAudioOverrideTableEntry)ExportTable.ChildTemplate.Clone();
                exportEntry.CopyFrom(entry);
                ExportTable.ProgrammaticAdd(exportEntry);
            }
            foreach (UIAudioOverrideTableEntry entry in this.AutoTable)
            {
                // For example, if Table has a whole-table override of X.qd and AutoTable has X.qd
                // and Y.qd, then ExportTable gets the override of X followed by the auto entry for
                // Y.
                if (!oldTablesInExportTable.ContainsKey(entry.OldTable.GetChecksum()))
                {
                    UIAudioOverrideTableEntry exportEntry = (UIAudioOverrideTableEntry)ExportTable.ChildTemplate.Clone();
                    exportEntry.CopyFrom(entry);
                    ExportTable.ProgrammaticAdd(exportEntry);
                }
            }
            
            // The base export runs once ExportTable holds the merged entries.
            base.ExportBinaryData(builder, typeReference);
        }

        internal string TableFileName
        {
            get
            {
                // The root item's file path loses its directory and extension, so
                // ...\UIAudioOverrideTable_MainMenu.qd gives "UIAudioOverrideTable_MainMenu"; the
                // result is null if the workspace has no file name for the root.
                string filename = Workspace.GetFilenameForRootItem(this.RootParent);
                if (filename == null)
                {
                    return null;
                }
                return Path.GetFileNameWithoutExtension(filename);
            }
        }

    }

    ///
    /// Audio Override Table entry
    ///
    public class UIAudioOverrideTableEntry : RecordQDItem
    {
        /// <summary>
        /// OldTable names the audio table being replaced, and its checksum is the key for the
        /// whole-table matching done at export.
        /// </summary>
        internal QuickdataReferenceQDItem OldTable = new QuickdataReferenceQDItem(typeof(UIAudioTable));
        internal QuickdataReferenceQDItem ReplacementTable = new QuickdataReferenceQDItem(typeof(UIAudioTable));
        internal StringDropdownQDItem ClassName = new StringDropdownQDItem();
        internal StringDropdownQDItem InstanceName = new StringDropdownQDItem();

        public UIAudioOverrideTableEntry()
        {
            OldTable.Description = "The table that is being overridden";
            OldTable.IncludeInDataset = DatasetMode.AnyResource;

            ReplacementTable.Description = "The replacement audio table";

            ClassName.Description = "The name of the ActionScript class to which this override should be applied, if any";
            // Class and instance names are exported as FourCC values.
            ClassName.ExportType = StringQDItem.ExportAs.FourCC;

            InstanceName.Description = "The name of the ActionScript object on the stage, if any";
            InstanceName.ExportType = StringQDItem.ExportAs.FourCC;
            // Every edit to the instance name goes through the "instance###" check below before it
            // is accepted.
            InstanceName.ValueChanging += new EditableQDItemValueChangingEventHandler(InstanceName_OnValueChanging);


            // The dropdown choices are built on request from the .swfinfo for the SWF of the
            // owning table.
            ClassName.StringListBuilder += new BuildStringArrayDelegate(this.BuildClassNameList);
            InstanceName.StringListBuilder += new BuildStringArrayDelegate(this.BuildInstanceNameList);
        }

        ///
        /// Enforce the "no instance### naming" thing
        ///
        private void InstanceName_OnValueChanging(object sender, EditableQDItemValueChangingEventArgs e)
        {
            IEditableQDItem editedItem = (IEditableQDItem)sender;
            string newValue = editedItem.GetValue();
            // A null value is always accepted.
            if (newValue == null)
            {
                return;
            }
            // With IgnoreCase, "instance12" and "Instance7" are rejected, while "instance" and
            // "instance12a" pass.
            Regex bannedPattern = new Regex(@"^instance\d+$", RegexOptions.IgnoreCase);
            if (bannedPattern.IsMatch(newValue))
            {
                e.CancelEdit("Instance names of the form \"instance###\" are auto-generated by Flash and cannot be used to consitently identify an object.");
            }
        }

        public string[] BuildSwfInfoNameList(string expr)
        {
            // The result is an empty array when the old table is not a UIAudioTable or the owning
            // table yields no file name or SWF name.
            UIAudioTable table = OldTable.GetQDResource() as UIAudioTable;
            string tablename = TableFileName;
            string swfname = SwfName;
            if (table == null || tablename == null || swfname == null)
            {
                return new string[] { };
            }

            return table.BuildSwfInfoNameList(swfname, tablename, expr);
        }

        private string[] BuildClassNameList()
        {
            // The expression asks for both the class and the baseClass attributes of the symbols.
            return BuildSwfInfoNameList("symbols/symbol/@class | symbols/symbol/@baseClass");
        }

        private string[] BuildInstanceNameList()
        {
            return BuildSwfInfoNameList("instances/instance/@name");
        }

        private string SwfName
        {
            get
            {
                // The cast assumes the entry sits in a vector whose parent is a
                // UIAudioOverrideTable, as entries in all three vectors do.
                return ((UIAudioOverrideTable)Parent.Parent).SwfName;
            }
        }

        private string TableFileName
        {
            get
            {
                return ((UIAudioOverrideTable)Parent.Parent).TableFileName;
            }
        }

        ///
        /// Copies contents from another
        ///
        public void CopyFrom(UIAudioOverrideTableEntry other)
        {
            // The references are copied by file name and the dropdowns by value; export uses this
            // to fill the fresh ExportTable clones.
            OldTable.SetProgrammaticValueByString(other.OldTable.GetProgrammaticValueFileName());
            ReplacementTable.SetProgrammaticValueByString(other.ReplacementTable.GetProgrammaticValueFileName());
            ClassName.SetProgrammaticValue(other.ClassName.GetProgrammaticValue());
            InstanceName.SetProgrammaticValue(other.InstanceName.GetProgrammaticValue());
        }
    }
}
