/*
 * Defines the projectile data records and ProjectileClass, a union item whose alternatives are
 * twelve of those records. The union's constructor sets a description on every alternative. Eight
 * of the records have no fields, so choosing one of them adds no settings. Only the grenade,
 * harpoon, guided missile and ball lightning records carry tunable values, and each sets its
 * descriptions and defaults in its own constructor.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.QDUtilities;
using Quickdata.Assertions;


namespace classlib
{
    public class ProjectileClass : UnionQDItem
    {
        EIProjectileData	EIProjectile =	    new EIProjectileData();
        EIBallLightningData	EIBallLightning =   new EIBallLightningData();
        EIGrenadeData		EIGrenade =         new EIGrenadeData();
        EIHarpoonData		EIHarpoon =         new EIHarpoonData();
        EICustomRocketData  EICustomRocket =    new EICustomRocketData();
        EICustomBulletData  EICustomBullet =    new EICustomBulletData();
        EIGuidedMissileData	EIGuidedMissile =   new EIGuidedMissileData();
        EIHomingRocketData	EIHomingRocket =    new EIHomingRocketData();
        EIClusterRocketData	EIClusterRocket =   new EIClusterRocketData();
        EIMortarProjectileData EIMortarProjectile = new EIMortarProjectileData();
        EISeekingProjectileData EISeekingProjectile = new EISeekingProjectileData();
        EICarbineBoltData   EICarbineBolt =     new EICarbineBoltData();

        /// <summary>
        /// Every one of the twelve members gets a description here. A new member added to the union
        /// needs a line of its own in this constructor.
        /// </summary>
        public ProjectileClass()
        {
            EIProjectile.Description = "This class is the base class projectile.";
            EIBallLightning.Description = "This class produces a chain lightning effect upon explosion."; 
            EIGrenade.Description = "This class bounces around upon impact.";
            EIGuidedMissile.Description = "Remote control camera steers it to target.";
            EIHarpoon.Description = "Spear that sticks in the ground.";
            EIHomingRocket.Description = "This class will seek towards a target instance or position.";
            EIClusterRocket.Description = "This class will spawn a number of other projectiles on timeout.";
            EIMortarProjectile.Description = "A ballistic artillery shell which scans below with a laser targeting beam";
            EISeekingProjectile.Description = "General projectile that homes in on a target";
            EICarbineBolt.Description = "A model is distorted as a trail.";
            EICustomBullet.Description = "Comes out of weapon crafted rifle.";
            EICustomRocket.Description = "Comes out of weapon crafted rocket launcher.";
        }
    }

    /// <summary>
    /// This base projectile record declares no fields.
    /// </summary>
    public class EIProjectileData : RecordQDItem
    {
    }

    public class EIGrenadeData : RecordQDItem
    {
        FloatQDItem bounceTime = new FloatQDItem();

        public EIGrenadeData()
        {
            bounceTime.Description = "How long it bounces around after first impact.";
            // By default the grenade bounces for 3 seconds after its first impact.
            bounceTime.DefaultValue = 3.0;
        }
    }

    public class EIHarpoonData : RecordQDItem
    {
        /// <summary>
        /// No MinValue or MaxValue is set on this field. The meaning of 0 and 1 comes only from its
        /// description.
        /// </summary>
        IntQDItem function = new IntQDItem();

        public EIHarpoonData()
        {
            function.Description = "0 = sheild fence. 1 = trip wire";
            function.DefaultValue = 0;
        }
    }

    public class EICustomBulletData : RecordQDItem
    {
    }

    public class EICustomRocketData : RecordQDItem
    {
    }

    public class EIGuidedMissileData : RecordQDItem
    {
        FloatQDItem   startSpeed = new FloatQDItem();
        FloatQDItem   maxSpeed = new FloatQDItem();
        FloatQDItem   acceleration = new FloatQDItem();

        /// <summary>
        /// With the defaults, the missile goes from 3 to 50 at 20 units/sec/sec, which takes (50 -
        /// 3) / 20 = 2.35 seconds.
        /// </summary>
        public EIGuidedMissileData()
        {
            startSpeed.Description = "Initial speed when shot.";
            startSpeed.DefaultValue = 3.0f;
            maxSpeed.Description = "Speed when fully accelerated.";
            maxSpeed.DefaultValue = 50.0f;
            acceleration.Description = "How fast it goes from startSpeed to maxSpeed in units/sec/sec";
            acceleration.DefaultValue = 20.0f;
        }
    }

    public class EIBallLightningData : RecordQDItem
    {
        FloatQDItem forkTimer = new FloatQDItem();
        FloatQDItem forkRange = new FloatQDItem();
        FloatQDItem damageAmount = new FloatQDItem();
        FloatQDItem damageDecay = new FloatQDItem();

        /// <summary>
        /// The damage decay multiplies the damage at each fork. With the defaults, the damage goes
        /// 0.25, then 0.125, then 0.0625 after two forks, and each arc lives 0.5 seconds within a
        /// 30-unit range.
        /// </summary>
        public EIBallLightningData()
        {
            forkTimer.Description = "The lifetime of an individual arc.  When this expires, the arc will fork to new targets.";
            forkTimer.DefaultValue = 0.5;

            forkRange.Description = "The maximum range of the chain lightning effect.";
            forkRange.DefaultValue = 30.0f;

            damageAmount.Description = "The amount of damage dealt to struck targets.  This decays as the chain lightning forks to new targets.";
            damageAmount.DefaultValue = 0.25f;

            damageDecay.Description = "A multiplier on the amount of damage dealt each time the chain lightning forks to a new target.";
            damageDecay.DefaultValue = 0.5f;
        }
    }

    /// <summary>
    /// The homing, cluster, mortar, seeking and carbine bolt records declare no fields, like the
    /// custom bullet and rocket records above.
    /// </summary>
    public class EIHomingRocketData : RecordQDItem
    {
    }

    public class EIClusterRocketData : RecordQDItem
    {
    }

    public class EIMortarProjectileData : RecordQDItem
    {
    }

    public class EISeekingProjectileData : RecordQDItem
    {
    }

    public class EICarbineBoltData : RecordQDItem
    {
    }
}
