/*
 * Gathers syringe settings and the on-fire effect. SyringeParams combines model pairs for healing
 * and buff syringes, one SpringParameters block, attached and detached lifetime ranges held as
 * FloatMinMax records, and a bounce sound. OnFireEffect holds only a particle effect reference.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;


namespace classlib
{
	public class SpringParameters : RecordQDItem
	{
		FloatQDItem Tightness		= new FloatQDItem();
		FloatQDItem Damping			= new FloatQDItem();
		Vector3DQDItem MaxAngles	= new Vector3DQDItem();

		public SpringParameters()
		{
			// default for Tightness
			this.Tightness.DefaultValue = 100.0;
			this.Tightness.Description = "Larger values will allow the spring to stretch less, and smaller values will allow the spring to stretch more.";

			// default for damping
			this.Damping.DefaultValue = 2.0;
			this.Damping.Description = "Larger values will cause the object to come to a rest quicker.";

			// default for max angles
			this.MaxAngles.SetDefault(45.0f, 45.0f, 0.0f);
			this.MaxAngles.Description = "The maximum limits for rotation along each axis.";
		}

	}

	public class OnFireEffect : RecordQDItem
	{
		ParticleEffectReferenceQDItem OnFireParticleEffect = new ParticleEffectReferenceQDItem();

		public OnFireEffect()
		{
		}
	}

	/// <summary>
	/// This is a pair of floats whose defaults come from the constructor arguments, so each owner
	/// sets its own range when it creates the field.
	/// </summary>
	public class FloatMinMax : RecordQDItem
	{
        FloatQDItem Minimum = new FloatQDItem();
        FloatQDItem Maximum = new FloatQDItem();

		public FloatMinMax(float minDefault, float maxDefault)
		{
			Minimum.DefaultValue = minDefault;
			Maximum.DefaultValue = maxDefault;
		}
	}

	public class SyringeModels : RecordQDItem
	{
		ModelReferenceQDItem SyringeModel	= new ModelReferenceQDItem();
		ModelReferenceQDItem LiquidModel	= new ModelReferenceQDItem();
	}
	
	public class SyringeParams : RecordQDItem
	{
		SyringeModels HealingModel	= new SyringeModels();
		SyringeModels BuffModel		= new SyringeModels();

		SpringParameters SpringParams = new SpringParameters();

		/// <summary>
		/// Attached syringes default to a range of 4 to 8 seconds and detached ones to 5 to 10
		/// seconds. The descriptions for both ranges are set on these FloatMinMax records in the
		/// constructor below.
		/// </summary>
		FloatMinMax LifetimeAttached			= new FloatMinMax(4.0f, 8.0f);
		FloatMinMax LifetimeDetached			= new FloatMinMax(5.0f, 10.0f);

		SoundReferenceQDItem BounceSound		= new SoundReferenceQDItem();

		public SyringeParams()
		{
			LifetimeAttached.Description = "Time in seconds for how long the syringes should be attached to the player until they detach and fall to the ground.";
			LifetimeDetached.Description = "Time in seconds for how long the syringes should live between when they settle on the ground and when they disappear from the world.";
		}
	}
}
