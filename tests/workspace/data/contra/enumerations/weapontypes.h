// Weapon enums shared by the game code and the data.
enum EWeaponType { WEAPON_TYPE_Undefined, WEAPON_TYPE_Rifle, WEAPON_TYPE_CustomRocketLauncher = 10 };
enum EAmmoType { AMMO_TYPE_Undefined, AMMO_TYPE_Bullet };
enum ETriggerType { SingleShot = 1, FullAuto, ChargeFire };
enum EFriendlyFireType { IgnoreFriendlies, HurtFriendlies };

/* Payload bits, above the damage type bits. */
enum EDamagePayloads
{
    DAMAGE_PAYLOAD_Undefined = 0,
    DAMAGE_PAYLOAD_Slug      = 1 << 16,
    DAMAGE_PAYLOAD_Tesla     = 1 << 17, // chain lightning
    DAMAGE_PAYLOAD_Fire      = 1 << 18,
    DAMAGE_PAYLOAD_Ice       = 0x80000,
};
