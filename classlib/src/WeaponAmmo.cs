/*
 * Describes a weapon's ammunition as nested records. WeaponAmmo holds a surface type, an ammo type
 * enum and a WeaponMagazine. WeaponMagazine is a union whose three members are the heat, clip and
 * single-round magazine records. Each constructor only fills in editor descriptions and default
 * values, so the way the fields nest is the whole structure.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Project;

namespace classlib
{
    public class WeaponAmmo : RecordQDItem 
    {
        SurfaceTypeEnum surfaceType = new SurfaceTypeEnum();

        /// <summary>
        /// Values come from the named enum file. The constructor links this item to an enum in a
        /// header through SetEnumTranslator and defaults it to the undefined entry.
        /// </summary>
        EnumFromFileQDItem ammoType = new EnumFromFileQDItem( "AmmoType.enum", true );
        WeaponMagazine magazine = new WeaponMagazine();

		public WeaponAmmo( )
		{
			surfaceType.Description = "The surface type of the projectile that is fired by the weapon.  This value is used by the contact event system.";
			surfaceType.DefaultValue = "Default";

			ammoType.SetEnumTranslator( "weapontypes.h", "EAmmoType" );
			ammoType.Description		= "The type of ammo used by this weapon.  This should be a unique value per weapon.";
			ammoType.DefaultValue		= "AMMO_TYPE_Undefined";
		}
	}

	/// <summary>
	/// Union of the three magazine kinds. Each member is created here and given only a description,
	/// so its defaults come from its own constructor.
	/// </summary>
	public class WeaponMagazine : UnionQDItem
	{
		MagazineHeat heat		= new MagazineHeat();
		MagazineClip clip		= new MagazineClip();
		MagazineSingle single	= new MagazineSingle();

		public WeaponMagazine( )
		{
			heat.Description	= "Heat and energy based weapons use this type of magazine.";
			clip.Description	= "Weapons that load rounds via a clip use this type of magazine.";
			single.Description	= "Weapons that load rounds individually use this type of magazine.";
		}
	}

	/// <summary>
	/// Magazine for rounds loaded one at a time. It holds a capacity that defaults to 10, plus a
	/// loop animation and an end animation that have descriptions but no defaults.
	/// </summary>
	public class MagazineSingle : RecordQDItem
	{
		IntQDItem maxRounds					= new IntQDItem();
		AnimReferenceQDItem reloadAnimLoop	= new AnimReferenceQDItem();
        AnimReferenceQDItem reloadAnimEnd	= new AnimReferenceQDItem();

		public MagazineSingle( )
		{
			maxRounds.Description = "The maximum number of rounds the weapon can store at once.";
			maxRounds.DefaultValue = 10;

			reloadAnimLoop.Description = "A looping reload animation.  This is used for weapons with individually loaded rounds, such as a shotgun.";
			reloadAnimEnd.Description = "The reload end animation.  This completes the reload sequence for weapons with individually loaded rounds.";
		}
	}

	/// <summary>
	/// Clip magazine with one setting, the clip capacity, which defaults to 10 rounds like
	/// MagazineSingle's capacity.
	/// </summary>
	public class MagazineClip : RecordQDItem
	{
		IntQDItem clipSize = new IntQDItem();

		public MagazineClip( )
		{
			clipSize.Description	= "How many rounds the weapon's clip can hold.";
			clipSize.DefaultValue	= 10;
		}
	}

	/// <summary>
	/// Heat and energy magazine. Heat and cooldown values are floats, while energy per shot and
	/// energy capacity are integers. Normal shots and overheats have separate cooldowns: a 0.75 s
	/// delay then 0.25 per second, against a 3.0 s delay then 0.5 per second.
	/// </summary>
	public class MagazineHeat : RecordQDItem
	{
		FloatQDItem heatGenerated				= new FloatQDItem();
		IntQDItem energyUsed					= new IntQDItem();
		IntQDItem maxEnergy						= new IntQDItem();

		FloatQDItem coolDownDelayAfterShot		= new FloatQDItem();
		FloatQDItem coolDownSpeed				= new FloatQDItem();
		FloatQDItem overheatDuration			= new FloatQDItem();
		FloatQDItem overheatCoolDownSpeed		= new FloatQDItem();

		public MagazineHeat( )
		{
			heatGenerated.Description			= "How much heat the weapon generates for every shot that it fires.";
			heatGenerated.DefaultValue			= 0.1f;

			energyUsed.Description				= "How much energy is used each time the weapon is fired.  This value is only valid for heat based weapons.";
			energyUsed.DefaultValue				= 3;

			maxEnergy.Description				= "How much energy the gun can hold.";
			maxEnergy.DefaultValue				= 100;

			coolDownDelayAfterShot.Description = "How long to wait, in seconds, before cooling down after being fired.";
			coolDownDelayAfterShot.DefaultValue = 0.75f;
			
			coolDownSpeed.Description			= "How much heat gets removed every second when cooling down after a shot.";
			coolDownSpeed.DefaultValue			= 0.25f;

			overheatDuration.Description		= "How long to wait, in seconds, before cooling down after overheating.";
			overheatDuration.DefaultValue		= 3.0f;

			overheatCoolDownSpeed.Description	= "How much heat gets removed every second when cooling down after an overheat.";
			overheatCoolDownSpeed.DefaultValue	= 0.5f;
		}
	}
}
