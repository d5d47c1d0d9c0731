/*
 * Describes a splat type: a decal, two particle effects, a lifetime, a radius, damage per second,
 * a skid time, a spread growth per hit and a damage payload chosen from an enum. The ChangeType
 * attribute names the Decal field together with the QuickdataReferenceQDItem and
 * DecalReferenceQDItem type names. On export, the record checks the payload and sends a warning if
 * its integer value is zero, then exports normally in either case.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.QDUtilities;
using Quickdata.Assertions;
using Quickdata.Export;


namespace classlib
{
	/**
	 * Stores info that pertains to a specific splat type (rays or pixie)
	 */
    [ChangeType("Decal", "Quickdata.Components.ResourceReferences.QuickdataReferenceQDItem", "Quickdata.Components.ResourceReferences.DecalReferenceQDItem")]
    [Project("Bro Splat Data", "Weapons", ".qd", "Bro Splat Quickdata (*.qd)|*.qd", null)]
	public class SplatData : RecordQDItem
	{
		/// <summary>
		/// Decal is the only public field. The other fields use the default private access.
		/// </summary>
		public DecalReferenceQDItem			Decal = new DecalReferenceQDItem();

		ParticleEffectReferenceQDItem		pclFile = new ParticleEffectReferenceQDItem();
		ParticleEffectReferenceQDItem		mainPclFile = new ParticleEffectReferenceQDItem();
		FloatQDItem							lifetime = new FloatQDItem();
		FloatQDItem							radius = new FloatQDItem();
		FloatQDItem							damagePerSecond = new FloatQDItem();
		FloatQDItem							skidTime = new FloatQDItem();
		FloatQDItem							spreadPerHit = new FloatQDItem();
		/// <summary>
		/// The payload choices come from DamageFlagsPayload.enum. The constructor also ties them to
		/// the EDamagePayloads enum in weapontypes.h through SetEnumTranslator.
		/// </summary>
		EnumFromFileQDItem					damagePayload = new EnumFromFileQDItem( "DamageFlagsPayload.enum", true );

		public SplatData() : base()
		{
			this.lifetime.DefaultValue = 60;
			this.lifetime.Description = "The lifetime of the splat in seconds.  Set to a value <= 0 for infinite.";

			this.radius.DefaultValue = 5;
			this.radius.Description = "Radius of individual splats in feet.";

			this.damagePerSecond.DefaultValue = 0.5;
			this.damagePerSecond.Description = "Damage that contact with this splat causes every second";

			this.skidTime.DefaultValue = 2;
			this.skidTime.Description = "Time for the center of mass to skid to a stop";

			this.spreadPerHit.DefaultValue = 0.25;
			// By default, each consecutive hit grows the deposit radius by 0.25, starting from a
			// base radius of 5.
			this.spreadPerHit.Description = "Grows the radius splats are deposited at with each consecutive hit by this amount";

			this.damagePayload.SetEnumTranslator( "weapontypes.h", "EDamagePayloads" );
			this.damagePayload.Description = "The type of damgage inflicted on the target.";
			this.damagePayload.DefaultValue = "DAMAGE_PAYLOAD_Undefined";
		}

		/// <summary>
		/// The warning does not stop the export: base.ExportBinaryData runs whether or not the
		/// payload check fails.
		/// </summary>
		public override void ExportBinaryData( ExportBuilder builder, TypeReference typeReference )
		{
			if( this.damagePayload.GetIntegerValue(  ) == 0 )
			{
				builder.SendExportWarning( this, new QDEventArgs( "damageFlagType and damageFlagPayload must be set", GetLocation(  ), QDEventArgs.EventKind.WARNING ) );
			}
			base.ExportBinaryData( builder, typeReference );
		}
	}
}
