/*
 * Defines an unlock key file that lists the craft parts it unlocks. Lookups match part file names
 * case-insensitively. At export it warns for each listed part whose own UnlockKey names a file
 * other than this key, so the link between a key and its parts is checked in both directions.
 */
using System;
using System.Windows.Forms;

using Quickdata;
using Quickdata.Export;
using Quickdata.Engine;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [Project("CraftPartKey", "CraftParts", ".qdKey", "CraftPartKey (*.qdKey)|*.qdKey")]
    public class CraftPartKey : RecordQDItem
    {
        private VectorQDItem LockedParts = new VectorQDItem(new QuickdataReferenceQDItem(typeof(CraftPartBase)));

        /// <summary>
        /// Matches full file names case-insensitively; an empty list returns false.
        /// </summary>
        public bool ContainsKey(string filename)
        {
            foreach (QuickdataReferenceQDItem item in LockedParts)
            {
                if (item.FullFileName.ToLower() == filename.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            foreach (QuickdataReferenceQDItem item in LockedParts)
            {
                // Both names are lower-cased before comparing, so a link that differs only in
                // letter case is accepted.
                string unlockKeyFileName = ((CraftPartBase)item.GetQDResource()).UnlockKey.FullFileName;
                if (unlockKeyFileName.ToLower() != this.GetLocation().Filename.ToLower())
                {
                    builder.SendExportWarning(this, new QDEventArgs("\"" + unlockKeyFileName.ToLower() + "\" is missing reference to \"" + this.GetLocation().Filename.ToLower() + "\"", GetLocation(), QDEventArgs.EventKind.Warning));
                }
            }

            base.ExportBinaryData(builder, typeReference);
        }
    }
}
