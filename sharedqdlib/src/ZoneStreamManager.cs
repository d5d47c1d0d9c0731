/*
 * Builds and exports editor records for a zone-streaming grid, and a few unrelated record types
 * for text styles, command icons, actions and input mappings. ZoneStreamManager checks the current
 * platform through IsLowRes and takes one of two paths. On low-res platforms it hands loading,
 * dataset setup and postamble text to ZoneStreamManagerLayer, whose ZoneLayerData rows cover row
 * ranges. On other platforms it fills a row-by-column grid of ZoneData from zone files found on
 * disk. Its export step clears whichever side the platform does not use. Actions merges entries
 * from a chain of base action files at export, and keeps its own entries whenever a key is already
 * present.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Engine;
using Quickdata.Components.ResourceReferences;
namespace sharedqdlib
{
	[ProjectAttribute( "ZoneStreamManager", "General", ".qd", "ZoneStreamManager (*.qd)|*.qd" )]
	public class ZoneStreamManager : RecordQDItem
	{
		FloatQDItem 		OriginOffsetX	= new FloatQDItem();

   		FloatQDItem		OriginOffsetZ	= new FloatQDItem(); 

		FloatQDItem 		ZoneXSize      = new FloatQDItem();

		FloatQDItem 		ZoneZSize      = new FloatQDItem();
  
		BoolQDItem 			FirstRowIsIndented = new BoolQDItem();
			
		FloatQDItem 		ZoneBuffer		= new FloatQDItem();

		StringQDItem		FolderName		= new StringQDItem();
        
		/// <summary>
		/// Grid of rows, each a vector of ZoneData; row r, column c sits at [r-1][c-1] and matches
		/// the file suffix "_r_c_.ma".
		/// </summary>
		VectorQDItem		Data			= new VectorQDItem( new VectorQDItem( new ZoneData() ));

		ZoneStreamManagerLayer 				ZoneLowLod		= new ZoneStreamManagerLayer();
		
		ModelReferenceQDItem 				HiResMapModel   = new ModelReferenceQDItem();

		ModelReferenceQDItem 				HiResMapModelFrame   = new ModelReferenceQDItem();
		
		DatasetMaker						HiResDataset	= new DatasetMaker();

		public ZoneStreamManager()
		{
			ZoneXSize.DefaultValue  = 1000;
			ZoneZSize.DefaultValue  = 1000;
			ZoneBuffer.DefaultValue = 50;
			
			ZoneBuffer.Description  = "The width of the \"trigger\".";

			FolderName.Description = "Name of the folder where the zones files live.";
			// Used only to locate zone files while loading, so it is kept out of the exported
			// data.
			FolderName.Export	   = false;
			
			IncludeInDataset = DatasetMode.Yes;

			HideUnusableSections();
			
			// Editability depends on the platform, so it is applied here and again every time the
			// workspace platform changes.
			Workspace.CurrentPlatformChanged += new EventHandler( Workspace_CurrentPlatformChanged );
		}

		private void Workspace_CurrentPlatformChanged( object sender, EventArgs e )
		{
			HideUnusableSections();
			// Re-applies the editable split for the new platform, then reports a structure change
			// for this record.
			CallStructureChanged();
		}

		/// <summary>
		/// Static and read from the workspace, so every instance gives the same answer. The name is
		/// lowered first, so "Wii", "PS2" and "PC_LOW" also match.
		/// </summary>
		public static bool IsLowRes()
		{
			string platform = Workspace.CurrentPlatform.ToLower();
			return( platform == "wii" || platform == "ps2" || platform == "pc_low" );

		}

		public bool NoStreaming()
		{
			// Low-res platforms ask whether the layer table is empty; other platforms ask whether
			// the grid has no rows.
			if( IsLowRes() )
			{
				return ZoneLowLod.NoStreaming();
			}
			else
			{
				return IsEmpty();
			}
		}

		public bool IsEmpty()
		{
			return ( Data.Count == 0 );
		}
		
		
		public void LoadDataFromFileName( string baseFileName )
		{
			// Low-res platforms only fill the layer table, passing the Z origin offset and the Z
			// zone size; the grid is left alone.
			if( IsLowRes() )
			{
				ZoneLowLod.SetUpData( baseFileName, FolderName.GetProgrammaticValue(), (float)OriginOffsetZ.GetProgrammaticValue(), (float) ZoneZSize.GetProgrammaticValue() );
				return;
			}
			string dirName = Path.GetDirectoryName( baseFileName );
			dirName += "\\";
			
			// Null and empty both mean the zone files sit directly beside the base file.
			if( ( FolderName.GetValue() != "" ) && ( FolderName.GetValue() != null ) )
			{
				dirName += FolderName.GetValue() + "\\";
			}

			// Example: base "C:\maps\forest.qd" with folder "zones" gives
			// "C:\maps\zones\forest_zone_" and a first file "C:\maps\zones\forest_zone_1_1_.ma".
			string baseZoneName = dirName +
					System.IO.Path.GetFileNameWithoutExtension( baseFileName ) + "_zone_";

			int curRow = 1;
			int curCol = 1;
			int firstRowWidth = 0;
			
			string curZoneFile = baseZoneName + curRow + "_" + curCol + "_.ma";

			// The HUD texture path comes from the EORPROJ root, not from the map folder, e.g.
			// RootDir + "raw\textures\HUD\HUD_mapText_forest_1_1_d.tga".
			RootPath root = new RootPath( System.Environment.GetEnvironmentVariable( "EORPROJ" ));
			string hudMapBaseName = root.RootDir + "raw\\textures\\HUD\\HUD_mapText_" +
					System.IO.Path.GetFileNameWithoutExtension( baseFileName ) + "_";

	          	string hudMapZoneFile = hudMapBaseName + curRow + "_" + curCol + "_d.tga";   
			
			// The outer loop stops at the first row whose column-1 zone file is missing.
			while( File.Exists( curZoneFile ) )
			{
				VectorQDItem curRowData;
				// Rows already in the grid are reused in place; only rows past the current count
				// are appended.
				if( curRow < (Data.Count + 1) )
				{
					QDDataVariantVector   childData = new QDDataVariantVector( Data );
					curRowData = (VectorQDItem)childData.GetItemAt( curRow - 1 ).QDComponent;
				}
				else
				{
					curRowData = (VectorQDItem)Data.AddAndGetNewItem(null, null, null);
				}						

				// A do-while is safe here because the file for the current column was already
				// confirmed to exist by the check that led here.
				do
				{
					ZoneData zoneData;
					if( curCol < curRowData.Count + 1 )
					{
						QDDataVariantVector childData = new QDDataVariantVector( curRowData );
						zoneData = (ZoneData)childData.GetItemAt( curCol - 1 ).QDComponent;
					}
					else
					{
						zoneData = (ZoneData)curRowData.AddAndGetNewItem(null, null, null);
					}

					// A zone without its HUD texture file gets an empty texture path instead of
					// one that points nowhere.
					if( !File.Exists( hudMapZoneFile ) )
					{
						hudMapZoneFile = "";
					}
					zoneData.SetZoneObject( curZoneFile, hudMapZoneFile );
					
					// Advances the column and builds the next file name so the width limit below
					// can be tested against it.
					curZoneFile = baseZoneName + curRow + "_" + ++curCol + "_.ma";

					// From the second row on, the first row's column count is the limit. A row
					// whose next file runs past it is reported and cut short before that file is
					// added, so later rows cannot grow wider than row 1.
					if( curRow > 1 && curCol > firstRowWidth && File.Exists( curZoneFile ) )
					{
						MessageBox.Show( "Too many files... unexpected file \"" + curZoneFile );
						break;
					}

					curZoneFile = baseZoneName + curRow + "_" + curCol + "_.ma";
					// The HUD name must follow the new column so the next zone is not paired with
					// the previous texture.
					hudMapZoneFile = hudMapBaseName + curRow + "_" + curCol + "_d.tga";
				}
				while( File.Exists( curZoneFile ) );

				// Row 1 fixes the grid width. Example: files _1_1_ to _1_4_ end the loop with
				// curCol 5, so the width is 4.
				if( curRow == 1 )
				{
					firstRowWidth = curCol -1;
				}

				// Shorter rows are padded so each reaches the row-1 width. Example: width 4, row 2
				// has two files, so curCol is 3; "_2_3_" and "_2_4_" are reported and two blank
				// ZoneData entries are added.
				while( firstRowWidth > curCol - 1 )
				{
					string missingFile = baseZoneName + curRow + "_" + curCol + "_.ma";
					MessageBox.Show( "Missing file \"" + missingFile );
					curRowData.AddAndGetNewItem( null, null, null );
					++curCol;
				}
				curCol = 1;
				
				// Starts the next row at column 1; the outer loop's File.Exists check decides
				// whether that row exists.
				curZoneFile = baseZoneName + ++curRow + "_" + curCol + "_.ma";
				hudMapZoneFile = hudMapBaseName + curRow + "_" + curCol + "_d.tga";
			}

		}
		
		public void LoadDataSet( DatasetMaker masterDataSet )
		{
			// On the grid path, each zone gets the master dataset as its parent through the lines
			// appended in SetZoneObjectDataSet.
			if( IsLowRes() )
			{
				ZoneLowLod.SetUpDataSet(masterDataSet);
			}
			else
			{
				foreach( VectorQDItem rowData in Data )
				{
					foreach( ZoneData zoneData in rowData )
					{
						zoneData.SetZoneObjectDataSet(masterDataSet);
					}
				}
			}
		}

		/// <summary>
		/// Always returns a list, empty on low-res platforms, and holds only the non-null LOD
		/// references of the grid zones.
		/// </summary>
		public ArrayList GetLodResources()
		{
			ArrayList lodResources = new ArrayList();

			if( !IsLowRes() )
			{
				foreach( VectorQDItem rowData in Data )
				{
					foreach( ZoneData zoneData in rowData )
					{
						ResReferenceQDItem lodReference = zoneData.GetZoneObjectLod();
						if( lodReference != null )
						{
							lodResources.Add( lodReference );
						}
					}
				}
			}
			
			return lodResources;
		}

		public string WritePostAmble(ExportBuilder builder)
		{
			string  s = "";
			
			if( IsLowRes() )
			{
				return ZoneLowLod.WritePostAmble( builder );
			}
			else
			{
				foreach( VectorQDItem rowData in Data )
				{
					foreach( ZoneData zoneData in rowData )
					{
						RootPath root = new RootPath( System.Environment.GetEnvironmentVariable( "EORPROJ" ));

						// One line per zone, e.g. "\n*Sounds <temp dir relative to
						// root>\forest_zone_1_1_.ma.das" for a zone whose dataset is named after
						// its file. DataSetName renames the zone's dataset before it is read.
						s += "\n*Sounds " + root.GetRelativePath( builder.TempDirectory ) + "\\" +
							zoneData.DataSetName() + ".das";
					}
				}
			}


			return s;
		}
		
		public override void ExportBinaryData( ExportBuilder builder, TypeReference typeReference )
		{
			// Both branches run before the base export so the cleared grid or the extra map
			// resources are in place when it writes the data.
			if( IsLowRes() )
			{
				// Low-res exports drop the grid and skip the hi-res dataset, leaving the layer
				// table as the only zone data.
				Data.ProgrammaticRemoveAll();
				HiResDataset.GenerateDataset = false;
			}
			else
			{
				// The hi-res build puts both map models into one dataset named "Map".
				HiResDataset.DataSetName = "Map";
				HiResDataset.AddResource( HiResMapModel );
				HiResDataset.AddResource( HiResMapModelFrame );
			}

			base.ExportBinaryData(builder, typeReference);
		}


		void HideUnusableSections()
		{
			// Only one side is editable at a time: the layer table on low-res platforms, and the
			// grid and trigger width elsewhere.
			if( IsLowRes() )
			{
				ZoneBuffer.Editable  = false;
				Data.Editable = false;
				ZoneLowLod.Editable = true;
			}
			else
			{
				ZoneBuffer.Editable  = true;
				Data.Editable = true;
				ZoneLowLod.Editable = false;
			}
		}
	}
	
	/// <summary>
	/// One grid cell. The constructor puts the zone object, map texture and both water references
	/// into its dataset; ambient sounds are added at export.
	/// </summary>
	public class ZoneData : RecordQDItem
	{
		ObjectReference 			ZoneObject	= new ObjectReference();
		QuickdataReferenceQDItem 	ZoneLowLodQD= new QuickdataReferenceQDItem();
		TextureReferenceQDItem 		MapTexture	= new TextureReferenceQDItem();
		DatasetMaker 				DataSet		= new DatasetMaker();
		
		VectorQDItem			AmbientSounds = new VectorQDItem( new QuickdataReferenceQDItem(typeof( ZoneStreamAmbient )) );

		ObjectReference			WaterZoneA	= new ObjectReference();
		ObjectReference			WaterZoneB	= new ObjectReference();

		public ZoneData()
		{
			AmbientSounds.Description = "Sound to play for this zone";
			ZoneLowLodQD.FileFilter = "Zone lod lows (*.zonelowqd)|*.zonelowqd";
			DataSet.AddResource( ZoneObject );
			DataSet.AddResource( MapTexture );
			DataSet.AddResource( WaterZoneA );
			DataSet.AddResource( WaterZoneB );
		}

		public void SetZoneObject( string zoneFileObject, string zoneMapTexture )
		{
			ZoneObject.SetValue( zoneFileObject, null );
			MapTexture.SetValue( zoneMapTexture, null );
		}
		
		public void SetZoneObjectDataSet( DatasetMaker masterDataSet )
		{
			// These lines are appended, not assigned, so each call adds them again.
			DataSet.Postamble += "\n-datasets\\global.das";
			DataSet.Postamble += "\n!sounds";

			// The "$childto" line names the master dataset passed in by LoadDataSet.
			DataSet.Preamble += "$childto " + masterDataSet.GetDataSetName() + "\n";
			DataSet.Preamble += "$multipassbudget 5000000 \n";
		}

		public string DataSetName()
		{
			// The dataset takes the zone object's current value as its name, so the result follows
			// whatever file SetZoneObject last stored.
			DataSet.DataSetName = ZoneObject.GetValue();

			return DataSet.GetDataSetName();
		}

		public ResReferenceQDItem GetZoneObjectLod()
		{
			return ZoneLowLodQD;
		}
				
		public override void ExportBinaryData( ExportBuilder builder, TypeReference typeReference )
		{
			// Named again at export so the written dataset matches the name used in the manager's
			// postamble lines.
			DataSet.DataSetName = ZoneObject.GetValue();
			
			foreach(QuickdataReferenceQDItem sound in AmbientSounds) 
				DataSet.AddResource( sound );
			
			base.ExportBinaryData(builder, typeReference);
		}
	}

	public class ZoneStreamManagerLayer : RecordQDItem
	{
		/// <summary>
		/// Table of layers keyed by their RowStartIndex field.
		/// </summary>
		TableQDItem 		Data		= new TableQDItem( new ZoneLayerData(), "RowStartIndex" );
		
		ZoneLayerMapData	MapData		= new ZoneLayerMapData();

		public ZoneStreamManagerLayer()
		{
			IncludeInDataset = DatasetMode.Yes;
		}

		public bool NoStreaming()
		{
			return ( Data.Count == 0 );
		}

		public override void ExportBinaryData( ExportBuilder builder, TypeReference typeReference )
		{

			// Mirrors the manager: on hi-res platforms the layer table is emptied before export.
			if( !ZoneStreamManager.IsLowRes() )
			{
				Data.ProgrammaticRemoveAll();
			}
			
			ZoneLayerData prev = null;
			
			// Each layer should start on the row after the previous layer ends. Example: rows 1–3
			// then 5–7 warns "Gap between layer [3] and [5]"; export still goes on.
			foreach( ZoneLayerData layer in Data ) 
			{
				if( prev != null )
				{
					if( layer.GetStartIndex() != prev.GetEndIndex() + 1 )
					{
						builder.SendExportWarning( this, new QDEventArgs( "Gap between layer [" 
							+ prev.GetEndIndex() + "] and [" + layer.GetStartIndex() + "]", GetLocation() ));
					}
				}
				prev = layer;
			}
			base.ExportBinaryData(builder, typeReference); 
			
		}
		
		public void SetUpData( string baseFileName, string folderName, float offset, float blocksize)
		{			
			foreach( ZoneLayerData layer in Data )
			{
				// The Z offset is negated before it reaches ZLoadLine, so an origin offset of 500
				// enters the formula as -500.
				layer.SetUpData( baseFileName, folderName, -offset, blocksize );
			}
		}
			
		public void SetUpDataSet( DatasetMaker masterDataSet )
		{
			foreach( ZoneLayerData layer in Data )
			{
				layer.SetMasterDataset( masterDataSet );
			}
		}
		
		public string WritePostAmble(ExportBuilder builder)
		{
			string  s = "";
			
			foreach( ZoneLayerData layer in Data )
			{
				RootPath root = new RootPath( System.Environment.GetEnvironmentVariable( "EORPROJ" ));

				// Same "*Sounds" line format as the grid path, one per layer instead of one per
				// zone.
				s += "\n*Sounds " + root.GetRelativePath( builder.TempDirectory ) + "\\" +
					layer.DataSetName() + ".das";
			}
			return s;
		}
	}
	
	/// <summary>
	/// Exports a dataset named "MapData" holding the map model and every map reference in the
	/// nested rows.
	/// </summary>
	public class ZoneLayerMapData : RecordQDItem
	{	
		VectorQDItem 			vZoneMapData	= new VectorQDItem( new VectorQDItem ( new QuickdataReferenceQDItem() ) );
		
		ModelReferenceQDItem 	Map				= new ModelReferenceQDItem();

		DatasetMaker			DataSet			= new DatasetMaker();

		public ZoneLayerMapData()
		{
		}

		public override void ExportBinaryData( ExportBuilder builder, TypeReference typeReference )
		{
			// Set anew on every export call, so exporting again does not repeat the lines.
			DataSet.Preamble = "$budget 1800000 \n";
			DataSet.Postamble = "\n-datasets\\global.das";
			DataSet.DataSetName = "MapData";
			DataSet.AddResource( Map );
			
			foreach( VectorQDItem rowArray in vZoneMapData )
			{
				foreach( QuickdataReferenceQDItem mapReference in rowArray )
				{
		 			DataSet.AddResource( mapReference );
				}
			}		
			
			base.ExportBinaryData( builder, typeReference );	
		}	
	}
		
	/// <summary>
	/// One zone inside a layer; AddToDataSet puts only its zone object and map texture into the
	/// given dataset.
	/// </summary>
	public class ZoneLayerDataItem : RecordQDItem
	{
		ObjectReference		    zone			= new ObjectReference();
		SoundReferenceQDItem	ambientSound	= new SoundReferenceQDItem();
		TextureReferenceQDItem	MapTexture		= new TextureReferenceQDItem();
	
		public ZoneLayerDataItem()
		{
		}
		
		public void SetObjectRef( string filename )
		{
			zone.SetValue( filename, null );
		}
		
		public void SetMap( string filename )
		{
			MapTexture.SetValue( filename, null );
		}
		
		public void AddToDataSet( DatasetMaker dataset )
		{
			dataset.AddResource( zone );
			dataset.AddResource( MapTexture );
		}
	}
	
	/// <summary>
	/// A contiguous range of grid rows, loaded and exported as one dataset.
	/// </summary>
	public class ZoneLayerData : RecordQDItem
	{
		IntQDItem 				RowStartIndex  	= new IntQDItem();
		
		IntQDItem 				RowEndIndex  	= new IntQDItem();
		
		FloatQDItem 			ZLoadLine   	= new FloatQDItem(); 	
		
		VectorQDItem 			vZoneObjects 	= new VectorQDItem( new ZoneLayerDataItem() );
		
		FloatQDItem 			BorderWidth		= new FloatQDItem();

		DatasetMaker			DataSet			= new DatasetMaker();
		
		public ZoneLayerData()
		{
			BorderWidth.DefaultValue  = 50;

			DataSet.Postamble += "\n-datasets\\global.das";
		}
		
		public string DataSetName()
		{
			return DataSet.GetDataSetName();
		}
		
		public int GetStartIndex()
		{
			return (int) RowStartIndex.GetProgrammaticValue();
		}

		public int GetEndIndex()
		{
			return (int) RowEndIndex.GetProgrammaticValue();
		}

		public void SetMasterDataset( DatasetMaker masterDataSet )
		{
			// Appends to the preamble, so each call adds both lines again.
			DataSet.Preamble += "$multipassbudget 1800000 \n";
			DataSet.Preamble += "$childto " + masterDataSet.GetDataSetName() + "\n";
		}

		public override void ExportBinaryData( ExportBuilder builder, TypeReference typeReference )
		{
			// Every zone in the layer is put into this layer's dataset before the base export
			// writes it.
			foreach( ZoneLayerDataItem zoneInLayer in vZoneObjects )
			{		
				zoneInLayer.AddToDataSet( DataSet );
			}
			base.ExportBinaryData(builder, typeReference);
		}
			
		public void SetUpData(string baseFileName, string folderName, float offset, float blocksize)
		{
			int rowStart = GetStartIndex();
			int rowEnd   = GetEndIndex();
			int numRows  = rowEnd - rowStart + 1;
			// for lod manager to set Zloadline
			ZLoadLine.SetProgrammaticValue( offset + (rowEnd * blocksize) - numRows*blocksize/2.0 );

			string dirName = Path.GetDirectoryName( baseFileName );
			dirName += "\\";
			
			if( ( folderName != "" ) && ( folderName != null ) )
			{
				dirName += folderName + "\\";
			}

			// A single flat index across every row of the layer, so existing items are reused by
			// position and new ones are appended.
			int curZoneIndex = 0;
			for( int curRow = rowStart; curRow <= rowEnd; curRow++ )
			{
				int curCol = 1;
				string curZoneFile = dirName +
					Path.GetFileNameWithoutExtension( baseFileName ) + "_zone_" +
					curRow + "_" + curCol + "_.ma";

				// Each row is read from column 1 up to its first missing file; unlike the grid
				// loader, no width limit is applied.
				while( File.Exists( curZoneFile ) )
				{			
					ZoneLayerDataItem zoneInLayer = null;
					
					if( curZoneIndex < vZoneObjects.Count )
					{
						QDDataVariantVector			childData = new QDDataVariantVector( vZoneObjects );
						zoneInLayer = (ZoneLayerDataItem)childData.GetItemAt( curZoneIndex ).QDComponent;
					}
					else
					{
						zoneInLayer = (ZoneLayerDataItem) vZoneObjects.AddAndGetNewItem(null, null, null);
						
					}
					
					zoneInLayer.SetObjectRef( curZoneFile );
					
					RootPath root = new RootPath( System.Environment.GetEnvironmentVariable( "EORPROJ" ));
					string hudMapZoneFile = root.RootDir + "raw\\textures\\HUD\\HUD_mapText_" +
						System.IO.Path.GetFileNameWithoutExtension( baseFileName ) + "_" +
						curRow + "_" + curCol + "_d.tga";
					// Without a HUD texture file, SetMap is not called and the item keeps whatever
					// map it already had.
					if( File.Exists( hudMapZoneFile ) )
					{
						zoneInLayer.SetMap( hudMapZoneFile );
					}

					curZoneFile = dirName +
						Path.GetFileNameWithoutExtension( baseFileName ) + "_zone_" +
						curRow + "_" + ++curCol + "_.ma";

					++curZoneIndex;
				}
			}
			
		}
	}
	
	public class TextStyle : RecordQDItem
	{
		StringQDItem				Name		= new StringQDItem();
		FontReferenceQDItem			Font		= new FontReferenceQDItem();
		FloatQDItem					fontSize	= new FloatQDItem();

		/// <summary>
		/// Wraps fontSize, so it is assigned in the constructor, after fontSize has been created by
		/// its field initializer.
		/// </summary>
		LocalizedQDItem 			Size;
		ColorQDItem					TopColor	= new ColorQDItem();
		ColorQDItem					BottomColor = new ColorQDItem();

		public TextStyle()
		{
			// Localize the size
			Size		= new LocalizedQDItem(fontSize);

			Name.Description  = "Name for the game to refer to the text style.";
			Name.ExportType   = StringQDItem.ExportAs.String;

			fontSize.Description  = "Size of the font.";
			// The font size defaults to 10 and is bounded to 6–72.
			fontSize.DefaultValue = 10;
			fontSize.MaxValue     = 72;
			fontSize.MinValue     = 6;
			fontSize.ReadOnly     = false;

			TopColor.Description= "Top color value for font.";
			BottomColor.Description = "Bottom color value for font.";
		}
	}
	
	public class CommandIconData : RecordQDItem
	{
		TextureReferenceQDItem							Texture = new TextureReferenceQDItem();
		StringQDItem									Name	= new StringQDItem();
		IntQDItem										Offsetx	= new IntQDItem();
		IntQDItem										Offsety	= new IntQDItem();
		FloatQDItem										Scale	= new FloatQDItem();
		
		public CommandIconData()
		{
			Name.Description   = "The name of the command that will be parsed in a text tag. i.e. 'jump', 'attack', etc. This name will be case sensitive.";
			Texture.Description= "The texture to be displayed.";
			Offsetx.Description= "The X offset value (in pixels). This is relative to image at 100% size, and does not need to be changed when scaling.";
			Offsety.Description= "The Y offset value (in pixels). Relative to image at 100% size, and may need tweaking when scaling below 1.0";
			Scale.Description  = "The scale of the image. valid numbers scale values: [0.0f-5.0f] [1.0f = 100% scale]";
			// Scale is bounded to 0–5, where 1 means the image at full size.
			Scale.MinValue     = 0.0f;
			Scale.MaxValue     = 5.0f;
			Scale.DefaultValue = 1.0f;

			Offsety.DefaultValue  = 0;
			Offsetx.DefaultValue  = 0;
			Name.ExportType = StringQDItem.ExportAs.String;
		}
	}
	
	[ProjectAttribute( "Command Icon", "UI", ".qd", "Quick Data (*.qd)|*.qd" )]
	public class CommandIconList : RecordQDItem
	{
		/// <summary>
		/// Icons are keyed by their case-sensitive command name.
		/// </summary>
		TableQDItem vCommandIcon	= new TableQDItem( new CommandIconData(), "Name" );

		public CommandIconList()
		{
			((CommandIconData)vCommandIcon.ChildTemplate).Description = "Data used by the game to display a texture image.";
			vCommandIcon.Description = "This is the list of command icon commands and their related images.";
		}
	}

	[ProjectAttribute( "Actions", "Actions", ".qac", "Actions information (*.qac)|*.qac" )]
	public class Actions : RecordQDItem
	{
		TableQDItem 	ActionsSet = new TableQDItem( new ActionsInfo(), "Action" );
		TableQDItem 	Responses  = new TableQDItem( new ActionResponseInfo(), "Response" );
		QuickdataReferenceQDItem ActionSetBase = new QuickdataReferenceQDItem( typeof(Actions) );
		
		public Actions()
		{
		 	// The base reference is used only to merge actions at export and is not written out
		 	// itself.
		 	ActionSetBase.Export = false;
		}
		
		public TableQDItem GetActionSet()
		{
			return ActionsSet;
		}

		public override void ExportBinaryData( ExportBuilder builder, TypeReference typeReference )
		{
			// The merge runs before the base export so inherited actions are part of the written
			// table.
			PullInActionFromDefaultBase( builder );

			base.ExportBinaryData(builder, typeReference);
		}

		void PullInActionFromDefaultBase( ExportBuilder builder )
		{
			// Returns without doing anything when no base is set or the resource is not an Actions
			// file.
			Actions baseActionData = ActionSetBase.GetQDResource() as Actions;
			if( baseActionData != null )
			{
				// Records the base file as a dependency of this export.
				builder.AddFileDependency( ActionSetBase.FullFileName );

				// The base first merges its own base, so a chain A→B→C brings C's actions into B
				// and then B's into A.
				baseActionData.PullInActionFromDefaultBase( builder );

				CopyDefault ( baseActionData.GetActionSet() );
				}
		}

		void CopyDefault( TableQDItem baseActionTables )
		{
			// Only merges when the base table's rows are ActionsInfo records.
			if( baseActionTables.ChildTemplate is ActionsInfo )
			{
				foreach( ActionsInfo baseActionInfo in baseActionTables )
				{
					AddIfNotAlreadyIncluded( baseActionInfo );
				}
			}
		}

		void AddIfNotAlreadyIncluded( ActionsInfo baseActionInfo )
		{
			// The key comes from the row itself and is checked against this table, which is keyed
			// by "Action"; a local action with the same key wins over the base one.
			object keyVal = baseActionInfo.GetComparerForSorting();

			if( !ActionsSet.ContainsChild( keyVal ) )
			{
				ActionsSet.ProgrammaticAdd( baseActionInfo );
			}
		}
	}
	
	[ProjectAttribute( "Input to Command Mappings", "Controls", ".qd", "Input to Command Mappings (*.qd)|*.qd" )]
	public class InputToCommandMappings : RecordQDItem
	{
		/// <summary>
		/// Mapping groups are keyed by their category string.
		/// </summary>
		TableQDItem vMappings = new TableQDItem( new InputToCommandMappingsGroups(), "category");
		public InputToCommandMappings()
		{
		}
	}	

	public class InputToCommandMappingsGroups : RecordQDItem
	{
		StringQDItem category  				   = new StringQDItem();
		EnumQDItem	listenerGroup              = new EnumQDItem( typeof( ControllerEnums.ButtonCommandGroupType ) );        
        InputAxisData leftStick = new InputAxisData();
        InputAxisData rightStick = new InputAxisData();
		/// <summary>
		/// Commands within a group are keyed by ScriptMessage.
		/// </summary>
		TableQDItem vCommands       = new TableQDItem(new InputCommandGroup(), "ScriptMessage");	
		public InputToCommandMappingsGroups()
		{
			// The listener group defaults to "Action", and the category is exported with the DCase
			// string export type.
			listenerGroup.DefaultValue = "Action";
			category.ExportType  = StringQDItem.ExportAs.DCase;
		}
	}
}
