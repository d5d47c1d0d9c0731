/*
 * Describes a trigger craft part whose Behavior slot holds one of several trigger behavior
 * records, and derives the hidden TriggerType value from that behavior at export time. Each
 * behavior overrides GetTriggerType with a fixed string: single shot and burst give SingleShot,
 * full auto and spool give FullAuto, and charge gives ChargeFire. ExportBinaryData sets
 * TriggerType before it calls the base export. GetContextNames relabels the context fields for
 * burst and charge behaviors.
 */
using System;
using System.Windows.Forms;
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [Project("CraftPartTrigger", "CraftParts", ".qd", "CraftPartTrigger (*.qd)|*.qd", null)]
    public class CraftPartTrigger : CraftPartBase
    {

        /// <summary>
        /// The constructor makes this item neither editable nor serialized, and ExportBinaryData is
        /// the only code here that writes it, replacing any earlier value from the chosen behavior.
        /// </summary>
        private EnumFromFileQDItem TriggerType = new EnumFromFileQDItem("TriggerType.enum", true);

        private PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof(CraftPartTriggerBaseBeh));

        private FloatQDItem BeamMinTime = new FloatQDItem();
        private FloatQDItem BeamMaxTime = new FloatQDItem();
      

        public CraftPartTrigger()
        {
            TriggerType.Editable = false;
            TriggerType.Serialize = false;
            Behavior.DerivedTypesOnly = true;
            BeamMinTime.DefaultValue = 0.1f;
            BeamMaxTime.DefaultValue = 0.1f;
        }

        protected override string GetSlotType()
        {
            return "WEAPON_SLOTS_Trigger";
        }

        /// <summary>
        /// An unset behavior is reported through SendExportWarning with the Error event kind, yet
        /// the base export still runs, leaving TriggerType with whatever value it held before.
        /// </summary>
        public override void  ExportBinaryData(Quickdata.Export.ExportBuilder builder, TypeReference typeReference)
        {

            if (Behavior.GetSurrogateData() == null)
            {
                builder.SendExportWarning(this, new QDEventArgs("Behavior Type not set. You need to set the field, or wait for a new build for this quickdata to properly work.", this.Behavior.GetLocation(), Quickdata.QDEventArgs.EventKind.Error));
            }
            else
            {
                // The cast expects the surrogate to be a CraftPartTriggerBaseBeh subclass; a
                // behavior that does not override GetTriggerType reaches the base method, which
                // throws.
                TriggerType.SetProgrammaticValue(((CraftPartTriggerBaseBeh)Behavior.GetSurrogateData()).GetTriggerType());
            }

            base.ExportBinaryData(builder, typeReference);
        }

        protected override void GetContextNames(out string context1, out string context2)
        {
            // The base labels are fetched first, so only the cases below change them: burst
            // replaces context1 with Burst Count, charge replaces both, and every other behavior
            // keeps the base names.
            base.GetContextNames(out context1, out context2);
            if (Behavior.GetSurrogateType() == typeof (CraftPartTriggerBurstBeh))
            {
                context1 = "Burst Count";   
            }
            else if (Behavior.GetSurrogateType() == typeof(CraftPartTriggerChargeBeh))
            {
                context1 = "Charge Capacity";
                context2 = "Charge Rate";
            }

            
        }
       
    }
    public class CraftPartTriggerBaseBeh : RecordQDItem
    {
        /// <summary>
        /// Throws, so a behavior without its own override stops the export at the TriggerType step
        /// instead of supplying a value.
        /// </summary>
        public virtual string GetTriggerType()
        {
            throw new Exception("DetonatorType not set");
        }

    }

    public class CraftPartTriggerSingleShotBeh : CraftPartTriggerBaseBeh
    {
        public override string GetTriggerType()
        {
            return "SingleShot";
        }
    }

    public class CraftPartTriggerFullAutoBeh : CraftPartTriggerBaseBeh
    {
        public override string GetTriggerType()
        {
            return "FullAuto";
        }
    }

    public class CraftPartTriggerSpoolBeh : CraftPartTriggerBaseBeh
    {
        /// <summary>
        /// Spool shares the FullAuto trigger type; the spool-up time field is all that sets it
        /// apart from full auto.
        /// </summary>
        FloatQDItem SpoolUpTime = new FloatQDItem();

        public override string GetTriggerType()
        {
            return "FullAuto";
        }
    }

    public class CraftPartTriggerBurstBeh : CraftPartTriggerBaseBeh
    {
        FloatQDItem BurstFireRate = new FloatQDItem();
        IntQDItem BurstCount = new IntQDItem();

        /// <summary>
        /// Burst exports as SingleShot; its burst count and fire rate live only in this behavior's
        /// own fields.
        /// </summary>
        public override string GetTriggerType()
        {
            return "SingleShot";
        }
    }

    public class CraftPartTriggerChargeBeh : CraftPartTriggerBaseBeh
    {
        FloatQDItem ChargeTime =new FloatQDItem();
        IntQDItem LaunchCount = new IntQDItem();

        BoolQDItem AutoCharge = new BoolQDItem();
        FloatQDItem AngleOffset = new FloatQDItem();

        FloatQDItem DamageMultiplier = new FloatQDItem();
        FloatQDItem HeatChargeMultiplier = new FloatQDItem();

        FloatQDItem ChargeStrengthTimeMultiplier = new FloatQDItem();

        /// <summary>
        /// The defaults are a 5-degree angle offset, damage and heat multipliers of 1.0, and a
        /// charge-strength time multiplier of 0. ChargeTime, LaunchCount and AutoCharge keep their
        /// item defaults.
        /// </summary>
        public CraftPartTriggerChargeBeh()
        {
            AngleOffset.Description = "In degrees";
            AngleOffset.DefaultValue = 5.0f;

            DamageMultiplier.Description = "How much more damage to do when fully charged";
            DamageMultiplier.DefaultValue = 1.0f;

            HeatChargeMultiplier.Description = "How much more heat to generate when charged";
            HeatChargeMultiplier.DefaultValue = 1.0f;

            ChargeStrengthTimeMultiplier.Description = "How much to scale the how it take to charge relative to how much damage to do.";
            ChargeStrengthTimeMultiplier.DefaultValue = 0f;
        }

        public override string GetTriggerType()
        {
            return "ChargeFire";
        }
    }
}
