/*
 * Defines the equipment records and the export step they share. EquipmentBase holds the common
 * fields: debug name, HUD data, use count and effects list. It also holds a hidden
 * StorableClassName that is filled at export time from GetStorableClassName, which each concrete
 * equipment type overrides to return its own class name string. Some subclasses extend the export
 * override to check values or derive fields and then defer to the base. The base stamps the class
 * name and then runs the record's own export. EquipmentTurretData is a nested record, one per
 * turret weapon kind, with its own accuracy check.
 */
using System;

using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using sharedqdlib;

namespace classlib
{
	/// <summary>
	/// Base for every equipment record. It has no Project attribute itself, and a subclass can
	/// export only if it overrides GetStorableClassName; otherwise an exception is thrown.
	/// </summary>
	public class EquipmentBase : RecordQDItem
	{
        public StringQDItem DebugName = new StringQDItem();
        /// <summary>
        /// This field is not editable and not serialized, so it never holds stored data. Its value
        /// is written only in ExportBinaryData, and its export type is set to Name in the
        /// constructor.
        /// </summary>
        StringQDItem StorableClassName = new StringQDItem();
		
		EquipmentHUD HudData = new EquipmentHUD();
        IntQDItem MaxUses = new IntQDItem();
        QuickdataReferenceQDItem EffectsList = new QuickdataReferenceQDItem( typeof(EffectsList) );

        public EquipmentBase()
        {
            StorableClassName.Editable = false;
            StorableClassName.Serialize = false;
            StorableClassName.ExportType = StringQDItem.ExportAs.Name;
            // A record gets three uses unless it overrides this value.
            MaxUses.DefaultValue = 3;
        }

        // Override to set StorableClassName to the correct value
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // This must run before the base export so the class name is in place when the fields
            // are written. Calling GetStorableClassName here is what makes a type without an
            // override fail with an exception.
            StorableClassName.SetProgrammaticValue(GetStorableClassName());
            base.ExportBinaryData(builder, typeReference);
        }

        protected virtual string GetStorableClassName()
        {
            // Reached only when a subclass has no override of its own; the exception leaves
            // ExportBinaryData before the base export is called.
            throw new Exception("Undefined Equipment type");
        }
    }

    /// <summary>
    /// Each concrete equipment type pairs a Project attribute (Equipment category, .qd extension)
    /// with an override that returns the string placed in StorableClassName.
    /// </summary>
    [Project("EquipmentGrenade", "Equipment", ".qd",
      "EquipmentGrenade (*.qd)|*.qd")]
    public class EquipmentGrenade : EquipmentBase
    {
        /// <summary>
        /// A reference limited to ProjectileData records, naming the projectile record for this
        /// grenade.
        /// </summary>
        QuickdataReferenceQDItem GrenadeProjectile = new QuickdataReferenceQDItem(typeof(ProjectileData));

        protected override string GetStorableClassName()
        {
            return "EIEquipmentGrenades";
        }
    }

    [Project("EquipmentShield", "Equipment", ".qd",
      "EquipmentShield (*.qd)|*.qd")]
    public class EquipmentShield : EquipmentBase
    {
        FloatQDItem ShieldStrength = new FloatQDItem();
        FloatQDItem ShieldRechargeDelay = new FloatQDItem();
        FloatQDItem ShieldRechargeFadeIn = new FloatQDItem();
        ParticleEffectReferenceQDItem ShieldExplosiveImpactParticleId = new ParticleEffectReferenceQDItem();
        ParticleEffectReferenceQDItem ShieldPointImpactParticleId = new ParticleEffectReferenceQDItem();

        public EquipmentShield()
        {
            // Defaults are a strength of 0.5, a recharge delay of 8.0 and a fade-in of 2.0.
            ShieldStrength.DefaultValue = 0.5;
            ShieldRechargeDelay.DefaultValue = 8.0;
            ShieldRechargeFadeIn.Description = "How long the shield takes to fade in when recharged.";
            ShieldRechargeFadeIn.DefaultValue = 2.0;
            ShieldExplosiveImpactParticleId.Description = "particle invoked by explosive damage to shield";
            ShieldPointImpactParticleId.Description = "particle invoked by point damage to shield";

        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // A strength of 0 or less, for example 0 or -1, is reported through SendExportWarning
            // with kind Error. The base export still runs afterwards in either case.
            if (ShieldStrength.GetProgrammaticValue() <= 0)
			{
				builder.SendExportWarning(this, new QDEventArgs("ShieldStrength has to be greater then 0", GetLocation(), QDEventArgs.EventKind.Error));
			}
            base.ExportBinaryData(builder, typeReference);
        }

        protected override string GetStorableClassName()
        {
            return "EIEquipmentShield";
        }
    }

    [Project("EquipmentJumpBoost", "Equipment", ".qd",
      "EquipmentJumpBoost (*.qd)|*.qd")]
    public class EquipmentJumpBoost : EquipmentBase
    {
        protected override string GetStorableClassName()
        {
            return "EIEquipmentJumpBoost";
        }
    }

    [Project("EquipmentDeployableSpawnPoint", "Equipment", ".qd",
      "EquipmentDeployableSpawnPoint (*.qd)|*.qd")]
    public class EquipmentDeployableSpawnPoint : EquipmentBase
    {
        /// <summary>
        /// Three separate prop references, one each for red, green and blue.
        /// </summary>
        ObjectReference PropRed = new ObjectReference();
        ObjectReference PropGreen = new ObjectReference();
        ObjectReference PropBlue = new ObjectReference();

        protected override string GetStorableClassName()
        {
            return "EIEquipmentDeployableSpawnPoint";
        }
    }

    [Project("EquipmentFakePickup", "Equipment", ".qd",
      "EquipmentFakePickup (*.qd)|*.qd")]
    public class EquipmentFakePickup : EquipmentBase
    {
		/// <summary>
		/// Two props, so the pickup can show a different object to friends and to foes, as the
		/// descriptions below state.
		/// </summary>
		ObjectReference FriendlyProp = new ObjectReference();
		ObjectReference EnemyProp = new ObjectReference();
        public EquipmentFakePickup()
        {
			FriendlyProp.Description = "What your friend will see.";
			EnemyProp.Description = "What your foes will see.";
		}

        protected override string GetStorableClassName()
        {
            return "EIEquipmentFakePickup";
        }
    }

    /// <summary>
    /// Shared base for the deployable pickup kinds, with no Project attribute of its own. The Ammo,
    /// Grenades and Health subclasses reuse its prop, model, skeleton and animations, and each
    /// returns its own class name.
    /// </summary>
    public class EquipmentDeployablePickup : EquipmentBase
    {
        ObjectReference PropResource = new ObjectReference();
        ModelReferenceQDItem Model = new ModelReferenceQDItem();
        SkeletonReferenceQDItem Skeleton = new SkeletonReferenceQDItem();
        AnimReferenceQDItem IdleAnim = new AnimReferenceQDItem();
        AnimReferenceQDItem PickupAnim = new AnimReferenceQDItem();

        protected override string GetStorableClassName()
        {
            return "EIEquipmentDeployablePickup";
        }
    }

    [Project("EquipmentDeployablePickupAmmo", "Equipment", ".qd",
      "EquipmentDeployablePickupAmmo (*.qd)|*.qd")]
    public class EquipmentDeployablePickupAmmo : EquipmentDeployablePickup
    {
        protected override string GetStorableClassName()
        {
            return "EIEquipmentDeployablePickupAmmo";
        }
    }

    [Project("EquipmentDeployablePickupGrenades", "Equipment", ".qd",
      "EquipmentDeployablePickupGrenades (*.qd)|*.qd")]
    public class EquipmentDeployablePickupGrenades : EquipmentDeployablePickup
    {
        protected override string GetStorableClassName()
        {
            return "EIEquipmentDeployablePickupGrenades";
        }
    }

    [Project("EquipmentDeployablePickupHealth", "Equipment", ".qd",
      "EquipmentDeployablePickupHealth (*.qd)|*.qd")]
    public class EquipmentDeployablePickupHealth : EquipmentDeployablePickup
    {
        protected override string GetStorableClassName()
        {
            return "EIEquipmentDeployablePickupHealth";
        }
    }

    [Project("EquipmentDisguise", "Equipment", ".qd",
      "EquipmentDisguise (*.qd)|*.qd")]
    public class EquipmentDisguise : EquipmentBase
    {
        FloatQDItem Duration = new FloatQDItem();
        FloatQDItem RechargeRate = new FloatQDItem();
        FloatQDItem TransitionTimeEnter = new FloatQDItem();
        FloatQDItem DissolveTimeEnter = new FloatQDItem();
        FloatQDItem TransitionTimeExit = new FloatQDItem();
        FloatQDItem DissolveTimeExit = new FloatQDItem();
        FloatQDItem CooldownTime = new FloatQDItem();
        ParticleEffectReferenceQDItem TransitionEnterEffect = new ParticleEffectReferenceQDItem();
        ParticleEffectReferenceQDItem TransitionExitEffect = new ParticleEffectReferenceQDItem();
		

        public EquipmentDisguise()
        {
            // Defaults are a duration of 30, a recharge rate of 5, an enter transition of 2 with a
            // dissolve of 1, an exit transition of 1 with a dissolve of 0, and a cooldown of 5.0.
            Duration.Description = "How long the effect can last";
            Duration.DefaultValue = 30;
            RechargeRate.Description = "Quickly or Slowly it recharges";
            RechargeRate.DefaultValue = 5;
            TransitionTimeEnter.Description = "How long it takes to transition between normal outfit and disguise.";
            TransitionTimeEnter.DefaultValue = 2;
            DissolveTimeEnter.Description = "How long the dissolve effect lasts when entering disguise.";
            DissolveTimeEnter.DefaultValue = 1;
            TransitionTimeExit.Description = "How long it takes to transition between disguise and and normal outfit";
            TransitionTimeExit.DefaultValue = 1;
            DissolveTimeExit.Description = "How long the dissolve effect lasts when exiting disguise.";
            DissolveTimeExit.DefaultValue = 0;
            TransitionEnterEffect.Description = "Effect to play when enabling a disguise. Setting the effect here ensures that it will be set up to minimize lag.";
            TransitionExitEffect.Description = "Effect to play when disabling a disguise. Setting the effect here ensures that it will be set up to minimize lag.";
			CooldownTime.Description = "How long it takes before you can use a disguise again when you've been revealed.";
			CooldownTime.DefaultValue = 5.0;
        }

        protected override string GetStorableClassName()
        {
            return "EIEquipmentDisguise";
        }
    }

    [Project("EquipmentTurret", "Equipment", ".qd",
      "EquipmentTurret (*.qd)|*.qd")]
    public class EquipmentTurret : EquipmentBase
    {
        ModelReferenceQDItem ModelId = new ModelReferenceQDItem();
        /// <summary>
        /// This field is hidden from editing and from serialization. ExportBinaryData derives it
        /// from ModelId on every export, so it follows the model's file name.
        /// </summary>
        ObjectReference ObjectId = new ObjectReference();
        ParticleEffectReferenceQDItem PreUseHUDFX = new ParticleEffectReferenceQDItem();
        TextureReferenceQDItem BlueDiffuse = new TextureReferenceQDItem();
		FloatQDItem MaxHealth = new FloatQDItem();
        BoolQDItem DieWithOwner = new BoolQDItem();
        SoundReferenceQDItem MoveStart = new SoundReferenceQDItem();
        SoundReferenceQDItem MoveLoop = new SoundReferenceQDItem();
        SoundReferenceQDItem MoveStop = new SoundReferenceQDItem();
		/// <summary>
		/// One tuning block per turret weapon kind, each starting from the EquipmentTurretData
		/// defaults.
		/// </summary>
		EquipmentTurretData LauncherTurretData = new EquipmentTurretData();
		EquipmentTurretData MultiLauncherTurretData = new EquipmentTurretData();
		EquipmentTurretData RifleTurretData = new EquipmentTurretData();
		EquipmentTurretData BeamTurretData = new EquipmentTurretData();
		EquipmentTurretData PulseTurretData = new EquipmentTurretData();

		public EquipmentTurret()
		{
			// MaxHealth defaults to 0.5, and DieWithOwner defaults to true.
			MaxHealth.DefaultValue = 0.5;
			DieWithOwner.DefaultValueBool = true;
			ObjectId.Editable = false; ObjectId.Serialize = false;
		}

        protected override string GetStorableClassName()
        {
            return "EIEquipmentTurret";
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // Copies the model's file name into the hidden object reference, as a string, before
            // the base export writes the record. A model chosen in ModelId therefore always
            // becomes ObjectId's value at export.
            ObjectId.SetProgrammaticValueByString(ModelId.GetProgrammaticValueFileName());
            base.ExportBinaryData(builder, typeReference);
        }
	}

	/// <summary>
	/// Per-weapon turret settings. AccuracyMultiplier is the only field checked at export.
	/// </summary>
	public class EquipmentTurretData : RecordQDItem
	{
		FloatQDItem     DamageMultiplier = new FloatQDItem();
		FloatQDItem     AccuracyMultiplier = new FloatQDItem();
		BoolQDItem      UseOTSAccuracy = new BoolQDItem();
		BoolQDItem      UseMovmentAccuracy = new BoolQDItem();
		FloatQDItem     AimAngle = new FloatQDItem();
		FloatQDItem     MaxRange = new FloatQDItem();
        FloatQDItem     FireStartDelay = new FloatQDItem();
        FloatQDItem		AmmoCapacityMultiplier = new FloatQDItem();
        FloatQDItem		ReloadTimeMultiplier = new FloatQDItem();

		public EquipmentTurretData()
		{
			// The damage multiplier starts at 0.5, while the accuracy, ammo capacity and reload
			// time multipliers start at 1.0.
			DamageMultiplier.DefaultValue = 0.5;
            AimAngle.DefaultValue = 0.78625f;
            MaxRange.Description = "The max range will the smaller of this, and the guns actual range";
            MaxRange.DefaultValue = 100.0f;
            FireStartDelay.Description = "Time between detect and fire.";
            FireStartDelay.DefaultValue = 1.0;
            AccuracyMultiplier.Description = "Multiple the accuracy.";
            AccuracyMultiplier.DefaultValue = 1.0;
            UseOTSAccuracy.DefaultValueBool = true;
            UseMovmentAccuracy.DefaultValueBool = false;
			AmmoCapacityMultiplier.DefaultValue = 1.0f;
			ReloadTimeMultiplier.DefaultValue = 1.0f;
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // A value of zero or less raises an Error-kind export warning, but the base call still
            // exports the record.
            if (AccuracyMultiplier.GetProgrammaticValue() <= 0)
			{
				builder.SendExportWarning(this, new QDEventArgs("AccuracyMultiplier must be > 0.0f", GetLocation(), QDEventArgs.EventKind.Error));
			}
            base.ExportBinaryData(builder, typeReference);
        }
    }
}
