/*
 * Declares a laser-guided scope part with a turn rate, a particle effect reference, a laser
 * texture reference and a laser length. Only the two floats get defaults, 3.0 and 10.0.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class CraftPartScopeLaserGuidedBeh : CraftPartScopeBaseBeh
    {
        FloatQDItem TurnRate = new FloatQDItem();
        ParticleEffectReferenceQDItem TargetParticle = new ParticleEffectReferenceQDItem();
        TextureReferenceQDItem LaserTexture = new TextureReferenceQDItem();
        FloatQDItem LaserLength = new FloatQDItem();

		public CraftPartScopeLaserGuidedBeh( ) 
			: base( )
		{
			TurnRate.DefaultValue		= 3.0f;
			LaserLength.DefaultValue	= 10.0f;
		}
	}
}
