/*
 * Describes damage decals: DamageDecalInfo holds a vector of DamageDecal entries plus one
 * HealedDecal texture pair. Each DamageDecal pairs DamageFlags with a DamageDecalUnion, which
 * offers either a static texture pair or an animated form, along with a scale and a lifetime.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;


namespace classlib
{
	public class DamageDecalStatic : RecordQDItem
	{
		TextureReferenceQDItem DiffuseTexture	= new TextureReferenceQDItem();
		TextureReferenceQDItem NormalTexture	= new TextureReferenceQDItem();
	}

	public class DamageDecalAnimated : RecordQDItem
	{
		TextureReferenceQDItem DiffuseTexture	= new TextureReferenceQDItem();
		TextureReferenceQDItem NormalTexture	= new TextureReferenceQDItem();

		/// <summary>
		/// Rows, Columns and FrameRate are the only settings the animated form adds over
		/// DamageDecalStatic, which has the same two textures.
		/// </summary>
		IntQDItem Rows			= new IntQDItem();
		IntQDItem Columns		= new IntQDItem();
		FloatQDItem FrameRate	= new FloatQDItem();
	}

	/// <summary>
	/// As a UnionQDItem, it offers Static and Animated as alternative texture setups for one decal.
	/// </summary>
	public class DamageDecalUnion : UnionQDItem
	{
		DamageDecalStatic Static	= new DamageDecalStatic();
		DamageDecalAnimated Animated= new DamageDecalAnimated();
	}
	
	public class DamageDecal : RecordQDItem
	{
		DamageFlags DamageFlags	= new DamageFlags();
		DamageDecalUnion Decal	= new DamageDecalUnion();

		FloatQDItem Scale		= new FloatQDItem();
		FloatQDItem LifeTime	= new FloatQDItem();

		public DamageDecal()
		{
			// Scale starts at 0.25, and LifeTime starts at 0, which its description treats as
			// never beginning to fade.
			this.Scale.DefaultValue = 0.25;
			
			this.LifeTime.DefaultValue = 0.0;
			this.LifeTime.Description = "The time in seconds that the decal should display before it begins fade away. Set the life time to zero for infinite life time.";
		}
	}

	
	public class HealedDecal : RecordQDItem
	{
		TextureReferenceQDItem DiffuseTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem NormalTexture = new TextureReferenceQDItem();
	}


	
	public class DamageDecalInfo : RecordQDItem
	{
		/// <summary>
		/// The vector's element type comes from a DamageDecal instance, so each entry carries its
		/// own flags, texture setup, scale and lifetime.
		/// </summary>
		VectorQDItem NewDamageDecals = new VectorQDItem(new DamageDecal());
		HealedDecal HealedDecal		= new HealedDecal();
	}

}
