/*
 * Describes a dispersal craft part whose behaviour is one chosen record type, each type holding
 * its own tuning fields. At export the part asks the chosen behaviour for its dispersal type
 * string. It writes that string into a hidden enum field before the base class exports, so the
 * stored type follows the behaviour and not user input. The base behaviour throws when asked for
 * its type, so each exported behaviour must be a subclass that overrides GetDispersalType.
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
    [Project("CraftPartDispersal", "CraftParts", ".qd", "CraftPartDispersal (*.qd)|*.qd")]
    public class CraftPartDispersal : CraftPartBase
    {
        /// <summary>
        /// Filled only by ExportBinaryData. It is neither editable nor serialized, so it keeps no
        /// value between loads.
        /// </summary>
        EnumFromFileQDItem DispersalType = new EnumFromFileQDItem("CraftPartDispersalTypes.enum", true);
        /// <summary>
        /// Holds the chosen behaviour instance; its GetDispersalType result decides DispersalType
        /// at export.
        /// </summary>
        PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof(CraftPartDispersalBaseBeh));

        public CraftPartDispersal()
        {
            DispersalType.Editable = false;
            DispersalType.Serialize = false;
            Behavior.DerivedTypesOnly = true;
        }

        /// <summary>
        /// Slot category this part occupies, returned as a fixed string.
        /// </summary>
        protected override string GetSlotType()
        {
            return "WEAPON_SLOTS_Dispersal";
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // The cast assumes Behavior holds a CraftPartDispersalBaseBeh subclass; with none
            // chosen, an error is reported and the export goes on. This must run before the base
            // export so the fresh type is what gets written.
            if (Behavior.GetSurrogateData() == null)
            {
                // Reported with kind Error at the Behavior field's location, yet the base export
                // below still runs with DispersalType left as it stands.
                builder.SendExportWarning(this, new QDEventArgs("Behavior Type not set. You need to set the field, or wait for a new build for this quickdata to properly work.", Behavior.GetLocation(), QDEventArgs.EventKind.Error));
            }
            else
            {
                DispersalType.SetProgrammaticValue(((CraftPartDispersalBaseBeh)Behavior.GetSurrogateData()).GetDispersalType());
            }
            base.ExportBinaryData(builder, typeReference);
        }
    }

    /// <summary>
    /// Common base for the dispersal behaviours; it has no fields of its own.
    /// </summary>
    public class CraftPartDispersalBaseBeh : RecordQDItem
    {
        public CraftPartDispersalBaseBeh( )
        {
        }

        /// <summary>
        /// Throws for any behaviour type without an override, so exporting such a behaviour ends in
        /// an exception instead of writing a type.
        /// </summary>
        public virtual string GetDispersalType()
        {
            throw new Exception("DispersalType not set.");
        }
    }

    /// <summary>
    /// Radial dispersal, exported as DSP_Radial, with an inner and outer radius and a damage value.
    /// </summary>
    public class CraftPartDispersalRadialBeh : CraftPartDispersalBaseBeh
    {
        FloatQDItem InnerRadius = new FloatQDItem();
        FloatQDItem OutterRadius = new FloatQDItem();
        FloatQDItem Damage = new FloatQDItem();
        public CraftPartDispersalRadialBeh()
        {
        }

        public override string GetDispersalType()
        {
            return "DSP_Radial";
        }
    }

    /// <summary>
    /// Cluster dispersal, exported as DSP_Cluster. Besides the radius and damage fields also found
    /// on the radial behaviour, it carries a child count, speeds, momentum and normal-bias fields.
    /// Several of these get descriptions and defaults below.
    /// </summary>
    public class CraftPartDispersalClusterBeh : CraftPartDispersalBaseBeh
    {
        IntQDItem nChildren = new IntQDItem();
        FloatQDItem SpreadMultiplier = new FloatQDItem();
        FloatQDItem FromStopSpeed = new FloatQDItem(); // min speed when shot out from being stopped
        FloatQDItem MaxEjectionSpeed = new FloatQDItem(); // max total velocity projectile speed + shoot out speed

        FloatQDItem PreserveMomentum = new FloatQDItem();
        FloatQDItem PreserveMomentumFromCollision = new FloatQDItem();
        FloatQDItem NormalBias = new FloatQDItem();

        FloatQDItem InnerRadius = new FloatQDItem();
        FloatQDItem OutterRadius = new FloatQDItem();
        FloatQDItem Damage = new FloatQDItem();

        public CraftPartDispersalClusterBeh()
        {
            FromStopSpeed.Description = "Speed at which the cluster is shot out at if stuck on to something.";
            // Defaults: 20 for FromStopSpeed, 60 for MaxEjectionSpeed, 1 for SpreadMultiplier and
            // 0.5 for PreserveMomentum.
            FromStopSpeed.DefaultValue = 20;
            MaxEjectionSpeed.DefaultValue = 60.0f;

            PreserveMomentum.Description = "Amount of momentum to preserve when detonated in motion";
            PreserveMomentum.DefaultValue = 0.5f;

            SpreadMultiplier.DefaultValue = 1;

            PreserveMomentumFromCollision.Description = "Amount of momentum to preserve when detonated from collision.";
            PreserveMomentumFromCollision.DefaultValue = 0.5f;
            PreserveMomentumFromCollision.Description = "Amount of momentum to preserve when detonated from collision.";
            PreserveMomentumFromCollision.DefaultValue = 0.75f;

            NormalBias.Description = "A bias to move along the collision mormal, instead of maintaining bouncing correctly";
            NormalBias.DefaultValue = 0.25f;
        }

        public override string GetDispersalType()
        {
            return "DSP_Cluster";
        }
    }

    /// <summary>
    /// Gel dispersal, exported as DSP_Gel, with a radius and a damage-per-second value.
    /// </summary>
    public class CraftPartDispersalGelBeh : CraftPartDispersalBaseBeh
    {
        FloatQDItem Radius = new FloatQDItem();
        FloatQDItem DamagePerSecond = new FloatQDItem();

        public CraftPartDispersalGelBeh()
        {
        }

        public override string GetDispersalType()
        {
            return "DSP_Gel";
        }
    }

    /// <summary>
    /// Flak dispersal, exported as DSP_Flak. Every field gets a default in the constructor, for
    /// example six explosions with 1.0 delay, 1.0 time and 0.25 variance.
    /// </summary>
    public class CraftPartDispersalFlakBeh : CraftPartDispersalBaseBeh
    {
        FloatQDItem Radius = new FloatQDItem();
        FloatQDItem VerticalRadiusScale = new FloatQDItem();
        IntQDItem ExplosionCount = new IntQDItem();
        FloatQDItem ExplosionDelay = new FloatQDItem();
        FloatQDItem ExplosionTime = new FloatQDItem();
        FloatQDItem ExplosionVariance = new FloatQDItem();
        FloatQDItem InitialExposionDamage = new FloatQDItem();
        FloatQDItem ChildExposionDamage = new FloatQDItem();

        public CraftPartDispersalFlakBeh()
        {
            Radius.DefaultValue = 10;
            VerticalRadiusScale.DefaultValue = 0.5f;
            ExplosionCount.DefaultValue = 6;
            ExplosionDelay.DefaultValue = 1.0f;
            ExplosionTime.DefaultValue = 1.0f;
            ExplosionVariance.DefaultValue = 0.25f;
            InitialExposionDamage.DefaultValue = 0.50f;
            ChildExposionDamage.DefaultValue = 1.0f;
        }
        public override string GetDispersalType()
        {
            return "DSP_Flak";
        }
    }
}
