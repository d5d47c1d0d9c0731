/*
 * Checks, during export, that a chassis-swap entry's alternate part can stand in for the part that
 * owns it. The caller passes in the owning part, and the alternate is loaded through its
 * reference. Each problem is reported as an export warning and does not stop the export.
 */
using System.Windows.Forms;

using Quickdata;
using Quickdata.Export;
using Quickdata.Engine;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class CraftPartChasisSwap : RecordQDItem
    {

        /// <summary>
        /// Chassis value whose exported bits are tested against the alternate's DisableForChasis
        /// mask.
        /// </summary>
        public EnumFromFileQDItem Chasis = new EnumFromFileQDItem("CraftPartChassisType.enum", true);
        private QuickdataReferenceQDItem AlternatePart = new QuickdataReferenceQDItem(typeof(CraftPartBase));

        public CraftPartChasisSwap()
        {
            AlternatePart.FileFilter = "CraftPart (*.qd)|*.qd";
            AlternatePart.HideChildData = true;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: reference set, same runtime type
        /// as the parent, chassis not disabled, and equal unlock key file names compared
        /// case-sensitively. The file dependency is recorded before the type check, so even a
        /// rejected alternate ties the export to its file.
        /// </summary>
        public void ValidateType(ExportBuilder builder , CraftPartBase parent )
        {
            if (AlternatePart.GetQDResource() != null)
            {
                builder.AddFileDependency(AlternatePart.FullFileName);
                // Compares exact runtime types, so a subclass of the parent's type is still
                // rejected.
                if (AlternatePart.GetQDResource().GetType() == parent.GetType())
                {
                    CraftPartBase altPart = (CraftPartBase)AlternatePart.GetQDResource();
                    // A nonzero AND means the alternate disables this chassis. For example, mask
                    // 0b0110 with chassis 0b0100 gives 0b0100, which triggers the warning.
                    if ((altPart.DisableForChasis.GetBinaryExportedValue(null) & Chasis.GetBinaryExportedValue(null)) != 0)
                    {
                        builder.SendExportWarning(this, new QDEventArgs("AlternatePart is not valid.", GetLocation(), QDEventArgs.EventKind.Warning));
                    }
                    else if (parent.UnlockKey.FullFileName != altPart.UnlockKey.FullFileName)
                    {
                        builder.SendExportWarning(this, new QDEventArgs("Alternate parts must share the same unlock key.", GetLocation(), QDEventArgs.EventKind.Warning));
                    }
                }
                else
                {
                    builder.SendExportWarning(this, new QDEventArgs("AlternatePart (" + AlternatePart.GetQDResource().GetType().FullName + ") must be of same type (" + parent.GetType().FullName + ")!", GetLocation(), QDEventArgs.EventKind.Warning));
                }
            }
            else
            {
                builder.SendExportWarning(this, new QDEventArgs("AlternatePart must be set", GetLocation(), QDEventArgs.EventKind.Warning));
            }
        }
    }
}
