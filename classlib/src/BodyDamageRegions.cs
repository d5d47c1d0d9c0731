/*
 * Describes character body damage as nested records: BodyDamage holds BodyDamageRegions, which
 * holds one BodyDamageRegion for each of six body areas, the head, torso and each arm and leg.
 * Each region keeps two vectors of references to BodyDamagePart records, one for blood and one for
 * burn. BodyDamagePart is the only type here registered with a ProjectAttribute for .qd files, so
 * regions point at part records rather than embedding them.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;


namespace classlib
{
	/// <summary>
	/// Parameter for a single body damage region.
	/// </summary>
	[ProjectAttribute("BodyDamagePart", ".qd", "BodyDamagePart (*.qd)|*.qd")]
	public class BodyDamagePart : RecordQDItem
	{
		BoolQDItem Enable						= new BoolQDItem();
		ModelReferenceQDItem DamageModel		= new ModelReferenceQDItem();
		ModelReferenceQDItem DamageModel_Large	= new ModelReferenceQDItem();
		/// <summary>
		/// The vector's element type comes from a BodyDamageCutoutTexture instance, so each entry
		/// is one cutout texture record.
		/// </summary>
		VectorQDItem CutoutTextures				= new VectorQDItem(new BodyDamageCutoutTexture());
		BodyDamageColorBlend CutoutBorderBlendColors = new BodyDamageColorBlend();
		ParticleEffectReferenceQDItem ParticleFX = new ParticleEffectReferenceQDItem();
		IntQDItem ParticleBoneIndex				= new IntQDItem();
		
		// regeneration information
		RegenerationInfo Regeneration			= new RegenerationInfo();

		public BodyDamagePart()
		{
			// set the defaults for the settings
			Enable.DefaultValueBool = true;
		}
	}

	public class BodyDamageRegion : RecordQDItem
	{
		/// <summary>
		/// Elements are references typed to BodyDamagePart, so a region lists part records instead
		/// of holding parts inline; Burn below is built the same way.
		/// </summary>
		VectorQDItem Blood	= new VectorQDItem(new QuickdataReferenceQDItem(typeof(BodyDamagePart)));
		VectorQDItem Burn	= new VectorQDItem(new QuickdataReferenceQDItem(typeof(BodyDamagePart)));

		public BodyDamageRegion()
		{
		}
	}

	public class BodyDamageRegions : RecordQDItem
	{
		BodyDamageRegion Head		= new BodyDamageRegion();
		BodyDamageRegion Torso		= new BodyDamageRegion();
		BodyDamageRegion LeftArm	= new BodyDamageRegion();
		BodyDamageRegion RightArm	= new BodyDamageRegion();
		BodyDamageRegion LeftLeg	= new BodyDamageRegion();
		BodyDamageRegion RightLeg	= new BodyDamageRegion();

		public BodyDamageRegions()
		{
		}
	}

	public class BodyDamage : RecordQDItem
	{
		BodyDamageRegions DamageRegions = new BodyDamageRegions();

		public BodyDamage()
		{
		}
	}

}
