/*
 * Defines the root weapon record, which the Project attribute marks with a display name, a
 * category, the .qd extension and a file dialog filter. It gathers the type enums, display text,
 * references to projectile, tracer and reticle records, the nested model, tuning, ammo, VFX, sound
 * and animation records, and a list of upgrades. The constructor sets descriptions, the enum
 * translators and the enum defaults.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Project;

namespace classlib
{
    [Project( "Bro Weapon Data", "Weapons", ".qd", "Bro Weapon Quickdata (*.qd)|*.qd" )]
    public class WeaponData : RecordQDItem
    {
        EnumFromFileQDItem weaponType = new EnumFromFileQDItem( "WeaponType.enum", true );
        /// <summary>
        /// Uses the same enum file and translator as weaponType, and both default to the undefined
        /// entry.
        /// </summary>
        EnumFromFileQDItem altFireWeaponType = new EnumFromFileQDItem("WeaponType.enum", true);
        /// <summary>
        /// Declared as the UnionQDItem base type but built as a WeaponClass. Only its description
        /// is set here.
        /// </summary>
        UnionQDItem weaponClass = new WeaponClass( );

        StringQDItem name = new StringQDItem();
        StringQDItem description = new StringQDItem();
        TextureReferenceQDItem thumbnail256 = new TextureReferenceQDItem();

        QuickdataReferenceQDItem projectile = new QuickdataReferenceQDItem( typeof( ProjectileData ) );
        /// <summary>
        /// Two references to the same TracerData record type. Per their descriptions, one is for
        /// shots by the local player and the other is for shots by a reflection.
        /// </summary>
        QuickdataReferenceQDItem tracer = new QuickdataReferenceQDItem( typeof( TracerData ) );
        QuickdataReferenceQDItem tracerReflection = new QuickdataReferenceQDItem(typeof(TracerData));
        /// <summary>
        /// The reticle reference gets no description in the constructor.
        /// </summary>
        QuickdataReferenceQDItem reticle = new QuickdataReferenceQDItem(typeof(ReticleData));

        WeaponModel model = new WeaponModel( );
        WeaponTuning tuning = new WeaponTuning( );
        WeaponAmmo ammo = new WeaponAmmo( );
        WeaponVFX vfx = new WeaponVFX( );
        WeaponSounds weaponSounds = new WeaponSounds();

        LocoAnims locoAnims = new LocoAnims( );
        WeaponAnims anims = new WeaponAnims( );

        /// <summary>
        /// Each element is a polymorphic item bound to BaseUpgrade. The constructor sets
        /// DerivedTypesOnly on the template passed in here.
        /// </summary>
        VectorQDItem upgrades = new VectorQDItem( new PolymorphicQDItem( typeof( BaseUpgrade ) ) );

		public WeaponData( )
			: base( )
		{
			name.Description = "The display name for the weapon.";
			description.Description = "A brief description of this weapon.";

			thumbnail256.Description = "A 256x256 thumbnail for the weapon.";

			weaponType.SetEnumTranslator( "weapontypes.h", "EWeaponType" );
			weaponType.Description		= "What type of weapon this is.";
			weaponType.DefaultValue		= "WEAPON_TYPE_Undefined";

			altFireWeaponType.SetEnumTranslator("weapontypes.h", "EWeaponType");
			altFireWeaponType.Description = "If alt fire is selected, it becomes this weapon";
			altFireWeaponType.DefaultValue = "WEAPON_TYPE_Undefined";

			weaponClass.Description		= "What C++ class to use for this weapon.";

			projectile.Description		= "The projectile that this weapon fires.";
			tracer.Description			= "The tracer that this weapon fires whenever fired by the local player.";
			tracerReflection.Description = "The tracer that this weapon fires whenever fired by a reflection.";

			upgrades.ChildTemplate.DerivedTypesOnly = true;
		}
	}
}
