/*
 * Describes the visual effects a weapon plays when fired: a muzzle flash and an effect seen only
 * by the local player. Each one has a particle reference, an object to spawn and a lifetime. A
 * list of extra particle items follows.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using Quickdata.Project;

namespace classlib
{
    public class WeaponVFX : RecordQDItem
    {
        ParticleEffectReferenceQDItem muzzleFlashParticle = new ParticleEffectReferenceQDItem();
		ObjectReference muzzleFlashObject = new ObjectReference( );
		/// <summary>
		/// Both lifetimes default to 10 seconds. Per the descriptions, a value of zero or less
		/// keeps the spawned object alive with no time limit.
		/// </summary>
		FloatQDItem muzzleFlashLifetime = new FloatQDItem();

        ParticleEffectReferenceQDItem localFireParticle = new ParticleEffectReferenceQDItem();
		ObjectReference localFireObject = new ObjectReference( );
		FloatQDItem localFireLifetime = new FloatQDItem();

        /// <summary>
        /// Each element comes from the ParticleItem template passed to the vector, and only the
        /// list's description is set.
        /// </summary>
        VectorQDItem customParticles = new VectorQDItem(new ParticleItem());

		public WeaponVFX( )
			: base( )
		{
			muzzleFlashParticle.Description		= "An effect that plays at the weapon barrel whenever the weapon is fired.";
			muzzleFlashObject.Description		= "The object to spawn whenever a muzzle flash is played.";
			muzzleFlashLifetime.Description		= "The lifetime of the muzzle flash FX object.  Set to <= 0 for an infinite lifetime.";
			muzzleFlashLifetime.DefaultValue	= 10.0f;

			localFireParticle.Description		= "An effect that plays on the local player only whenever the weapon is fired.";
			localFireObject.Description			= "Th object to spawn whenever the local fire effect is played.";
			localFireLifetime.Description		= "The lifetime of the local fire FX object.  Set to <= 0 for an infinite lifetime.";
			localFireLifetime.DefaultValue		= 10.0f;

			customParticles.Description			= "Custom VFX can be added here.";
		}
	}
}
