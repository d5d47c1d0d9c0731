/*
 * Defines the character data records: a character project record, an equipment table record,
 * damage-effect cutout records and per-bone damage multipliers. The character record ties together
 * a name, a skeleton, a ragdoll, a collision model, gib data, a damage-effect reference, a list of
 * location damage multipliers, custom parts and an equipment reference. The other records supply
 * the element layouts for those lists and references. Every constructor here only sets
 * descriptions, defaults, export formats or dataset inclusion. None of them holds logic that runs
 * later.
 */
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.QDUtilities;


namespace classlib
{
    #region CharacterModelData

    /// <summary>
    /// The attribute gives the display name, the category and the file dialog filter under which
    /// these records are created and opened as .qd files.
    /// </summary>
    [Project("Bro Character Data", "Characters", "Bro Characters Quickdata (*.qd)|*.qd", null)]
    class CharacterModelData	: RecordQDItem
	{
		#region CharacterModelData - Members

		StringQDItem					Name			    = new StringQDItem();
        SkeletonReferenceQDItem         skeletonId          = new SkeletonReferenceQDItem();
        HavokReferenceQDItem            ragdollId           = new HavokReferenceQDItem();
        ModelReferenceQDItem            collisionId         = new ModelReferenceQDItem();
        /// <summary>
        /// This pointer is typed to Gibs, and CustomParts below is typed to CustomCharacter, so
        /// each one can only hold a record of its own type.
        /// </summary>
        PointerQDItem                   GibData             = new PointerQDItem(typeof(Gibs));
        /// <summary>
        /// This reference is restricted to CharacterDamageFX files. EquipmentParts below is
        /// restricted the same way to CustomCharacterEquipment.
        /// </summary>
        QuickdataReferenceQDItem        DamageFX            = new QuickdataReferenceQDItem(typeof(CharacterDamageFX));
        /// <summary>
        /// The constructor argument is the element template, so every entry in this list has the
        /// start bone, end bone and multiplier layout of CharacterLocationDamageMultiplier.
        /// </summary>
        VectorQDItem                    damageMultipliers   = new VectorQDItem(new CharacterLocationDamageMultiplier());
        PointerQDItem                   CustomParts         = new PointerQDItem(typeof(CustomCharacter));
        QuickdataReferenceQDItem        EquipmentParts      = new QuickdataReferenceQDItem( typeof( CustomCharacterEquipment ) );

		#endregion

		#region CharacterModelData - Methods

        public CharacterModelData() : base()
        {
        }

		#endregion

	}

	#endregion
    
    #region CustomCharacterEquipment

    /// <summary>
    /// This record is a project of its own in the Characters category. A character reaches it
    /// through the typed reference in CharacterModelData.
    /// </summary>
    [Project("Custom Character Equipment", "Characters", ".qd", "Custom Character Equipment (*.qd)|*.qd", null)]
    class CustomCharacterEquipment : RecordQDItem
    {
        /// <summary>
        /// Each row follows CustomCharacterEquipmentModel, which pairs an equipment reference with
        /// a model reference.
        /// </summary>
        TableQDItem Equipment = new TableQDItem( new CustomCharacterEquipmentModel(), "Equipment" );

        public CustomCharacterEquipment(  ) : base(  )
        {
            // The record is set to DatasetMode.EXCLUDE, so it is left out of the dataset even
            // though characters refer to it.
            IncludeInDataset = DatasetMode.EXCLUDE;
        }
    }


    class CustomCharacterEquipmentModel : RecordQDItem
    {
		/// <summary>
		/// This reference is built without a type argument, unlike the typed references in
		/// CharacterModelData, so it is not limited to one record type.
		/// </summary>
		QuickdataReferenceQDItem Equipment = new QuickdataReferenceQDItem();
		ModelReferenceQDItem Model = new ModelReferenceQDItem();
    }
	#endregion
	
    #region CharacterDamageFX

	class CharacterDamageFXInfo : RecordQDItem
	{
		ModelReferenceQDItem			diffuseUnwrapModelId = new ModelReferenceQDItem();
		ModelReferenceQDItem			normalUnwrapModelId = new ModelReferenceQDItem();
		VectorQDItem					materialIDs = new VectorQDItem( new StringQDItem() );
		VectorQDItem					cutOutInfo = new VectorQDItem( new CharacterCutoutInfo() );

		/// <summary>
		/// The export type is set on the list's child template rather than on single entries, so
		/// every material ID string is exported as a CRC string.
		/// </summary>
		public CharacterDamageFXInfo() : base()
		{
			( materialIDs.ChildTemplate as StringQDItem ).ExportType = StringQDItem.ExportAs.CRCString;
		}
	}


	class CharacterCutoutInfo : RecordQDItem
	{
		ModelReferenceQDItem			modelId = new ModelReferenceQDItem();
		TextureReferenceQDItem			diffuseTextureId = new TextureReferenceQDItem();
		TextureReferenceQDItem			normalTextureId = new TextureReferenceQDItem();
		Vector3DQDItem					modelImpactPos = new Vector3DQDItem();
		Vector3DQDItem					modelDir = new Vector3DQDItem();
		FloatQDItem						startDistance = new FloatQDItem();
		FloatQDItem						endDistance = new FloatQDItem();
		IntQDItem						overlapMask = new IntQDItem();

		/// <summary>
		/// With the defaults, modelDir (0.7071, -0.7071, 0) has a length of about 1 and points at
		/// 45 degrees, and the start and end distances of -0.75 and 1.0 give a span 1.75 units
		/// long.
		/// </summary>
		public CharacterCutoutInfo() : base()
		{
			this.modelImpactPos.Description = "Position at center of impact in model space.";
			this.modelImpactPos.SetDefault( 0.4f, 5.25f, 0.0f );

			this.modelDir.Description = "Direction of impact.";
			this.modelDir.SetDefault( 0.7071f, -0.7071f, 0.0f );

			this.startDistance.Description = "Distance backwards (along modelDir) from the impact point where the pojection starts.";
			this.startDistance.DefaultValue = -0.75;
			this.endDistance.Description = "Distance forward (along vModelDir) from the impact point where the projection ends.";
			this.endDistance.DefaultValue = 1.0;

			this.overlapMask.Description = "Bit mask to prevent drawing overlapping cutouts.";
			// The default mask sets only the lowest bit.
			this.overlapMask.DefaultValue = 0x01;
		}
	}
	
	
	class CharacterLocationDamageMultiplier : RecordQDItem
    {
        /// <summary>
        /// C# runs field initializers before the constructor body, so the fields declared below
        /// this constructor are already built when it sets them.
        /// </summary>
        public CharacterLocationDamageMultiplier()
            : base()
        {
            // Both bone names are exported as attachment hashes instead of as text.
            this.startBoneName.ExportType = StringQDItem.ExportAs.AttachmentHash;
            this.endBoneName.ExportType = StringQDItem.ExportAs.AttachmentHash;
            // A new multiplier row starts at 1.0.
            this.damageMultiplier.DefaultValue = 1.0;
        }
		
		StringQDItem		startBoneName = new StringQDItem();
		StringQDItem		endBoneName = new StringQDItem();
		FloatQDItem			damageMultiplier = new FloatQDItem();
	}

    #endregion
}
