/*
 * Defines the payload craft part and its selectable behaviors. The payload record holds damage
 * radii, falloff settings, tracer, beam, splat, effect and reticle references, and a polymorphic
 * Behavior set to one behavior subtype. On export, the chosen behavior supplies two fixed names
 * that fill the hidden damage-payload and payload-type enums. The shared craft part export runs
 * after that. Behavior subtypes differ only in those two names and in any tuning fields they add.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.ComponentDelegates;
using Quickdata.UIEvents;
using Quickdata.Workspace;
using Quickdata.Main;
using Quickdata.Languages;
using Quickdata.Attributes;
using Quickdata.Engine;

namespace classlib
{
	#region CraftPartPayload
	[Project("CraftPartPayload", "CraftParts", ".qd", "CraftPartPayload (*.qd)|*.qd")]
	public class CraftPartPayload : CraftPartBase
	{
		/// <summary>
		/// Holds one CraftPartPayloadBaseBeh subtype, whose damage and payload names
		/// ExportBinaryData reads.
		/// </summary>
		private PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof(CraftPartPayloadBaseBeh));
		private SurfaceTypeEnum SurfaceType = new SurfaceTypeEnum();
		
		/// <summary>
		/// Not saved or editable; each export sets it from the behavior's GetDamageType.
		/// </summary>
		private EnumFromFileQDItem damagePayload = new EnumFromFileQDItem("DamageFlagsPayload.enum", true);
		/// <summary>
		/// Not saved or editable; each export sets it from the behavior's GetPayloadType.
		/// </summary>
		private EnumFromFileQDItem PayloadType = new EnumFromFileQDItem("CraftPartPayLoadTypes.enum", true);
		private FloatQDItem CollisionRadius = new FloatQDItem();
		private FloatQDItem RocketDirectHitAmount = new FloatQDItem();
		private FloatQDItem DamageRadiusMin = new FloatQDItem();
		/// <summary>
		/// With the defaults, damage is full inside 7.5 and zero beyond 20, leaving a band 12.5
		/// wide between the two radii.
		/// </summary>
		private FloatQDItem DamageRadiusMax = new FloatQDItem();
		private QuickdataReferenceQDItem TracerDefault = new QuickdataReferenceQDItem(typeof(TracerData));
		private QuickdataReferenceQDItem TracerDefaultReflection = new QuickdataReferenceQDItem(typeof(TracerData));
		private QuickdataReferenceQDItem BeamFX = new QuickdataReferenceQDItem(typeof(BeamData));
		private QuickdataReferenceQDItem ChargedBeamFX = new QuickdataReferenceQDItem(typeof(BeamData));
		private QuickdataReferenceQDItem Splat = new QuickdataReferenceQDItem(typeof(SplatData));
		private QuickdataReferenceQDItem EffectsList = new QuickdataReferenceQDItem(typeof(EffectsList));
		private FloatQDItem DebugColorRed = new FloatQDItem();
		private FloatQDItem DebugColorGreen = new FloatQDItem();
		private FloatQDItem DebugColorBlue = new FloatQDItem();
		private FloatQDItem SmallThreshhold = new FloatQDItem();
		private FloatQDItem MediumThreshhold = new FloatQDItem();
		private FloatQDItem SmallExplosionScalar = new FloatQDItem();
		private FloatQDItem MediumExplosionScalar = new FloatQDItem();

		private EnumQDItem DamageFallOut = new EnumQDItem(typeof(DamageFallOutType));
		private FloatQDItem MinDamageRatio = new FloatQDItem();

		private QuickdataReferenceQDItem ReticleQData = new QuickdataReferenceQDItem(typeof(ReticleData));
		
		/// <summary>
		/// DamageFallOut stores one of these members. The constructor names its default,
		/// kDamageFallOff_Linear, as a string, so renaming that member means changing the default
		/// too.
		/// </summary>
		private enum DamageFallOutType
		{
			[Description("Standard Falloff")]	kDamageFallOff_Linear		= 0,
			[Description("Logarithmic weighted towards more damage")]		kDamageFallOff_SQRT			= 1,
			[Description("Logarithmic weighted towards less damage")]		kDamageFallOff_SQ			= 2,
		};
		
		public CraftPartPayload()
		{
			DamageFallOut.DefaultValue = "kDamageFallOff_Linear";
			MinDamageRatio.DefaultValue = 0.0f;
			
			SurfaceType.DefaultValue = "Default";
			damagePayload.Serialize = false;
			damagePayload.Editable = false;
			// Links this enum's names to EDamagePayloads in weapontypes.h; the DAMAGE_PAYLOAD_
			// strings returned by behaviors are the values set here at export.
			damagePayload.SetEnumTranslator("weapontypes.h", "EDamagePayloads");
			PayloadType.Serialize = false;
			PayloadType.Editable = false;
			DamageRadiusMin.Description = "Explosion radius, inside of which damage is 100%.";
			DamageRadiusMin.DefaultValue = 7.5f;
			DamageRadiusMax.Description = "Explosion radius, outside of which damage is 0%.";
			DamageRadiusMax.DefaultValue = 20.0f;
			TracerDefault.Description = "The tracer that this weapon fires whenever fired by the local player.";
			TracerDefaultReflection.Description = "The tracer that this weapon fires whenever fired by a reflection.";
			RocketDirectHitAmount.Description = "Amount of extra damage to apply if hit directly with a rocket.";
			CollisionRadius.DefaultValue = 0.5f;
			SmallThreshhold.DefaultValue = 0.7f;
			MediumThreshhold.DefaultValue = 0.99f;
			SmallExplosionScalar.DefaultValue = 0.3795f;
			MediumExplosionScalar.DefaultValue = 0.66f;
			
			ReticleQData.Description = "Quickdata that points to the texture information for the reticle for this payload type.";
			// The default reticle is the cross reticle file, and the reference is typed to
			// ReticleData.
			ReticleQData.DefaultValue = RootPath.GetFullPath("data\\contra\\qdata\\weapons\\reticles\\CrossReticle.qd");
		}

		/// <summary>
		/// Supplies the name that CraftPartBase.ExportBinaryData writes into its hidden Slot field.
		/// </summary>
		protected override string GetSlotType() 
		{
			return "WEAPON_SLOTS_Payload";
		}
				
		public override void ExportBinaryData(Quickdata.Export.ExportBuilder builder, Quickdata.Export.TypeReference typeReference)
		{

			// With no behavior set, an ERROR event is sent rather than a warning. The two hidden
			// enums are left unset by this method, and the base export still runs.
			if (Behavior.GetSurrogateData() == null)
			{
				builder.SendExportWarning(this, new QDEventArgs("Behavior Type not set. You need to set the field, or wait for a new build for this quickdata to properly work.", Behavior.GetLocation(), QDEventArgs.EventKind.ERROR));
			}
			else
			{
				// Both hidden enums are filled from the same behavior object before base export,
				// so they are written along with the rest of the record.
				damagePayload.SetProgrammaticValue((Behavior.GetSurrogateData() as CraftPartPayloadBaseBeh).GetDamageType());
				PayloadType.SetProgrammaticValue((Behavior.GetSurrogateData() as CraftPartPayloadBaseBeh).GetPayloadType());
			}	
			
			base.ExportBinaryData(builder, typeReference);
		}
	}
	#endregion
	
	#region "CraftPartPayloadBase Behaviors"
	/// <summary>
	/// Root of the payload behaviors. Both getters throw, so every behavior that can be selected
	/// must override both, or exporting a payload that uses it fails.
	/// </summary>
	public class CraftPartPayloadBaseBeh : RecordQDItem
	{
		public CraftPartPayloadBaseBeh() : base()
		{
		}

		public virtual string GetDamageType()
		{
			throw new Exception("Damage Type not set");
		}

		public virtual string GetPayloadType()
		{
			throw new Exception("Payload Type not set");
		}

	}
	
	/// <summary>
	/// Slug adds no tuning fields; it only supplies its two names.
	/// </summary>
	public class CraftPartPayloadSlugBeh : CraftPartPayloadBaseBeh
	{
		public CraftPartPayloadSlugBeh()
		{
		}

		public override string GetDamageType()
		{
			return "DAMAGE_PAYLOAD_Slug";
		}

		public override string GetPayloadType()
		{
			return "CPPL_Slug";
		}
	}
	
	/// <summary>
	/// Javelin defaults are length 10, explode count 8, lifetime 5 and an AOE damage multiplier of
	/// 0.5; the two sounds have no default.
	/// </summary>
	public class CraftPartPayloadJavalinBeh : CraftPartPayloadBaseBeh
	{
		private SoundReferenceQDItem JavalinStartSound = new SoundReferenceQDItem();
		private SoundReferenceQDItem JavalinEndSound = new SoundReferenceQDItem();
		private FloatQDItem JavalinLength = new FloatQDItem();
		private IntQDItem JavalinExplodeCount = new IntQDItem();
		private FloatQDItem JavelinLifeTime = new FloatQDItem();
		private FloatQDItem JavelinAOEDamageMultiplier = new FloatQDItem();
		public CraftPartPayloadJavalinBeh()
		{
			JavalinLength.DefaultValue = 10.0f;
			JavalinExplodeCount.DefaultValue = 8;
			JavelinLifeTime.DefaultValue = 5.0f;
			JavelinAOEDamageMultiplier.DefaultValue = 0.5f;
		}
		
		public override string GetDamageType()
		{
			return "DAMAGE_PAYLOAD_Javelin";
		}

		public override string GetPayloadType()
		{
			return "CPPL_Javelin";
		}
	}
	
	/// <summary>
	/// Per the descriptions, an explosion dealing 100 with the default AOEDamageMultiplier of 0.5
	/// gives 50 AOE damage per second out to AOEDamageRange 5. A chain range multiplier of 1.5
	/// turns a radius of 20 into 30, and arcs jump at most 3 times by default. The arc lifetime,
	/// damage multiplier and decay fields set no default here.
	/// </summary>
	public class CraftPartPayloadTeslaBeh : CraftPartPayloadBaseBeh
	{
		private FloatQDItem AOEMaxDamage = new FloatQDItem();
		private SoundReferenceQDItem AOEDamageSoundStart = new SoundReferenceQDItem();
		private SoundReferenceQDItem AOEDamageSoundLoop = new SoundReferenceQDItem();
		private FloatQDItem AOEDamageMultiplier = new FloatQDItem();
		private FloatQDItem AOEDamageRange = new FloatQDItem();
		private FloatQDItem ChainLightingArcLifetime = new FloatQDItem();
		private FloatQDItem ChainLightingArcDamageMulipier = new FloatQDItem();
		private FloatQDItem ChainLightingArcDamageDamageDecay = new FloatQDItem();
		private FloatQDItem ChainLightingArcRangeMultiplier = new FloatQDItem();
		private IntQDItem MaxChainLightingArcJumps = new IntQDItem();
		
		public CraftPartPayloadTeslaBeh()
		{
			AOEMaxDamage.DefaultValue = 0.6f;
			AOEDamageSoundStart.Description = "Sound to play when starting an AOE damage";
			AOEDamageMultiplier.Description = "How much damage per second, AOE deals, relative to explosion damage.";
			AOEDamageMultiplier.DefaultValue = 0.5f;			
			ChainLightingArcRangeMultiplier.Description = "How much bigger the radius of the chain lighting from the explosion.";
			ChainLightingArcRangeMultiplier.DefaultValue = 1.5f;
			AOEDamageRange.Description = "How far the AOE damage reaches.";
			AOEDamageRange.DefaultValue = 5.0f;
			MaxChainLightingArcJumps.DefaultValue = 3;
		}
		
		public override string GetDamageType()
		{
			return "DAMAGE_PAYLOAD_Tesla";
		}

		public override string GetPayloadType()
		{
			return "CPPL_Tesla";
		}
	}
	
	/// <summary>
	/// From the descriptions, regenerating at the default 0.1 per second while equipped reaches the
	/// MaxRegen cap of 1.0 after 10 seconds.
	/// </summary>
	public class CraftPartPayloadHealingBeh : CraftPartPayloadBaseBeh
	{
		private FloatQDItem EquipRegenRate = new FloatQDItem();
		private FloatQDItem MaxRegen = new FloatQDItem();
		public CraftPartPayloadHealingBeh()
		{
			EquipRegenRate.Description = "How much health to regen per sec just by having this equipped.";
			EquipRegenRate.DefaultValue = 0.1f;
			MaxRegen.Description = "Maximum amount you can regenate passively";
			MaxRegen.DefaultValue = 1.0f;
		}
		
		public override string GetDamageType()
		{
			return "DAMAGE_PAYLOAD_Healing";
		}

		public override string GetPayloadType()
		{
			return "CPPL_Heal";
		}
	}
	
	/// <summary>
	/// Buff, Fire and Ice, like Slug, add no fields and differ only in the names they return.
	/// </summary>
	public class CraftPartPayloadBuffBeh : CraftPartPayloadBaseBeh
	{
		public CraftPartPayloadBuffBeh()
		{
		}
		
		public override string GetDamageType()
		{
			return "DAMAGE_PAYLOAD_Buff";
		}

		public override string GetPayloadType()
		{
			return "CPPL_Buff";
		}
	}
	
	public class CraftPartPayloadFireBeh : CraftPartPayloadBaseBeh
	{
		public CraftPartPayloadFireBeh()
		{
		}
		
		public override string GetDamageType()
		{
			return "DAMAGE_PAYLOAD_Fire";
		}

		public override string GetPayloadType()
		{
			return "CPPL_Fire";
		}
	}
	
	public class CraftPartPayloadIceBeh : CraftPartPayloadBaseBeh
	{
		public CraftPartPayloadIceBeh()
		{
		}
		
		public override string GetDamageType()
		{
			return "DAMAGE_PAYLOAD_Ice";
		}

		public override string GetPayloadType()
		{
			return "CPPL_Ice";
		}
	}
	
	

	#endregion
}
