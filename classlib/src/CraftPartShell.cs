/*
 * Describes a shell craft part whose behaviour record decides its shell type. The part holds three
 * ShellVisuals sets, a list of barrel model swaps and a polymorphic Behavior whose choices derive
 * from CraftPartShellBaseBeh. At export, ExportBinaryData asks the chosen behaviour for its shell
 * type string and stores it in the hidden ShellType field before the base class writes the part.
 * The explode and sticky behaviours return fixed strings, and the sticky one also carries its own
 * visuals. GetContextNames keeps the base class names, except that the first one is replaced when
 * the bouncy behaviour is chosen.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;

namespace classlib
{

    //--------------------------------------------------------------------------------------------------------------------
    //--------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Shell CraftPart
    /// </summary>
    [Quickdata.ProjectAttribute("CraftPartShell", "CraftParts", ".qd", "CraftPartShell (*.qd)|*.qd")]
    public class CraftPartShell : CraftPartBase
    {
        #region Quickdata Members
        /// <summary>
        /// ShellType takes its values from "CraftPartShellTypes.enum". The constructor makes it
        /// neither editable nor serialized, so at export the behaviour's GetShellType result is
        /// written into it.
        /// </summary>
        EnumFromFileQDItem ShellType = new EnumFromFileQDItem("CraftPartShellTypes.enum",true);
        /// <summary>
        /// Holds one record of a CraftPartShellBaseBeh subtype. Its runtime type drives both the
        /// exported ShellType and the context names.
        /// </summary>
        PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof(CraftPartShellBaseBeh));
        ShellVisuals StandardModel = new ShellVisuals();
        ShellVisuals MiniModel = new ShellVisuals();
        ShellVisuals ClusteredModel = new ShellVisuals();
        /// <summary>
        /// Each entry is a ShellBarrelModelSwap built from this template, pairing an original model
        /// with its replacement.
        /// </summary>
        VectorQDItem BarrelModelSwaps = new VectorQDItem(new ShellBarrelModelSwap());
        
        public CraftPartShell()
        {
            ShellType.Editable = false;
            ShellType.Serialize = false;
            // The base behaviour's GetShellType throws "ShellType not set.", so only a derived
            // behaviour can supply a usable shell type at export.
            Behavior.DerivedTypesOnly = true;
        }

        protected override string GetSlotType()
        {
            // This value is handed to the base class and is the same for every shell, whatever
            // behaviour is chosen.
            return "WEAPON_SLOTS_Shell";
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // Must run before the base export so the written ShellType matches the current
            // behaviour. With no behaviour chosen, an error is reported and the export goes on.
            if (Behavior.GetSurrogateData() == null)
            {
                builder.SendExportWarning(this, new Quickdata.QDEventArgs("Behavior Type not set. You need to set the field, or wait for a new build for this quickdata to properly work.", Behavior.GetLocation(), Quickdata.QDEventArgs.EventKind.Error));
            }
            else
            {
                // Example: with CraftPartShellStickyBeh chosen, ShellType becomes "SHL_Sticky" and
                // with the explode behaviour it becomes "SHL_Explode". The cast expects a
                // CraftPartShellBaseBeh. If the surrogate is the base type itself, GetShellType
                // throws and the export stops with that exception.
                ShellType.SetProgrammaticValue(((CraftPartShellBaseBeh)Behavior.GetSurrogateData()).GetShellType());
            }
            base.ExportBinaryData(builder, typeReference);
        }

        protected override void GetContextNames(out string context1, out string context2)
        {
            base.GetContextNames(out context1, out context2);
            // This is an exact type comparison, so a subclass of CraftPartShellBouncyBeh would not
            // match. context2 always keeps the base value, and so does context1 for every other
            // behaviour.
            if (Behavior.GetSurrogateType() == typeof(CraftPartShellBouncyBeh))
            {
                context1 = "Bounciness";
            }
        }
        #endregion
    }

    //--------------------------------------------------------------------------------------------------------------------    
    //--------------------------------------------------------------------------------------------------------------------        
    /// <summary>
    /// Description of ShellBarrelModelSwap.
    /// </summary>
    public class ShellBarrelModelSwap : RecordQDItem
    {
        #region Quickdata Members
        ModelReferenceQDItem OrginalModel = new ModelReferenceQDItem();
        ModelReferenceQDItem ReplacementModel = new ModelReferenceQDItem();
        public ShellBarrelModelSwap()
        {
            // Only the original model is flagged DoNotAddReference. The replacement model keeps
            // the default setting.
            OrginalModel.DoNotAddReference = true;
        }

        #endregion
    }

    //--------------------------------------------------------------------------------------------------------------------
    //--------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Description of CraftPartShellBaseBeh.
    /// </summary>
    public class CraftPartShellBaseBeh : RecordQDItem
    {
        #region Quickdata Members
        public CraftPartShellBaseBeh()
        {

        }

        /// <summary>
        /// The explode and sticky behaviours override this with a fixed string.
        /// CraftPartShell.ExportBinaryData copies that string into its ShellType field.
        /// </summary>
        public virtual string GetShellType()
        {
            //You should never be able to see this.
            throw (new System.Exception("ShellType not set."));
        }
        #endregion
    }


    //--------------------------------------------------------------------------------------------------------------------
    //--------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Description of CraftPartShellExplodeBeh.
    /// </summary>
    public class CraftPartShellExplodeBeh : CraftPartShellBaseBeh
    {
        #region "Custom Code"

        public override string GetShellType()
        {
            return "SHL_Explode";
        }
        #endregion
    }

    //--------------------------------------------------------------------------------------------------------------------
    //--------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Description of CraftPartShellStickyBeh.
    /// </summary>
    public class CraftPartShellStickyBeh : CraftPartShellBaseBeh
    {
        #region "Custom Code"

        public override string GetShellType()
        {
            return "SHL_Sticky";
        }
        #endregion

        #region Quickdata Members

        /// <summary>
        /// Sticky shells carry this extra visuals set in addition to the three that CraftPartShell
        /// holds.
        /// </summary>
        ShellVisuals StickyModel = new ShellVisuals();

        #endregion
    }

}
