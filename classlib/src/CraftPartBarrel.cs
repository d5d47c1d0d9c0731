/*
 * Describes a barrel craft part as a record of tunable values. It holds range bands with a
 * close-range damage multiplier, and headshot, ammo speed and kickback recovery multipliers. It
 * also holds a list of attachment strings, a list of integer bones, and a Behavior slot for one of
 * the barrel behavior subclasses. The constructor fills in descriptions and defaults, and
 * GetSlotType ties the part to its weapon slot string.
 */
using System;
using System.Windows.Forms;
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [Project("CraftPartBarrel", "CraftParts", ".qd", "CraftPartBarrel (*.qd)|*.qd", null)]
    public class CraftPartBarrel : CraftPartBase
    {
       

        /// <summary>
        /// Holds an instance of a CraftPartBarrelBaseBeh subclass (standard, spread or silenced);
        /// the constructor sets DerivedTypesOnly on it.
        /// </summary>
        PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof (CraftPartBarrelBaseBeh));

        /// <summary>
        /// Per the descriptions and defaults, shot damage is scaled by 1.5 inside MinRange (25), is
        /// plain damage at MidRange (50), and ends past MaxRange (500).
        /// </summary>
        FloatQDItem MinRangeDamageScale = new FloatQDItem();
        FloatQDItem MinRange = new FloatQDItem();
        FloatQDItem MidRange = new FloatQDItem();
        FloatQDItem MaxRange = new FloatQDItem();

        FloatQDItem HeadShotMultiplier = new FloatQDItem();

        FloatQDItem AmmoSpeedMultiplier = new FloatQDItem();
        FloatQDItem KickBackRecoverRateMultiplier = new FloatQDItem();

        VectorQDItem BarrelAttachments = new VectorQDItem(new StringQDItem());
        VectorQDItem BonesToHideOnLowAmmo = new VectorQDItem(new IntQDItem());

        


        /// <summary>
        /// The cast of BarrelAttachments.ChildTemplate to StringQDItem holds only because the
        /// vector was built with a StringQDItem template; a different template type would make that
        /// cast throw.
        /// </summary>
        public CraftPartBarrel()
        {

            ((StringQDItem)BarrelAttachments.ChildTemplate).ExportType = StringQDItem.ExportAs.String;

            Behavior.DerivedTypesOnly = true;
            
            MinRangeDamageScale.Description = "A multiplier applied to shot damage on all targets within minRange.";
            MinRangeDamageScale.DefaultValue = 1.5f;

            MinRange.Description = "The range at which the weapon will begin to deal bonus damage.  This simulates damage at \"point blank\" range.";
            MinRange.DefaultValue = 25.0f;

            MidRange.Description = "The range at which the weapon will deal default damage.";
            MidRange.DefaultValue = 50.0f;

            MaxRange.Description = "The maximum distance at which the weapon can be used to damage a target.";
            MaxRange.DefaultValue = 500.0f;

            HeadShotMultiplier.DefaultValue = 1f;
            KickBackRecoverRateMultiplier.DefaultValue = 1f;

            AmmoSpeedMultiplier.Description = "Scales the speeds of the ammo it fires, (pulse/rockets)";
            AmmoSpeedMultiplier.DefaultValue = 1f;
        }

        protected override string GetSlotType()
        {
            return "WEAPON_SLOTS_Barrel";
        }

    }

    public class CraftPartBarrelBaseBeh : RecordQDItem
    {
    }

    public class CraftPartBarrelStandardBeh : CraftPartBarrelBaseBeh
    {

    }

    public class CraftPartBarrelSpreadBeh : CraftPartBarrelBaseBeh
    {
        /// <summary>
        /// Only the spread behavior carries extra values; standard and silenced add no fields and
        /// differ only by type. Its constructor sets MinAngle below MaxAngle, eight decals, no
        /// pull-back, and burst range and damage modifiers of 1.0.
        /// </summary>
        FloatQDItem PullBackDist = new FloatQDItem();

        FloatQDItem MinAngle = new FloatQDItem();
        FloatQDItem MaxAngle = new FloatQDItem();

        IntQDItem Decals = new IntQDItem();

        // Burst
        FloatQDItem BurstRangeModifier = new FloatQDItem();
        FloatQDItem BurstDamageModifier = new FloatQDItem();

        public CraftPartBarrelSpreadBeh()
        {
            MinAngle.DefaultValue = 0.174f;
            MaxAngle.DefaultValue = 0.523f;

            Decals.DefaultValue = 8;

            PullBackDist.DefaultValue = 0.0f;

            BurstRangeModifier.DefaultValue = 1.0f;
            BurstDamageModifier.DefaultValue = 1.0f;
        }
    }
    
    public class CraftPartBarrelSilencedBeh : CraftPartBarrelBaseBeh
    {
      
    }

}
