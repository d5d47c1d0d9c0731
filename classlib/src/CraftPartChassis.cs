/*
 * Defines the chassis craft part, whose ChassisType is derived from the chosen Behavior rather
 * than edited. Behavior is polymorphic over CraftPartChassisBaseBeh with DerivedTypesOnly set, and
 * each subclass returns a fixed chassis string from GetChassisType. At export the behavior's
 * string is written into ChassisType before the base export runs. If no behavior is set, a Fatal
 * message is sent and ChassisType is left unset.
 */
using System;
using sharedqdlib;
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;

namespace classlib
{
    [Quickdata.Project("CraftPartChassis", "CraftParts", ".qd", "CraftPartChassis (*.qd)|*.qd")]
    public class CraftPartChassis : CraftPartBase
    {
        /// <summary>
        /// Holds the selected behavior subclass, which decides the chassis type and carries that
        /// behavior's own fields.
        /// </summary>
        PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof(CraftPartChassisBaseBeh));
        /// <summary>
        /// Values come from CraftPartChassisType.enum, so each string returned by GetChassisType
        /// must be one of its entries.
        /// </summary>
        EnumFromFileQDItem ChassisType = new EnumFromFileQDItem("CraftPartChassisType.enum", true);
        QuickdataReferenceQDItem BaseWeaponData = new QuickdataReferenceQDItem(typeof(WeaponData));

        public CraftPartChassis()
        {
            // ChassisType is neither saved nor edited, because export recomputes it from Behavior
            // each time.
            ChassisType.Serialize = false;
            ChassisType.Editable = false;
            Behavior.DerivedTypesOnly = true;
        }

        /// <summary>
        /// Tells CraftPartBase which weapon slot this part fills.
        /// </summary>
        protected override string GetSlotType()
        {
            return "WEAPON_SLOTS_Chassis";
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // The cast assumes the surrogate is a CraftPartChassisBaseBeh; when it is, its
            // GetChassisType result, such as "CHASSIS_Rifle_Beam", becomes the ChassisType value.
            if(Behavior.GetSurrogateData() == null)
                builder.SendExportWarning(this, new QDEventArgs("Behavior Type not set. You need to set the field, or wait for a new build for this quickdata to properly work.", Behavior.GetLocation(), QDEventArgs.EventKind.Fatal));
            else
                ChassisType.SetProgrammaticValue(((CraftPartChassisBaseBeh)Behavior.GetSurrogateData()).GetChassisType());

            base.ExportBinaryData(builder, typeReference);
        }
    }

    public class CraftPartChassisBaseBeh : RecordQDItem
    {
        public CraftPartChassisBaseBeh()
        {
        }

        /// <summary>
        /// The base class has no chassis type and throws; each subclass below overrides this with a
        /// fixed string.
        /// </summary>
        public virtual string GetChassisType()
        {
            throw new Exception("Chassis Type not set");
        }
    }

    public class CraftPartChassisLauncherBeh : CraftPartChassisBaseBeh
    {
        public CraftPartChassisLauncherBeh()
        {
        }

        public override string GetChassisType()
        {
            return "CHASSIS_Launcher";
        }
    }

    public class CraftPartChassisLauncherGattlingBeh : CraftPartChassisBaseBeh
    {
        public CraftPartChassisLauncherGattlingBeh()
        {
        }

        public override string GetChassisType()
        {
            return "CHASSIS_Launcher_Gattling";
        }
    }

    public class CraftPartChassisRifleBulletBeh : CraftPartChassisBaseBeh
    {
        public CraftPartChassisRifleBulletBeh()
        {
        }

        public override string GetChassisType()
        {
            return "CHASSIS_Rifle_Bullet";
        }
    }

    public class CraftPartChassisRifleBeamBeh : CraftPartChassisBaseBeh
    {
        /// <summary>
        /// Only the beam rifle behavior carries extra fields, with defaults of 3 for the overheat
        /// lockout time and 2 for the venting multiplier.
        /// </summary>
        FloatQDItem OverHeatLockOutTime = new FloatQDItem();
        FloatQDItem VentingMultiplier = new FloatQDItem();

        public CraftPartChassisRifleBeamBeh()
        {
            OverHeatLockOutTime.DefaultValue = 3f;
            VentingMultiplier.DefaultValue = 2f;
        }

        public override string GetChassisType()
        {
            return "CHASSIS_Rifle_Beam";
        }
    }

    public class CraftPartChassisRiflePulseBeh : CraftPartChassisBaseBeh
    {
        public CraftPartChassisRiflePulseBeh()
        {
        }

        public override string GetChassisType()
        {
            return "CHASSIS_Rifle_Pulse";
        }
    }
}
