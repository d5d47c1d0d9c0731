/*
 * Defines the weapon tuning record and two records nested in it. DamageFlags is the only type here
 * with behaviour: at export it combines two enum selections into one integer field that cannot be
 * edited or serialized, so that field is filled in during export. WeaponTuning holds the firing,
 * range, reload, spin, movement, zoom camera and spread settings, plus a WeaponKickback record for
 * recoil and rumble. Its constructor, like WeaponKickback's, only sets descriptions and defaults.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Engine;
using Quickdata.Export;
using Quickdata.Project;

namespace classlib
{
	/// <summary>
	/// The two enum items are the editable inputs but are not exported themselves. damageFlags
	/// carries their combined value as a long integer.
	/// </summary>
	public class DamageFlags : RecordQDItem
	{
		EnumFromFileQDItem damageFlagType		= new EnumFromFileQDItem( "DamageFlagsType.enum", true );
		EnumFromFileQDItem damageFlagPayload	= new EnumFromFileQDItem( "DamageFlagsPayload.enum", true );
		IntQDItem damageFlags					= new IntQDItem();

		public DamageFlags( )
			: base( )
		{
			damageFlagType.Export						= false;
			damageFlagPayload.Export					= false;

			// Hidden from editing and serialization because ExportBinaryData overwrites it from
			// the two enums whenever both are set.
			damageFlags.Editable						= false;
			damageFlags.Serialize						= false;

			damageFlags.IntegralType					= IntQDItem.IntegerType.LONG;
		}

        /// <summary>
        /// Adds both enum files as export dependencies. It then either reports an error or stores
        /// the combined value, and in both cases it finishes with the base export.
        /// </summary>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            builder.AddFileDependency( damageFlagType.FileName );
            builder.AddFileDependency( damageFlagPayload.FileName );

            // A zero integer value in either enum counts as unset. In that case an ERROR-kind
            // event is sent through SendExportWarning, damageFlags keeps whatever value it already
            // held, and the base export still runs.
            if (damageFlagType.GetIntegerValue() == 0 ||
                damageFlagPayload.GetIntegerValue() == 0)
            {
				builder.SendExportWarning(this, new QDEventArgs("damageFlagType and damageFlagPayload must be set", GetLocation(), QDEventArgs.EventKind.ERROR));
            }
            else
            {
                // The two values are combined by addition, not by bitwise OR. For example, a type
                // of 4 and a payload of 2 store 6. If both had the value 4, the sum would be 8,
                // where an OR would give 4.
                damageFlags.SetProgrammaticValue(damageFlagType.GetIntegerValue() + damageFlagPayload.GetIntegerValue());
            }

            // Called last, so anything the base export does with the record's items happens after
            // damageFlags has been updated.
            base.ExportBinaryData(builder, typeReference);
        }
    }

    /// <summary>
    /// Holds the per-weapon firing settings. triggerType reads its values from an enum file
    /// translated against a header, like the weapon and ammo enums, and defaults to SingleShot.
    /// </summary>
    public class WeaponTuning : RecordQDItem
    {
        EnumFromFileQDItem triggerType = new EnumFromFileQDItem( "TriggerType.enum", true );

        FloatQDItem shotDelay = new FloatQDItem();
        FloatQDItem shotDamage = new FloatQDItem();
        DamageFlags damageFlags = new DamageFlags( );

        /// <summary>
        /// The range defaults rise from 25 to 50 to 500. Per the descriptions, targets within 25
        /// take 1.5 times shotDamage, so the default 0.15 becomes 0.225.
        /// </summary>
        FloatQDItem minRangeDamageScale = new FloatQDItem();
        FloatQDItem minRange = new FloatQDItem();
        FloatQDItem midRange = new FloatQDItem();
        FloatQDItem maxRange = new FloatQDItem();

        FloatQDItem reloadDuration = new FloatQDItem();

        FloatQDItem spinUpTime = new FloatQDItem();
        FloatQDItem spinDownTime = new FloatQDItem();

        FloatQDItem fireTurnRateScale = new FloatQDItem();
        FloatQDItem fireMoveRateScale = new FloatQDItem();

        /// <summary>
        /// The zoom scales apply while the left trigger is held. By default they cut turning to
        /// 0.5833 and movement to 0.666 of normal.
        /// </summary>
        FloatQDItem zoomFOV = new FloatQDItem();
        FloatQDItem zoomTurnRateScale = new FloatQDItem();
        FloatQDItem zoomMoveRateScale = new FloatQDItem();

        /// <summary>
        /// Camera positions for zoom, chosen by look direction. All three share x = -2.125 and
        /// differ only in y and z.
        /// </summary>
        Vector3DQDItem zoomCameraOffsetNeutral = new Vector3DQDItem();
        Vector3DQDItem zoomCameraOffsetDown = new Vector3DQDItem();
        Vector3DQDItem zoomCameraOffsetUp = new Vector3DQDItem();

        WeaponKickback weaponKickback		= new WeaponKickback( );

		/// <summary>
		/// Spread angles for over-the-shoulder and hip aiming. OTS defaults to an angle of 0, and
		/// hip to 0.05.
		/// </summary>
		FloatQDItem OTSSpreadAngle			= new FloatQDItem();
		FloatQDItem HipSpreadAngle			= new FloatQDItem();

		/// <summary>
		/// The shotgun fields get defaults but no descriptions. The minimum angle default, 0.174,
		/// is below the maximum, 0.523.
		/// </summary>
		FloatQDItem ShotGunPullBackDist		= new FloatQDItem();

		FloatQDItem ShotGunMinAngle			= new FloatQDItem();
		FloatQDItem ShotGunMaxAngle			= new FloatQDItem();

		public WeaponTuning( )
			: base( )
		{
			triggerType.SetEnumTranslator( "weapontypes.h", "ETriggerType" );
			triggerType.Description = "How the weapon fires whenever its trigger is pulled.";
			triggerType.DefaultValue = "SingleShot";

			shotDelay.Description = "How long to wait, in seconds, before allowing another shot to be fired.";
			shotDelay.DefaultValue = 0.25f;

			shotDamage.Description = "How much damage each shot deals.";
			shotDamage.DefaultValue = 0.15f;

			minRangeDamageScale.Description = "A multiplier applied to shot damage on all targets within minRange.";
			minRangeDamageScale.DefaultValue = 1.5f;

			minRange.Description = "The range at which the weapon will begin to deal bonus damage.  This simulates damage at \"point blank\" range.";
			minRange.DefaultValue = 25.0f;

			midRange.Description = "The range at which the weapon will deal default damage.";
			midRange.DefaultValue = 50.0f;

			maxRange.Description = "The maximum distance at which the weapon can be used to damage a target.";
			maxRange.DefaultValue = 500.0f;

			reloadDuration.Description = "How long, in seconds, a reload should take.  Use a value of 0 to use the length of the reload animation.";
			reloadDuration.DefaultValue = 0.0f;

			spinUpTime.Description = "How long, in seconds, it takes after trigger pull before the weapon may be fired.";
			spinUpTime.DefaultValue = 0.0f;

			spinDownTime.Description = "How long, in seconds, it takes for the weapon to spin to come to rest after being fired.";
			spinDownTime.DefaultValue = 0.0f;

			fireTurnRateScale.Description = "A multiplier on how quickly the player can turn while firing the weapon.";
			fireTurnRateScale.DefaultValue = 1.0f;

			fireMoveRateScale.Description = "A multiplier on how quickly the player can move while firing the weapon.";
			fireMoveRateScale.DefaultValue = 1.0f;

			zoomFOV.Description = "What FOV to use whenever the Left Trigger is held.";
			zoomFOV.DefaultValue = 60.0f;

			zoomTurnRateScale.Description = "A multiplier applied to the default turn speed whenever the Left Trigger is held.";
			zoomTurnRateScale.DefaultValue = 0.5833f;

			zoomMoveRateScale.Description = "A multiplier applied to the default movement speed whenever the Left Trigger is held.";
			zoomMoveRateScale.DefaultValue = 0.666f;

			zoomCameraOffsetNeutral.Description = "The camera's position whenever the Left Trigger is held, and the player is looking straight ahead.";
			zoomCameraOffsetNeutral.x.DefaultValue = -2.125f;
			zoomCameraOffsetNeutral.y.DefaultValue = 5.36f;
			zoomCameraOffsetNeutral.z.DefaultValue = -2.2f;

			zoomCameraOffsetUp.Description = "The camera's position whenever the Left Trigger is held, and the player is looking up at the sky.";
			zoomCameraOffsetUp.x.DefaultValue = -2.125f;
			zoomCameraOffsetUp.y.DefaultValue = 3.4f;
			zoomCameraOffsetUp.z.DefaultValue = 1.25f;

			zoomCameraOffsetDown.Description = "The camera's position whenever the Left Trigger is held, and the player is looking down at the ground.";
			zoomCameraOffsetDown.x.DefaultValue = -2.125f;
			zoomCameraOffsetDown.y.DefaultValue = 4.0f;
			zoomCameraOffsetDown.z.DefaultValue = -6.0f;

			weaponKickback.Description = "Data to control the kickback/recoil of the weapon when it is fired.";

			OTSSpreadAngle.Description = "Angle to shoot within when viewing via ots";
			OTSSpreadAngle.DefaultValue = 0;

			HipSpreadAngle.Description = "Angle to shoot within when viewing without ots";
			HipSpreadAngle.DefaultValue = 0.05f;

			ShotGunPullBackDist.DefaultValue = 0.0f;

			ShotGunMinAngle.DefaultValue = 0.174f;
			ShotGunMaxAngle.DefaultValue = 0.523f;
		}
	}

	/// <summary>
	/// Recoil and rumble settings. Per-shot heading and pitch both default to 0.001. Per the
	/// descriptions, the caps of 0.035 and 0.0698 apply only when clampKickback is true, and it
	/// defaults to false.
	/// </summary>
	public class WeaponKickback : RecordQDItem
	{
		FloatQDItem maxHeading		= new FloatQDItem();
		FloatQDItem perShotHeading	= new FloatQDItem();
		FloatQDItem maxPitch		= new FloatQDItem();
		FloatQDItem perShotPitch	= new FloatQDItem();
		FloatQDItem recoverRate		= new FloatQDItem();

		BoolQDItem clampKickback	= new BoolQDItem();

		FloatQDItem rumbleIntensity = new FloatQDItem();
		FloatQDItem rumbleLifetime	= new FloatQDItem();

		public WeaponKickback( )
			: base( )
		{
			maxHeading.Description		= "The maximum heading offset that kickback may generate.  This is only used if clampKickback is set to true.";
			maxHeading.DefaultValue		= 0.035f;

			perShotHeading.Description	= "The maximum heading offset generated by a single shot.";
			perShotHeading.DefaultValue	= 0.001f;

			maxPitch.Description		= "The maximum pitch offset that kickback may generate.  This is only used if clampKickback is set to true.";
			maxPitch.DefaultValue		= 0.0698f;

			perShotPitch.Description	= "The maximum pitch offset generated by a single shot.";
			perShotPitch.DefaultValue	= 0.001f;

			recoverRate.Description		= "The rate at which the gun will center itself when not being fired.";
			recoverRate.DefaultValue	= 8.0f;

			clampKickback.Description	= "Determines if the amount of kickback generated by the gun is limited.  Set to true to limit the gun's kickback.";
			clampKickback.DefaultValue	= "false";

			rumbleIntensity.Description		= "The strength of the rumble whenever the weapon is shot.  0 represents no rumble, and 1 represents maximum intensity.";
			rumbleIntensity.DefaultValue	= 0.15f;

			rumbleLifetime.Description		= "The lifetime of the rumble, in seconds.";
			rumbleLifetime.DefaultValue		= 0.0333f;
		}
	}
}
