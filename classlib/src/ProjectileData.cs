/*
 * Defines a projectile record made of four sub-records: its class, tuning values, sounds and
 * visual effects. Each sub-record sets descriptions and defaults for its fields in its
 * constructor.
 */
using System.Linq;
using Quickdata;
using Quickdata.Interface;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [Project("Bro Projectile Data", "Weapons", ".qd", "Bro Projectile Quickdata (*.qd)|*.qd")]
    public class ProjectileData : RecordQDItem
    {
        /// <summary>
        /// The four sub-records below form the sections of a projectile record; of the four, only
        /// projectileClass gets a description here.
        /// </summary>
        ProjectileClass projectileClass = new ProjectileClass();
		ProjectileTuning tuning = new ProjectileTuning();
        ProjectileSounds sounds = new ProjectileSounds();
        ProjectileVFX vfx = new ProjectileVFX();

        public ProjectileData()
        {
            projectileClass.Description = "What C++ class to use for this projectile.";
        }
    }

	public class ProjectileTuning : RecordQDItem
	{
        FloatQDItem lifeTime = new FloatQDItem();
        FloatQDItem speed = new FloatQDItem();
        FloatQDItem gravity = new FloatQDItem();
        FloatQDItem damageAmount = new FloatQDItem();
        FloatQDItem damageRadiusMin = new FloatQDItem();
        FloatQDItem damageRadiusMax = new FloatQDItem();
        DamageFlags damageFlags = new DamageFlags();
        EnumFromFileQDItem friendlyFireType = new EnumFromFileQDItem("FriendlyFireType.enum", true);
		
		public ProjectileTuning()
		{
			lifeTime.Description = "How long before the projectile times out.";
			// With these defaults and gravity at 0, a projectile moving 120 feet per second covers
			// about 1200 feet before its 10-second lifetime ends.
			lifeTime.DefaultValue = 10.0;
			speed.Description = "How fast does it move in feet per second.";
			speed.DefaultValue = 120.0;
			gravity.Description = "Gravity to apply in ft/sec/sec (should be negative if non-zero)";
			gravity.DefaultValue = 0.0;

			damageAmount.Description = "How much damage the projectile deals upon explosion.  A damage of 0 meand the projectile explodes and draws but doesn't do damge.  Net reflecitons will set damge to zero";
			damageAmount.DefaultValue = 0.25;
			damageRadiusMin.Description = "Explosion radius, inside of which damage is 100%.";
			// The two radii bound a falloff: by their descriptions, a target within 7.5 takes full
			// damage and one beyond 20 takes none.
			damageRadiusMin.DefaultValue = 7.5;
			damageRadiusMax.Description = "Explosion radius, outside of which damage is 0%.";
			damageRadiusMax.DefaultValue = 20.0;
			
			// SetEnumTranslator names the header weapontypes.h and the enum EFriendlyFireType for
			// these values. The default is given as the name string IgnoreFriendlies, not as a
			// number.
			friendlyFireType.SetEnumTranslator("weapontypes.h", "EFriendlyFireType");
			friendlyFireType.Description = "How to handle damage dealt to friendly targets.";
			friendlyFireType.DefaultValue = "IgnoreFriendlies";
		}
	}

	public class ProjectileSounds : RecordQDItem
	{
        SoundReferenceQDItem explodeSound = new SoundReferenceQDItem();
        SoundReferenceQDItem travelSound = new SoundReferenceQDItem();
        SoundReferenceQDItem whistleSound = new SoundReferenceQDItem();
        SoundReferenceQDItem thrusterSound = new SoundReferenceQDItem();
        FloatQDItem whistlePitchMax = new FloatQDItem();
        FloatQDItem whistleHeightMax = new FloatQDItem();
        /// <summary>
        /// Holds extra sounds beyond the four fixed ones; each element is built from the SoundItem
        /// template.
        /// </summary>
        VectorQDItem customSounds = new VectorQDItem(new SoundItem());
		
		public ProjectileSounds()
		{
			explodeSound.Description = "Sound to play when the projectile explodes.";
			travelSound.Description = "sound to play while the projectile is travelling.";
			whistleSound.Description = "Sound to play while the projectile is descending.";
			thrusterSound.Description = "Sound to play when the projectile's rocket thrusters fire.";
			whistlePitchMax.Description = "The maximum amount to multiply the pitch by (pitch increases with distance from start).  Set to 1.0 for no pitch change";
			// A pitch maximum of 1.0 leaves pitch unchanged, and the height maximum starts at 0.0,
			// so by default the whistle is not pitch-shifted.
			whistlePitchMax.DefaultValue = 1.0;
			whistleHeightMax.Description = "The maximum height (y) that we want to check for pitch shifting.";
			whistleHeightMax.DefaultValue = 0.0;
			customSounds.Description = "Custom sounds can be added here.";
		}
	}

	public class ProjectileVFX : RecordQDItem
	{
		ModelReferenceQDItem model = new ModelReferenceQDItem();
		BoolQDItem drawDebugSphere = new BoolQDItem();
		Quickdata.Engine.SurfaceTypeEnum surfaceType = new Quickdata.Engine.SurfaceTypeEnum();
		ParticleEffectReferenceQDItem explosionParticle = new ParticleEffectReferenceQDItem();
		ObjectReference explosionObject = new ObjectReference();
		BoolQDItem explodeUp = new BoolQDItem();
        FloatQDItem lifetime = new FloatQDItem();
        ParticleEffectReferenceQDItem travelParticle = new ParticleEffectReferenceQDItem();
        ParticleEffectReferenceQDItem travelLightParticle = new ParticleEffectReferenceQDItem();
        TextureReferenceQDItem travelRibbon = new TextureReferenceQDItem();
        FloatQDItem trailMaxOffset = new FloatQDItem();
        FloatQDItem trailOffsetDelay = new FloatQDItem();
        FloatQDItem ribbonWidth = new FloatQDItem();
        /// <summary>
        /// Holds extra particle effects beyond the fixed ones; each element is built from the
        /// ParticleItem template.
        /// </summary>
        VectorQDItem customParticles = new VectorQDItem(new ParticleItem());
        /// <summary>
        /// The SplatData type is passed to the reference's constructor, whereas
        /// CraftPartRocketParts sets QuickdataType after construction. This field gets no
        /// description or default.
        /// </summary>
        QuickdataReferenceQDItem SplatDataQd = new QuickdataReferenceQDItem(typeof(SplatData));
		
		public ProjectileVFX()
		{
			model.Description = "What model to draw for the projectile.";
			drawDebugSphere.Description = "Set to true to attach a debug sphere to the projectile.";
			// The debug sphere is off until a designer turns it on.
			drawDebugSphere.DefaultValueBool = false;
			surfaceType.Description = "The surface type for this projectile.  This is used by the contact events system whenever the projectile collides with something.";
			surfaceType.DefaultValue = "Default";

			explosionParticle.Description = "The particle to play whenever the projectile explodes.";
			explosionObject.Description = "The FX object to spawn whenever the projectile explodes.";
			explodeUp.Description = "Set to true to always have the explosion effect point up.";
			explodeUp.DefaultValue = "false";
            // This lifetime belongs to the explosion FX object and is separate from
            // ProjectileTuning.lifeTime, which times out the projectile itself. A value of 0 here
            // means the FX never expires.
            lifetime.Description = "The lifetime of the explosion FX object.  Use a 0 value for infinite life.";
            lifetime.DefaultValue = 10.0;

			travelParticle.Description = "The particle to play while the projectile is traveling.";
            travelLightParticle.Description = "The particle to play while the projectile is traveling. This dies instantly with when the trail dies.";
			travelRibbon.Description = "The texture to use for the ribbon that trails the projectile while traveling.";
			trailMaxOffset.Description = "The maximum distance at which the trail can be offset from the projectile.  This is used to add random noise to the trail.";
			// Together, these defaults let the trail jump to a new random offset of up to 0.125
			// from the projectile every 0.25 seconds.
			trailMaxOffset.DefaultValue = 0.125;
			trailOffsetDelay.Description = "How often, in seconds, the trail will reposition its offset from the projectile.";
			trailOffsetDelay.DefaultValue = 0.25;

			ribbonWidth.Description = "The width of the ribbon that trails the projectile.";
			ribbonWidth.DefaultValue = 0.25;
			customParticles.Description = "Custom VFX can be added here.";
		}
	}
}
