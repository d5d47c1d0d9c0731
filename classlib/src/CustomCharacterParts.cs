/*
 * Declares the record types for character customization data: body parts, user accessories,
 * accessories with one diffuse texture per hair colour, and skins split into head, upper-body and
 * lower-body regions. Each field on a record is one QD item. Nested records such as
 * CustomCharacterSkinRegion and CustomCharacterDeveloperAccessory carry no Project attribute; they
 * are embedded as fields or used as vector element templates. The four catalog classes at the end
 * each hold a vector of references limited to one record type, which gathers stored parts,
 * accessories and skins into lists. Constructors only set defaults, descriptions and dataset
 * inclusion; no export logic is defined here.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
	/// <summary>
	/// The Project attribute gives the display name, the Characters category, the .qd extension and
	/// the open-file filter for this record type.
	/// </summary>
	[Project( "Custom Character Part", "Characters" , ".qd",
          "Custom Character Part (*.qd)|*.qd" )]
	class CustomCharacterPart : RecordQDItem
	{
		StringQDItem Name = new StringQDItem();
		ModelReferenceQDItem Model = new ModelReferenceQDItem();
		TextureReferenceQDItem DiffuseTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem NormalTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem SpecularTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem SkinMaskTexture = new TextureReferenceQDItem();
		BoolQDItem ShiftUVs = new BoolQDItem();
		/// <summary>
		/// Each element of this vector takes its shape from the CustomCharacterDeveloperAccessory
		/// template passed in: a model plus three textures, with no name and no incompatibility
		/// flags.
		/// </summary>
		VectorQDItem DeveloperAccessories = new VectorQDItem(new CustomCharacterDeveloperAccessory());
		BoolQDItem UseLargeDamageModel = new BoolQDItem();
		/// <summary>
		/// Values come from the named enum file. Both accessory records below use the same file and
		/// the same arguments, so parts and accessories draw their incompatibility choices from one
		/// shared set of types.
		/// </summary>
		EnumFromFileQDItem AccessoryIncompatibility = new EnumFromFileQDItem("CustomCharacterAccessoryTypes.enum", true);

		public CustomCharacterPart():base()
		{
			// Puts the part in every dataset rather than in a subset.
			this.IncludeInDataset = DatasetMode.AllDatasets;

			UseLargeDamageModel.Description = "This field is ignored for accessories. Set the field to true if the character part requires a larger character damage model. For instance, if this character part is a large jacket, then the normal damage model may not look appropriate.In this case, you would set the UseLargeDamageModel field to True.";
            UseLargeDamageModel.DefaultValueBool = false;

			DeveloperAccessories.Description = "Preconfigured accessories that are always included with the part. i.e. Lance's bandana";

			ShiftUVs.Description = "If the textures for the character are all on the same texture and they are cropped during Workbench compile time, then set ShiftUVs to false. If the texture for this part does not share its texture with another part (i.e. it's just a shirt), then set ShiftUVs to true.";
			ShiftUVs.DefaultValueBool = true;
			
			// Flags turns the enum into a set of check boxes, so several incompatible accessory
			// types can be marked at once, as the description below expects.
			AccessoryIncompatibility.Flags = true;
			AccessoryIncompatibility.Description = "Check the boxes of the type of accessories that are incompatible with this custom character part.";
		}
	}

	[Project( "Custom Character Accessory", "Characters" , ".qd",
          "Custom Character Accessory (*.qd)|*.qd" )]
	class CustomCharacterUserAccessory : RecordQDItem
	{
		StringQDItem Name = new StringQDItem();
		ModelReferenceQDItem Model = new ModelReferenceQDItem();
		TextureReferenceQDItem DiffuseTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem NormalTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem SpecularTexture = new TextureReferenceQDItem();
		EnumFromFileQDItem AccessoryIncompatibility = new EnumFromFileQDItem("CustomCharacterAccessoryTypes.enum", true);

		public CustomCharacterUserAccessory():base()
		{
			this.IncludeInDataset = DatasetMode.AllDatasets;
			
			AccessoryIncompatibility.Flags = true;
			AccessoryIncompatibility.Description = "Check the boxes of the type of accessories that are incompatible with this custom character part.";
		}
	}

	[Project( "Custom Character Accessory With Hair", "Characters" , ".qd",
          "Custom Character Accessory With Hair (*.qd)|*.qd" )]
	class CustomCharacterUserAccessoryWithHair : RecordQDItem
	{
		StringQDItem Name = new StringQDItem();
		ModelReferenceQDItem Model = new ModelReferenceQDItem();
		/// <summary>
		/// There is one diffuse texture for each hair colour, while the normal and specular maps
		/// below are shared by all five.
		/// </summary>
		TextureReferenceQDItem DiffuseTexture_Black = new TextureReferenceQDItem();
		TextureReferenceQDItem DiffuseTexture_Brown = new TextureReferenceQDItem();
		TextureReferenceQDItem DiffuseTexture_Blond = new TextureReferenceQDItem();
		TextureReferenceQDItem DiffuseTexture_Red = new TextureReferenceQDItem();
		TextureReferenceQDItem DiffuseTexture_Gray = new TextureReferenceQDItem();
		TextureReferenceQDItem NormalTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem SpecularTexture = new TextureReferenceQDItem();
		EnumFromFileQDItem AccessoryIncompatibility = new EnumFromFileQDItem("CustomCharacterAccessoryTypes.enum", true);

		public CustomCharacterUserAccessoryWithHair():base()
		{
			this.IncludeInDataset = DatasetMode.AllDatasets;

			AccessoryIncompatibility.Flags = true;
			AccessoryIncompatibility.Description = "Check the boxes of the type of accessories that are incompatible with this custom character part.";
		}
	}

	/// <summary>
	/// Carries no Project attribute and is used in this code only as the element template for
	/// CustomCharacterPart.DeveloperAccessories.
	/// </summary>
	class CustomCharacterDeveloperAccessory : RecordQDItem
	{
		ModelReferenceQDItem Model = new ModelReferenceQDItem();
		TextureReferenceQDItem DiffuseTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem NormalTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem SpecularTexture = new TextureReferenceQDItem();
	}

	[Project( "Custom Character Skin", "Characters" , ".qd",
          "Custom Character Skin (*.qd)|*.qd" )]
	class CustomCharacterSkin : RecordQDItem
	{
		StringQDItem Name = new StringQDItem();
		/// <summary>
		/// Each body region has its own diffuse, normal and specular textures through
		/// CustomCharacterSkinRegion.
		/// </summary>
		CustomCharacterSkinRegion Head = new CustomCharacterSkinRegion();
		CustomCharacterSkinRegion UpperBody = new CustomCharacterSkinRegion();
		CustomCharacterSkinRegion LowerBody = new CustomCharacterSkinRegion();

		public CustomCharacterSkin():base()
		{
			this.IncludeInDataset = DatasetMode.AllDatasets;
		}
	}

	class CustomCharacterSkinRegion : RecordQDItem
	{
		TextureReferenceQDItem DiffuseTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem NormalTexture = new TextureReferenceQDItem();
		TextureReferenceQDItem SpecularTexture = new TextureReferenceQDItem();
	}

	class CustomCharacterRegion : RecordQDItem
	{
		/// <summary>
		/// A vector of references that accept only CustomCharacterPart records. The three group
		/// classes below follow the same pattern for user accessories, accessories with hair, and
		/// skins.
		/// </summary>
		VectorQDItem Catalog = new VectorQDItem( new QuickdataReferenceQDItem(typeof(CustomCharacterPart)) );
	}
	
	class CustomCharacterAccessoryGroup : RecordQDItem
	{
		VectorQDItem Catalog = new VectorQDItem( new QuickdataReferenceQDItem(typeof(CustomCharacterUserAccessory)) );
	}
	
	class CustomCharacterAccessoryWithHairGroup : RecordQDItem
	{
		VectorQDItem Catalog = new VectorQDItem( new QuickdataReferenceQDItem(typeof(CustomCharacterUserAccessoryWithHair)) );
	}

	class CustomCharacterSkinGroup : RecordQDItem
	{
		VectorQDItem Catalog = new VectorQDItem( new QuickdataReferenceQDItem(typeof(CustomCharacterSkin)) );
	}
}
