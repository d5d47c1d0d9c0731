/*
 * Declares the weapon data records edited in Quickdata. WeaponSounds gathers one sound reference
 * per weapon event, plus custom sounds and a reference to a weapon voice table. LocoAnims holds
 * character stances and animations, and WeaponAnims holds animations for the weapon itself.
 * WeaponClass is a union whose members are per-class data records. Most of these records declare
 * no fields; EICrockettData and EIMortarData each add a velocity offset. Every constructor here
 * only sets descriptions and defaults, and nothing in this file exports or computes values.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    /// <summary>
    /// This defines the audio that a single weapon will make.
    /// </summary>
    public class WeaponSounds : RecordQDItem
    {
        #region Quickdata Members

        /// <summary>
        /// Each field is one weapon event sound, described in the constructor. Setting one means
        /// choosing a sound file for that event.
        /// </summary>
        SoundReferenceQDItem fire = new SoundReferenceQDItem();
        SoundReferenceQDItem fireLoop = new SoundReferenceQDItem();
        SoundReferenceQDItem fireLoopEnd = new SoundReferenceQDItem();
        SoundReferenceQDItem fireRepeat = new SoundReferenceQDItem();
        SoundReferenceQDItem fireEmpty = new SoundReferenceQDItem();
        SoundReferenceQDItem fireOverheat = new SoundReferenceQDItem();
        SoundReferenceQDItem overheatLoop = new SoundReferenceQDItem();
        SoundReferenceQDItem overheatWarn = new SoundReferenceQDItem();
        SoundReferenceQDItem shellFall = new SoundReferenceQDItem();
        SoundReferenceQDItem reload = new SoundReferenceQDItem();
        SoundReferenceQDItem reloadDone = new SoundReferenceQDItem();
        SoundReferenceQDItem switchTo = new SoundReferenceQDItem();
        SoundReferenceQDItem switchFrom = new SoundReferenceQDItem();
        SoundReferenceQDItem pickUpWeapon = new SoundReferenceQDItem();
        SoundReferenceQDItem pickUpAmmo = new SoundReferenceQDItem();
        SoundReferenceQDItem dropWeapon = new SoundReferenceQDItem();
        /// <summary>
        /// The spin-up sounds run in the order SpinupStart, then SpinLoop while spun up, then
        /// SpinupEnd just before the loop stops, per their descriptions.
        /// </summary>
        SoundReferenceQDItem SpinupStart = new SoundReferenceQDItem();
        SoundReferenceQDItem SpinupEnd = new SoundReferenceQDItem();
        SoundReferenceQDItem SpinLoop = new SoundReferenceQDItem();

        /// <summary>
        /// Each entry is a SoundItem built from this template, for sounds not covered by the fixed
        /// fields above.
        /// </summary>
        VectorQDItem customSounds = new VectorQDItem(new SoundItem());

        /// <summary>
        /// Typed to WeaponVOTable, so it refers to a voice table file rather than a single sound.
        /// </summary>
        QuickdataReferenceQDItem weaponVO = new QuickdataReferenceQDItem(typeof(WeaponVOTable));

	    /// <summary>
	    /// Only editor descriptions are set here. No field gets a default, so every sound starts
	    /// unset.
	    /// </summary>
	    public WeaponSounds()
	    {
		    fire.Description                            = "sound to play when weapon fires, one per trigger pull";
		    fireLoop.Description                        = "sound to play looping while weapon is firing and trigger is down";
		    fireLoopEnd.Description                     = "sound to play when the fireLoop ends";
		    fireRepeat.Description                      = "sound to play, repeating with each bullet fired";
		    fireOverheat.Description                    = "sound to play when the weapon tries to fire but is overheated";

		    overheatLoop.Description                    = "sound to play looping while weapon is overheated";
		    overheatWarn.Description                    = "sound to play when weapon initially overheats";

		    shellFall.Description                       = "sound to play when shell is ejected and falls to ground";

		    reload.Description                          = "sound to play when weapon is reloaded";
		    reloadDone.Description                      = "sound to play when reload is complete and weapon is ready to fire again";

		    switchTo.Description                        = "sound to play when this weapon is switched TO from some other weapon";
		    switchFrom.Description                      = "sound to play when this weapon is switched away FROM, to some other weapon";
    		
		    pickUpWeapon.Description                    = "sound to play when this weapon is picked up.";
    		
		    dropWeapon.Description                      = "sound to play when this weapon is dropped.";
    		
            SpinupStart.Description                     = "sound to play immediately upon starting the spin-up loop";
		    SpinLoop.Description                        = "sound to play looping while the weapon is spun up (usually playing during fireing)";
		    SpinupEnd.Description                       = "sound to play at the very end of the spin-up loop, just before loop stops.";
        
            customSounds.Description                    = "Custom sounds can be added here.";
	    }

        #endregion
    }

    /// <summary>
    /// This defines a bunch of animations used by a weapon while it is active.
    /// </summary>
    public class LocoAnims : RecordQDItem
    {
        #region Quickdata Members
        /// <summary>
        /// Both locomotion references are typed to sharedqdlib.Stance. runLocomotion applies in the
        /// chase camera and strafeLocomotion in the OTS camera, and each defaults to a relative
        /// stance file path.
        /// </summary>
        private QuickdataReferenceQDItem runLocomotion = new QuickdataReferenceQDItem(typeof(sharedqdlib.Stance));
        private QuickdataReferenceQDItem strafeLocomotion = new QuickdataReferenceQDItem(typeof(sharedqdlib.Stance));
        /// <summary>
        /// fireAnim and fireAnimOTS split the fire animation by camera view, and reloadAnim covers
        /// reloading.
        /// </summary>
        AnimReferenceQDItem fireAnim = new AnimReferenceQDItem();
        AnimReferenceQDItem fireAnimOTS = new AnimReferenceQDItem();
        AnimReferenceQDItem reloadAnim = new AnimReferenceQDItem();
        public LocoAnims()
	    {
		    runLocomotion.Description = "The locomotion set used while in the chase camera with this weapon equipped.";
            runLocomotion.DefaultValue = @"data\contra\qdata\stances\RunShoot_2HRifle_Stance.qd";

            strafeLocomotion.Description = "The locomotion set used while in the OTS camera with this weapon equipped.";
            strafeLocomotion.DefaultValue = @"data\contra\qdata\stances\Strafe_2HRifle_Stance.qd";

		    fireAnim.Description        = "What animation to play whenever the weapon is fired in 3rd person.";
		    fireAnimOTS.Description     = "What animation to play whenever the weapon is fired in 1rd person.";
		    reloadAnim.Description="What animation to play whenever the weapon is reloaded.  For weapons with individually loaded rounds, this is followed by the loop and end animations.";
		    // The escaped "\\" in this normal string is a single backslash, so this path has the
		    // same separators as the verbatim @ strings above.
		    reloadAnim.DefaultValue="data\\contra\\gameObjects\\Characters\\Lance\\Anims\\Lance_2HRifle_Reload_2sec.ma";
	    }

        #endregion
    }


    //Weapon Anims
    public class WeaponAnims : RecordQDItem
    {
        /// <summary>
        /// These animations belong to the weapon model. By their descriptions, fireSingle and
        /// fireLoop are layers over the idle loop.
        /// </summary>
        AnimReferenceQDItem idle = new AnimReferenceQDItem();
        AnimReferenceQDItem fireSingle = new AnimReferenceQDItem();
        AnimReferenceQDItem fireLoop = new AnimReferenceQDItem();
        AnimReferenceQDItem reload = new AnimReferenceQDItem();

        /// <summary>
        /// The overheat sequence is overheatIntro from idle, then the overheatIdle loop, then
        /// overheatOutro back to idle.
        /// </summary>
        AnimReferenceQDItem overheatIntro = new AnimReferenceQDItem();
        AnimReferenceQDItem overheatIdle = new AnimReferenceQDItem();
        AnimReferenceQDItem overheatOutro = new AnimReferenceQDItem();

        public WeaponAnims()
        {
            idle.Description = "Basic weapon loop";
            fireSingle.Description = "layer when a single shot is fired";
            fireLoop.Description = "layer when continuous fire is happening";
            reload.Description = "Plays when a weapon is relaaded.";

            overheatIntro.Description = "Intro anim from idle to overheatIdle";
            overheatIdle.Description = "Idle loop to play when overheated";
            overheatOutro.Description = "Anim to play when leaving overheat and going back to idle";
        }
    }


    // Weapon class list
    public class WeaponClass : UnionQDItem
    {
        /// <summary>
        /// Each field is one member of this UnionQDItem, named after its data type without the
        /// "Data" suffix. A new weapon class follows the same pattern, with a field here and a
        /// RecordQDItem type below.
        /// </summary>
        private EILaserRifleData EILaserRifle = new EILaserRifleData();
        private EICrockettData EICrockett = new EICrockettData();
        private EIM16RifleData EIM16Rifle = new EIM16RifleData();
        private EIGuidedMissileLauncherData EIGuidedMissileLauncher = new EIGuidedMissileLauncherData();
        private EIGrenadeLauncherData EIGrenadeLauncher = new EIGrenadeLauncherData();
        private EISpreadGunData EISpreadGun = new EISpreadGunData();
        private EIClusterRocketLauncherData EIClusterRocketLauncher = new EIClusterRocketLauncherData();
        private EIPumpShotgunData EIPumpShotgun = new EIPumpShotgunData();
        private EITeatherGunData EITeatherGun = new EITeatherGunData();
        private EIArcGunData EIArcGun = new EIArcGunData();
        /// <summary>
        /// The generic base weapon member, usable for either direct damage or a projectile, per its
        /// description.
        /// </summary>
        private EIWeaponData EIWeapon = new EIWeaponData();
        private EISolarLensData EISolarLens = new EISolarLensData();
        private EIMortarData EIMortar = new EIMortarData();
        private EIBioRifleData EIBioRifle = new EIBioRifleData();
        private EIElectricShotgunData EIElectricShotgun = new EIElectricShotgunData();
        private EIFencePosterData EIFencePoster = new EIFencePosterData();
        private EICustomRocketLauncherData EICustomRocketLauncher = new EICustomRocketLauncherData();
        private EICustomRifleData EICustomRifle = new EICustomRifleData();

        /// <summary>
        /// Sets descriptions only. The member set and the data types are fixed by the field
        /// initializers above.
        /// </summary>
        public WeaponClass()
        {
            EILaserRifle.Description = "This class deals direct damage, and fires the Laser Carbine effect.";
            EICrockett.Description = "This class lobs the projectiles that it fires.";
            EIM16Rifle.Description = "This class deals direct damage while firing a tracer every few rounds.";
            EIGuidedMissileLauncher.Description = "This shoots out a guided missile.";
            EIGrenadeLauncher.Description = "Shoots out a grenade that can explode, bounce, or spawn more grenades.";
            EIFencePoster.Description = "Shoots out a pair of fence posts between which something special happens.";
            EICustomRocketLauncher.Description = "Resulats of weapon customization for rocket launcher class.";
            EICustomRifle.Description = "Results of weapon customization for rifle class.";

            EISpreadGun.Description = "This class fires tracers in a horizontal spray.";
            EIClusterRocketLauncher.Description = "This class fires a cluster projectile, which in turn spawns homing projectiles.";
            EITeatherGun.Description = "This class can be used to slingshot instances towards a position in the game world.";
            EISolarLens.Description = "This is draws down wrath from above depending on how hard you pull the trigger.";
            EIArcGun.Description = "This class creates a charged AoE blast that explodes on trigger release.";

            EIMortar.Description = "Artillery.";
            EIBioRifle.Description = "Fires heat seeking parasites";

            EIElectricShotgun.Description = "Fires short spread pulse";

            EIWeapon.Description = "This is the base weapon class that can be used to either deal direct damage, or fire a projectile.";
        }
    }

    /// <summary>
    /// Declares no fields, so choosing this class adds no settings of its own.
    /// </summary>
    public class EILaserRifleData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EICrockettData : RecordQDItem
    {
        #region Quickdata Members

        /// <summary>
        /// A 3D offset that, by its description, is added to projectiles when they are fired.
        /// EIMortarData declares the same field.
        /// </summary>
        Quickdata.Engine.Vector3DQDItem velocityOffset = new Quickdata.Engine.Vector3DQDItem();

        public EICrockettData()
        {
            velocityOffset.Description = "This additional value is applied to projectiles whenever they are fired.";
        }

        #endregion
    }

    public class EIM16RifleData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EIGrenadeLauncherData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }


    public class EIFencePosterData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }


    /// <summary>
    /// This and EICustomRifleData hold the results of weapon customization and declare no fields.
    /// </summary>
    public class EICustomRocketLauncherData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EICustomRifleData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EIGuidedMissileLauncherData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EISpreadGunData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EIClusterRocketLauncherData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EIPumpShotgunData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EITeatherGunData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EIArcGunData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EIElectricShotgunData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    /// <summary>
    /// The data record for the generic EIWeapon member. It declares no fields.
    /// </summary>
    public class EIWeaponData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }


    public class EISolarLensData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }

    public class EIMortarData : RecordQDItem
    {
        #region Quickdata Members
        /// <summary>
        /// Same velocity offset field as in EICrockettData, for the mortar class.
        /// </summary>
        Quickdata.Engine.Vector3DQDItem velocityOffset = new Quickdata.Engine.Vector3DQDItem();

        public EIMortarData()
        {
            velocityOffset.Description = "This additional value is applied to projectiles whenever they are fired.";
        }

        #endregion
    }

    /// <summary>
    /// The data record for the bio rifle member. It declares no fields.
    /// </summary>
    public class EIBioRifleData : RecordQDItem
    {
        #region Quickdata Members
        #endregion
    }
}
