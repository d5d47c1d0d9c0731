/*
 * Defines skin effect parameters and the set of slots that use them. SkinEffectParams is a .qd
 * project record describing one effect: a texture whose R and G channels are combined, a base
 * color and tint, scroll and scale for each channel, intensity shaping (base, pulse, flicker,
 * fresnel, levels, distance), diffuse and emissive scales, and timing. SkinEffect holds eight
 * references typed to SkinEffectParams, one for each named effect, so each slot names a parameter
 * record rather than embedding the values.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Engine;
using Quickdata.Components.ResourceReferences;


namespace classlib
{
	[ProjectAttribute("SkinEffectParams", ".qd", "SkinEffectParams (*.qd)|*.qd")]
	public class SkinEffectParams : RecordQDItem
	{
		TextureReferenceQDItem EmissiveMap = new TextureReferenceQDItem();
		Vector3DQDItem BaseColor = new Vector3DQDItem();
		Vector3DQDItem TextureColor = new Vector3DQDItem();
		Vector2DQDItem Tex1Scroll = new Vector2DQDItem();
		Vector2DQDItem Tex1Scale = new Vector2DQDItem();
		Vector2DQDItem Tex2Scroll = new Vector2DQDItem();
		Vector2DQDItem Tex2Scale = new Vector2DQDItem();
		
		FloatQDItem BaseIntensity = new FloatQDItem();
		FloatQDItem PulseScale = new FloatQDItem();
		FloatQDItem PulseFrequency = new FloatQDItem();
		FloatQDItem FlickerScale = new FloatQDItem();
		FloatQDItem FresnelExp = new FloatQDItem();
		FloatQDItem LevelsExp = new FloatQDItem();
		FloatQDItem DistanceScale = new FloatQDItem();
		FloatQDItem DistanceExp = new FloatQDItem();

		FloatQDItem DiffuseScale = new FloatQDItem();
		FloatQDItem EmissiveScale = new FloatQDItem();

		FloatQDItem Duration = new FloatQDItem();
		FloatQDItem FadeInTime = new FloatQDItem();
		FloatQDItem FadeOutTime = new FloatQDItem();

		BoolQDItem IncludeAcc = new BoolQDItem();

		public SkinEffectParams()
		{
            EmissiveMap.Description = "Texture to apply to the effect. Not just for emissive effects anymore. The R channel is subtracted from the G channel, and the inverse of the resulting value is blended additively onto the surface of the character. All other parameters modify aspects of this process.";
			// The texture is set as a programmatic value from a fixed path rather than as a
			// default, so every new record starts with that texture already assigned.
			EmissiveMap.SetProgrammaticValueByString("X:\\bin\\data\\textures\\system_white.tga");

			BaseColor.Description = "A solid base color to apply in addition to the texture.";

			// The tint defaults to (1, 1, 1). BaseColor gets a description only, so it keeps
			// Vector3DQDItem's own default.
			TextureColor.SetDefault(1.0f, 1.0f, 1.0f);
			TextureColor.Description = "Color tint to apply to the inverse of the R channel minus the G channel.";

			
			Tex1Scroll.Description = "How fast the R channel of the texture scrolls.";
			// Both channel scales default to (1, 1). Tex1Scroll and Tex2Scroll get no default
			// here, so they keep Vector2DQDItem's own default.
			Tex1Scale.SetDefault(1.0f, 1.0f);
			Tex1Scale.Description = "How many time the R channel of the texture is repeated. Default is (1,1).";

			Tex2Scroll.Description = "How fast the G channel of the texture scrolls.";
			Tex2Scale.SetDefault(1.0f, 1.0f);
			Tex2Scale.Description = "How many time the G channel of the texture is repeated. Default is (0,0).";



			// BaseIntensity is the floor of the pulse and flicker ranges. For example, with
			// BaseIntensity 1 and PulseScale 0.5 the pulse runs from 1 to 1.5, and with PulseScale
			// left at 0 there is no pulse range at all.
			BaseIntensity.DefaultValue = 1.0;
			BaseIntensity.Description = "Base value of the effect. DO NOT USE TO ADJUST INTENSITY OF THE EFFECT AS A WHOLE. This is used to adjust the range of pulse and flicker effects, BaseIntensity being the minimum, and BaseIntensity + (Pulse/Flicker)Scale being the maximum. The default value is 1.";

			PulseScale.Description = "Sets the value range of the pulse effect. BaseIntenisty is the minimum, and BaseIntensity + PulseScale is the maximum. The default value is 0.";

			PulseFrequency.Description = "How fast the pulse occurs.";

			FlickerScale.Description = "Sets the value range of the flicker effect. BaseIntenisty is the minimum, and BaseIntensity + FlickerScale is the maximum. The default value is 0.";


			// Per its description, the sign of FresnelExp picks where the effect shows: positive
			// values act on the edges, negative ones on the interior, and 0 turns it off.
			FresnelExp.Description = "Exponent to use for fresnel effects. A value of 0 produces no effect, positive values produce an effect on the character's edges, and negative values produce an effect on the character's interior.";
			
			LevelsExp.Description = "Photoshop-like \"levels\" effect applied to the texture to provide extra contrast";

			// DistanceScale and EmissiveScale default to 1. DistanceExp, DiffuseScale and the
			// other floats with no default line keep FloatQDItem's own default.
			DistanceScale.DefaultValue = 1.0;
			DistanceScale.Description = "LOD parameter. Scales the distance between the camera and the pixel. Default is 1.";

			DistanceExp.Description = "LOD parameter. Describes how quickly the effect intensifies as the camera moves away. Default is 0.";
			
			DiffuseScale.Description = "Scales the diffuse intensity of the effect.";

			EmissiveScale.DefaultValue = 1.0;
			EmissiveScale.Description = "Scales the emissive intensity of the effect.";

			// Duration defaults to 3 seconds. Fade-out begins at Duration - FadeOutTime, so with
			// the default Duration and a FadeOutTime of 1, fading starts at 2 seconds.
			Duration.DefaultValue = 3.0;
			Duration.Description = "How long the effect will last. Note that the code may ignore this value.";

			FadeInTime.Description = "How long the effect takes to fade in. Note that the code may ignore this value.";

			FadeOutTime.Description = "How long the effect takes to fade out, starting at Duration - FadeOutTime. Note that the code may ignore this value.";

			IncludeAcc.Description = "Should accessories / hair be included in the effect?";
		}
	}


	/// <summary>
	/// All eight slots take the same SkinEffectParams type, so only the field name decides which
	/// effect a referenced record is used for.
	/// </summary>
	public class SkinEffect : RecordQDItem
	{
		QuickdataReferenceQDItem TelsaEffect = new QuickdataReferenceQDItem(typeof(SkinEffectParams));
		QuickdataReferenceQDItem HealingEffect = new QuickdataReferenceQDItem(typeof(SkinEffectParams));
		QuickdataReferenceQDItem BuffEffect = new QuickdataReferenceQDItem(typeof(SkinEffectParams));
		QuickdataReferenceQDItem OnFireEffect = new QuickdataReferenceQDItem(typeof(SkinEffectParams));
		QuickdataReferenceQDItem ShieldEffect = new QuickdataReferenceQDItem(typeof(SkinEffectParams));
		QuickdataReferenceQDItem ShieldHitEffect = new QuickdataReferenceQDItem(typeof(SkinEffectParams));
		QuickdataReferenceQDItem DisguiseEffect = new QuickdataReferenceQDItem(typeof(SkinEffectParams));
		QuickdataReferenceQDItem BrokenEffect = new QuickdataReferenceQDItem(typeof(SkinEffectParams));
	}
}
