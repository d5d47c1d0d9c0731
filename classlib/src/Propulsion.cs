/*
 * Defines the propulsion craft part and a family of behavior records, one per propulsion kind. The
 * part holds speed and physics floats plus a polymorphic Behavior field limited to derived types.
 * At export, the chosen behavior's GetPropulsionType string is written into the read-only,
 * unserialized PropulsionType enum. GetContextNames supplies the part's two context labels, and
 * the second label depends on which behavior type is selected.
 */
using System;

using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;


namespace classlib
{
    /*
     * CraftPartPropulsion
     */
    [Project("CraftPartPropulsion", "CraftParts", ".qd", "CraftPartPropulsion (*.qd)|*.qd", null)]
    public class CraftPartPropulsion : CraftPartBase
    {
        /// <summary>
        /// In this code it gets a value only through SetProgrammaticValue in ExportBinaryData.
        /// </summary>
        EnumFromFileQDItem PropulsionType = new EnumFromFileQDItem("CraftPartPropulsionType.enum", true);       // The type for the Table
        FloatQDItem StartSpeed = new FloatQDItem();
        FloatQDItem EndSpeed = new FloatQDItem();
        FloatQDItem Acceleration = new FloatQDItem();
        FloatQDItem Gravity = new FloatQDItem();
        FloatQDItem DirectHitMultiplier = new FloatQDItem();

        PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof(CraftPartPropulsionBaseBeh));
        QuickdataReferenceQDItem PulseShellDynamics = new QuickdataReferenceQDItem(typeof(CraftPartShell));

        public CraftPartPropulsion()
        {
            PropulsionType.Editable = false;
            PropulsionType.Serialize = false;
            Behavior.DerivedTypesOnly = true;
            DirectHitMultiplier.DefaultValue = 1;
            PulseShellDynamics.Description = "Shell behavior that goes with this dynamic... for pulse.";
        }

        protected override string GetSlotType()
        {
            // The slot string this part reports through the CraftPartBase override.
            return "WEAPON_SLOTS_Propulsion";
        }

        public override void ExportBinaryData(Quickdata.Export.ExportBuilder builder, Quickdata.Export.TypeReference typeReference)
        {
            // With no behavior chosen, an error is reported and the export goes on. If the
            // surrogate data is the base class, GetPropulsionType throws and the export is aborted.
            CraftPartPropulsionBaseBeh p = (CraftPartPropulsionBaseBeh)Behavior.GetSurrogateData();
            if (p == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Behavior Type not set. You need to set the field, or wait for a new build for this quickdata to properly work.", Behavior.GetLocation(), QDEventArgs.EventKind.Error));
            }
            else
            {
                // For example, selecting the lobbed behavior sets PropulsionType to PRP_Lobbed
                // before the base export runs.
                PropulsionType.SetProgrammaticValue(p.GetPropulsionType());
            }
            base.ExportBinaryData(builder, typeReference);
        }

        protected override void GetContextNames(out string context1, out string context2)
        {
            // The base call fills both names first. context1 is then always replaced, while
            // context2 keeps the base value unless the behavior is corkscrew or lobbed.
            base.GetContextNames(out context1, out context2);
            context1 = "Speed";
            // Compares exact types, so a subclass of either behavior would fall through and keep
            // the base context2.
            if (Behavior.GetSurrogateType() == typeof(CraftPartPropulsionCorkScrewBeh))
            {
                context2 = "Radial Corkscrew";
            }
            else if (Behavior.GetSurrogateType() == typeof(CraftPartPropulsionLobbedBeh))
            {
                context2 = "Trajectory";
            }
        }
    }

    /// <summary>
    /// Root of the behavior types. It carries no fields, and each subclass in this file overrides
    /// GetPropulsionType with a fixed PRP_ string.
    /// </summary>
    public class CraftPartPropulsionBaseBeh : RecordQDItem
    {
        public virtual string GetPropulsionType()
        {
            throw new Exception("PropulsionType not set");
        }
    }

    public class CraftPartPropulsionRocketBeh : CraftPartPropulsionBaseBeh
    {
        public override string GetPropulsionType()
        {
            return "PRP_Rocket";
        }
    }
    /*
     * CraftPartPropulsionSuperSlowBeh
     */
    public class CraftPartPropulsionSuperSlowBeh : CraftPartPropulsionBaseBeh
    {
        public override string GetPropulsionType()
        {
            return "PRP_SuperSlow";
        }
    }

    /*
     * CraftPartPropulsionTurboBeh
     */
    public class CraftPartPropulsionTurboBeh : CraftPartPropulsionBaseBeh
    {
        public override string GetPropulsionType()
        {
            return "PRP_Turbo";
        }
    }

    /*
     * CraftPartPropulsionLobbedBeh
     */
    public class CraftPartPropulsionLobbedBeh : CraftPartPropulsionBaseBeh
    {
        /// <summary>
        /// Of the behavior fields, only this one is given a default, 0.14.
        /// </summary>
        FloatQDItem ExtraPitch = new FloatQDItem();

        public CraftPartPropulsionLobbedBeh()
        {
            ExtraPitch.DefaultValue = 0.14f;
        }
        public override string GetPropulsionType()
        {
            return "PRP_Lobbed";
        }
    }

    /*
     * CraftPartPropulsionScuttleBeh
     */
    public class CraftPartPropulsionScuttleBeh : CraftPartPropulsionBaseBeh
    {
        FloatQDItem Hover = new FloatQDItem();

        public override string GetPropulsionType()
        {
            return "PRP_Scuttle";
        }
    }

    /*
     * CraftPartPropulsionCorkScrewBeh
     */
    public class CraftPartPropulsionCorkScrewBeh : CraftPartPropulsionBaseBeh
    {
        /// <summary>
        /// Corkscrew is one of the two behaviors that change the second context name, here to
        /// Radial Corkscrew.
        /// </summary>
        FloatQDItem Radius = new FloatQDItem();
        FloatQDItem GrowthSpeed = new FloatQDItem();
        FloatQDItem SpinSpeed = new FloatQDItem();
        public override string GetPropulsionType()
        {
            return "PRP_Corkscrew";
        }
    }
}
