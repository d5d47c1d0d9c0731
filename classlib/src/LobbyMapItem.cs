/*
 * Describes a lobby map entry whose two textures are gathered into a dataset at export time. The
 * dataset name is not stored. ExportBinaryData copies levelName into dataSetName, configures
 * textureDataset from that name and the generateDataset flag, registers both textures, and only
 * then runs the base export. GetValue reports the name that was copied.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Export;

namespace classlib
{
	public class LobbyMapItem : RecordQDItem
	{
		StringQDItem				levelName			= new StringQDItem();
		StringQDItem				dataSetName			= new StringQDItem();
		TextureReferenceQDItem		backGroundTexture	= new TextureReferenceQDItem();
		TextureReferenceQDItem		buttonTexture		= new TextureReferenceQDItem();
		DatasetMaker				textureDataset		= new DatasetMaker();
		BoolQDItem					generateDataset		= new BoolQDItem();

		public LobbyMapItem()
		{
			// The field is read-only and is not saved, because its value is rebuilt from levelName
			// on each export.
			dataSetName.Editable		= false;
			dataSetName.Serialize		= false;

			// The flag is saved with the item but left out of the binary export. Its only use is
			// to set textureDataset.GenerateDataset.
			generateDataset.Serialize	= true;
			generateDataset.Export		= false;
			generateDataset.DefaultValue= "True";
			generateDataset.Description	= "When 'true' a dataset will automatically be generated for the textures.";

			// This text is appended after the dataset content; the leading "\n" puts it on a line
			// of its own.
			textureDataset.Postamble	= "\n-datasets\\global.das";

			backGroundTexture.IncludeInDataset	= DatasetMode.MODE_NORMAL;
			buttonTexture.IncludeInDataset	= DatasetMode.MODE_NORMAL;

		}

		public DatasetMaker Dataset
		{
			get { return textureDataset; }
		}

		public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
		{
			// This copy must come first, because the next line reads the name it sets. Before any
			// export, GetValue returns whatever dataSetName holds instead of the level name.
			dataSetName.SetProgrammaticValue(levelName.GetProgrammaticValue());
			textureDataset.DataSetName		= dataSetName.GetProgrammaticValue();
			textureDataset.GenerateDataset	= generateDataset.GetProgrammaticValue();
			textureDataset.AddResource(backGroundTexture);
			textureDataset.AddResource(buttonTexture);

			// The base export runs last, so it sees the dataset already named and holding both
			// textures.
			base.ExportBinaryData(builder, typeReference);
		}

		public override void GetProperties(out EditableQDItemProperties properties, IQDEditControlService service)
		{
			base.GetProperties(out properties, service);
			properties.WeakValue = false;
		}
		
		public override string GetValue()
		{
			return dataSetName.GetProgrammaticValue();
		}

	}
}
