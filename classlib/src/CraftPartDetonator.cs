/*
 * Defines a detonator craft part whose behavior is a polymorphic sub-record drawn from subclasses
 * of CraftPartDetonatorBaseBeh, each of which reports its own detonator type string. DetonatorType
 * is hidden from editing and saving, and it gets its value only at export, copied from the chosen
 * behavior just before the base export runs. Context names come from the base part, and the first
 * one is replaced when the behavior is the timer type. The on-contact, timer, manual and proximity
 * behaviors carry only the fields their kind needs.
 */
using System;

using Quickdata;
using Quickdata.Validation;
using Quickdata.Types.Converter;
using Quickdata.Types.Loader;
using Quickdata.Types.Saver;
using Quickdata.Types.Grammar.Attributes;
using Quickdata.Types.Exceptions;
using Quickdata.Components;
using Quickdata.Components.Collections;
using Quickdata.Components.ResourceReferences;
using Quickdata.Types;
using Quickdata.Types.Resources;
using Quickdata.Serialize;
using Quickdata.Unions;
using Quickdata.Resources;
using Quickdata.Path;
using Quickdata.Utility.ListSelector;
using Quickdata.Instancing;
using Quickdata.Instancing.ComponentInterface;

using Quickdata.Engine;

using Quickdata.Export;


namespace classlib {
    [Project("CraftPartDetonator", "CraftParts", ".qd", "CraftPartDetonator (*.qd)|*.qd")]
    public class CraftPartDetonator : CraftPartBase {
        /// <summary>
        /// The enum's choices are read from CraftPartDetonatorTypes.enum, and the behavior strings
        /// such as "DET_Timer" are the values written into it.
        /// </summary>
        private EnumFromFileQDItem DetonatorType = new EnumFromFileQDItem("CraftPartDetonatorTypes.enum", true);
        private PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof(CraftPartDetonatorBaseBeh));

        public CraftPartDetonator() {
            // Since DetonatorType is neither editable nor serialized, a value it holds comes only
            // from SetProgrammaticValue during export.
            DetonatorType.Editable = false;
            DetonatorType.Serialize = false;
            // The base behavior's GetDetonatorType throws, so an export with the base type itself
            // selected would fail at the cast-and-call in ExportBinaryData.
            Behavior.DerivedTypesOnly = true;
        }

        /// <summary>
        /// Fixed slot string for every detonator, whatever behavior is chosen.
        /// </summary>
        protected override string GetSlotType() {
            return "WEAPON_SLOTS_Detonator";
        }

        /// <summary>
        /// The detonator type is written into DetonatorType before the base export runs, so the
        /// exported data carries the string of the behavior selected at that moment. With no
        /// behavior chosen, an error is reported and the export goes on.
        /// </summary>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference) {
            // With no behavior set, DetonatorType is not updated and keeps whatever value it
            // already had when the base export writes it.
            if (Behavior.GetSurrogateData() == null) {
                builder.SendExportWarning(this, new QDEventArgs("Behavior Type not set. You need to set the field, or wait for a new build for this quickdata to properly work.", Behavior.GetLocation(), QDEventArgs.EventKind.Error));
            } else {
                DetonatorType.SetProgrammaticValue(((CraftPartDetonatorBaseBeh)Behavior.GetSurrogateData()).GetDetonatorType());
            }
            base.ExportBinaryData(builder, typeReference);
        }

        /// <summary>
        /// The Timer context applies only when the surrogate type is exactly
        /// CraftPartDetonatorTimerBeh. Proximity, which also has a Timeout, keeps the base names,
        /// and context2 is never changed here.
        /// </summary>
        protected override void GetContextNames(out string context1, out string context2) {
            base.GetContextNames(out context1, out context2);
            if (Behavior.GetSurrogateType() == typeof(CraftPartDetonatorTimerBeh)) {
                context1 = "Timer";
            }
        }
    }

    /// <summary>
    /// Common type for the polymorphic Behavior field. Subclasses must override GetDetonatorType,
    /// because the base version throws.
    /// </summary>
    public class CraftPartDetonatorBaseBeh : RecordQDItem {
        public virtual string GetDetonatorType() {
            throw new System.Exception("DetonatorType not set");
        }
    }

    public class CraftPartDetonatorOnContactBeh : CraftPartDetonatorBaseBeh {
        public override string GetDetonatorType() {
            return "DET_OnContact";
        }
    }

    public class CraftPartDetonatorTimerBeh : CraftPartDetonatorBaseBeh {
        private FloatQDItem Timeout = new FloatQDItem();

        public override string GetDetonatorType() {
            return "DET_Timer";
        }
    }

    public class CraftPartDetonatorManualBeh : CraftPartDetonatorBaseBeh {
        public override string GetDetonatorType() {
            return "DET_Manual";
        }
    }

    /// <summary>
    /// Detonates when something comes within Distance, with timing scaled by the two multipliers.
    /// </summary>
    public class CraftPartDetonatorProximityBeh : CraftPartDetonatorBaseBeh {
        private FloatQDItem Distance = new FloatQDItem();
        private FloatQDItem Timeout = new FloatQDItem();
        private FloatQDItem DistanceTimeMultiplier = new FloatQDItem();
        private FloatQDItem BeepTimeMultipler = new FloatQDItem();

        public CraftPartDetonatorProximityBeh() {
            // Timeout starts at 2 and the multipliers at 20 and 4, while Distance has no default.
            Timeout.DefaultValue = 2;
            DistanceTimeMultiplier.Description = "Scales the effect of being closer to the proxy mine, it will explode faster.";
            DistanceTimeMultiplier.DefaultValue = 20;
            BeepTimeMultipler.Description = "Scales the effect of of how often the proxy mine beeps.";
            BeepTimeMultipler.DefaultValue = 4;
        }

        public override string GetDetonatorType() {
            return "DET_Proximity";
        }
    }
}
