/*
 * Defines the craft-part records: a parts list holding references to eleven kinds of part, model
 * and particle overrides keyed by payload type, texture items, and a texture theme that fills
 * three texture pointers for each part kind. The parts list feeds a DatasetMaker by first adding
 * its Scaleform movie and then asking each resolvable referenced part for its own UI data. It
 * tests whether it holds a part by comparing file names. The theme imports a comma-separated file
 * of 33 values and hands them out three at a time to its per-part records, which turn each value
 * into a path inside the global texture table.
 */
using System;
using Quickdata;
using Quickdata.Interface;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class CraftPartRocketParts : RecordQDItem
    {
        ScaleformReferenceQDItem ScaleformMovie = new ScaleformReferenceQDItem();
		StringQDItem ScaleformInitCall = new StringQDItem();
		StringQDItem ScaleformExitCall = new StringQDItem();

        /// <summary>
        /// Each vector holds references of one part kind. The constructor ties each vector's
        /// element template to its part class, and GenerateUIDataSet and Contains visit the vectors
        /// in this same order.
        /// </summary>
        VectorQDItem ChassisParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem BarrelParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem ScopeParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem StockParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem MagazineParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem TriggerParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem PropulsionParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem ShellParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem DetonatorParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem DispersalParts = new VectorQDItem(new QuickdataReferenceQDItem());
        VectorQDItem PayloadParts = new VectorQDItem(new QuickdataReferenceQDItem());
		
		public CraftPartRocketParts()
        {
            // The casts below rely on every vector having been built with a
            // QuickdataReferenceQDItem template, as the field initializers do. Each cast sets the
            // class its references point to, for example ChassisParts to CraftPartChassis.
            ScaleformMovie.IncludeInDataset = DatasetMode.All;

            ((QuickdataReferenceQDItem)ChassisParts.ChildTemplate).QuickdataType = typeof(CraftPartChassis);
            ((QuickdataReferenceQDItem)BarrelParts.ChildTemplate).QuickdataType = typeof(CraftPartBarrel);
            ((QuickdataReferenceQDItem)ScopeParts.ChildTemplate).QuickdataType = typeof(CraftPartScope);
            ((QuickdataReferenceQDItem)StockParts.ChildTemplate).QuickdataType = typeof(CraftPartStock);
            ((QuickdataReferenceQDItem)MagazineParts.ChildTemplate).QuickdataType = typeof(CraftPartMagazine);
            ((QuickdataReferenceQDItem)TriggerParts.ChildTemplate).QuickdataType = typeof(CraftPartTrigger);
            ((QuickdataReferenceQDItem)PropulsionParts.ChildTemplate).QuickdataType = typeof(CraftPartPropulsion);
            ((QuickdataReferenceQDItem)ShellParts.ChildTemplate).QuickdataType = typeof(CraftPartShell);
            ((QuickdataReferenceQDItem)DetonatorParts.ChildTemplate).QuickdataType = typeof(CraftPartDetonator);
            ((QuickdataReferenceQDItem)DispersalParts.ChildTemplate).QuickdataType = typeof(CraftPartDispersal);
            ((QuickdataReferenceQDItem)PayloadParts.ChildTemplate).QuickdataType = typeof(CraftPartPayload);
        }

        /// <summary>
        /// Adds the movie first, then walks all eleven vectors so that each referenced part can add
        /// its own resources to the same DatasetMaker.
        /// </summary>
        public void GenerateUIDataSet(DatasetMaker dsMaker)
        {
            // Add the scaleform movie itself
            dsMaker.AddResource(ScaleformMovie);


            // Run the sub-parts to extract their relevant UI info
            ExtractUIDataSet(dsMaker, ChassisParts);
            ExtractUIDataSet(dsMaker, BarrelParts);
            ExtractUIDataSet(dsMaker, ScopeParts);
            ExtractUIDataSet(dsMaker, StockParts);
            ExtractUIDataSet(dsMaker, MagazineParts);
            ExtractUIDataSet(dsMaker, TriggerParts);
            ExtractUIDataSet(dsMaker, PropulsionParts);
            ExtractUIDataSet(dsMaker, ShellParts);
            ExtractUIDataSet(dsMaker, DetonatorParts);
            ExtractUIDataSet(dsMaker, DispersalParts);
            ExtractUIDataSet(dsMaker, PayloadParts);
        }

        private void ExtractUIDataSet(DatasetMaker dsMaker, VectorQDItem vData)
        {
            foreach (QuickdataReferenceQDItem qdRef in vData)
            {
                // The foreach casts each element to QuickdataReferenceQDItem. A reference whose
                // resource is not a CraftPartBase, including one that returns null, comes out of
                // the as cast as null and is skipped, so an empty vector or an unresolved entry
                // adds nothing.
                CraftPartBase part = qdRef.GetQDResource() as CraftPartBase;

                if (part != null)
                {
                    part.ExtractUIDataSet(dsMaker);
                }
            }
        }

        /// <summary>
        /// Returns true when any of the eleven vectors references the part's file. Because ||
        /// short-circuits, once one vector matches, the later Contains calls are not made.
        /// </summary>
        public bool Contains(CraftPartBase part)
        {
            bool ret = false;

            ret = ret || Contains(part, ChassisParts);
            ret = ret || Contains(part, BarrelParts);
            ret = ret || Contains(part, ScopeParts);
            ret = ret || Contains(part, StockParts);
            ret = ret || Contains(part, MagazineParts);
            ret = ret || Contains(part, TriggerParts);
            ret = ret || Contains(part, PropulsionParts);
            ret = ret || Contains(part, ShellParts);
            ret = ret || Contains(part, DetonatorParts);
            ret = ret || Contains(part, DispersalParts);
            ret = ret || Contains(part, PayloadParts);

            return ret;
        }

        /// <summary>
        /// Matches by file name, not by object: both names are lowercased before comparing, so
        /// 'Barrel01.qd' matches 'barrel01.qd'. The loop stops at the first match, and an empty
        /// vector returns false.
        /// </summary>
        public bool Contains(CraftPartBase part, VectorQDItem vData)
        {
            bool ret = false;

            foreach (QuickdataReferenceQDItem qdRef in vData)
            {
                if (part.GetLocation().Filename.ToLower() == qdRef.GetProgrammaticValueFileName().ToLower())
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// ChangeType names the OverrideModel field as a string, together with ModelReferenceQDItem and
    /// ObjectReference; the field is declared below as ObjectReference. The compiler does not carry
    /// a rename of the field into this string.
    /// </summary>
    [ChangeType("OverrideModel", "Quickdata.Components.ResourceReferences.ModelReferenceQDItem", "Quickdata.Components.ResourceReferences.ObjectReference")]
    public class CraftPartModelOverride : RecordQDItem
    {
        /// <summary>
        /// Each override pairs a value from CraftPartPayLoadTypes.enum with the model to use for
        /// that payload type. The particle override below follows the same pattern with a particle
        /// effect.
        /// </summary>
        EnumFromFileQDItem PayloadType = new EnumFromFileQDItem("CraftPartPayLoadTypes.enum", true);
        ObjectReference OverrideModel = new ObjectReference();

        public CraftPartModelOverride()
        {
            // Uses DatasetMode.All, as the Scaleform movie and both texture references in this
            // file do. The particle override leaves its reference's mode unchanged.
            OverrideModel.IncludeInDataset = DatasetMode.All;
        }
    }

    public class CraftPartParticleOverride : RecordQDItem
    {
        EnumFromFileQDItem PayloadType = new EnumFromFileQDItem("CraftPartPayLoadTypes.enum", true);
        ParticleEffectReferenceQDItem OverrideParticle = new ParticleEffectReferenceQDItem();

        public CraftPartParticleOverride()
        {
        }
    }

    public class CraftPartTextureItem : RecordQDItem
    {
        StringQDItem Name = new StringQDItem();
        /// <summary>
        /// NameCRC holds a copy of Name that is exported as a PSYNC_CRC32 value. It is neither
        /// saved to text nor editable, so ExportBinaryData is where it gets its value.
        /// </summary>
        StringQDItem NameCRC = new StringQDItem();
        TextureReferenceQDItem Diffuse = new TextureReferenceQDItem();
        TextureReferenceQDItem Specular = new TextureReferenceQDItem();
        
        public CraftPartTextureItem()
        {
            NameCRC.ExportType = StringQDItem.ExportAs.PSYNC_CRC32;
            NameCRC.Serialize = false; // don't serialize to text
            NameCRC.Editable = false;
            Diffuse.IncludeInDataset = DatasetMode.All;
            Specular.IncludeInDataset = DatasetMode.All;
        }

        public override void ExportBinaryData(Quickdata.Export.ExportBuilder builder, Quickdata.Export.TypeReference typeReference)
        {
            // This copy must come before the base export so the CRC field carries the current
            // Name. Without it, the exported field would keep whatever value it last held.
            NameCRC.SetProgrammaticValue(Name.GetProgrammaticValue());
            base.ExportBinaryData(builder, typeReference);
        }
    }

    [Project("CraftPartTextureTheme", "CraftParts", ".qd", "CraftPartTextureTheme (*.qd)|*.qd")]
    public class CraftPartTextureTheme : RecordQDItem
    {
        StringQDItem Name = new StringQDItem();
        ExecuteButton Import = new ExecuteButton();

        /// <summary>
        /// One theme part for each part kind, the same eleven kinds as the parts list. The import
        /// fills them in this declaration order.
        /// </summary>
        CraftPartTextureThemePart Chassis = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Barrel = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Scope = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Stock = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Magazine = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Trigger = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Propulsion = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Shell = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Detonator = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Dispersal = new CraftPartTextureThemePart();
        CraftPartTextureThemePart Payload = new CraftPartTextureThemePart();

        public CraftPartTextureTheme()
        {
            Import.ExecuteButtonPressed += new EventHandler(Import_ExecuteButtonPressed);
        }

        /// <summary>
        /// Lets the user pick a CSV file. Only if the file holds exactly 33 comma-separated values
        /// does it fill three texture pointers for each of the eleven theme parts; any other count,
        /// or a cancelled dialog, changes nothing.
        /// </summary>
        void Import_ExecuteButtonPressed(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog diag = new System.Windows.Forms.OpenFileDialog();
            diag.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";

            if (diag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // read the file
                using (System.IO.StreamReader sr = new System.IO.StreamReader(diag.FileName))
                {
                    string fileContent = sr.ReadToEnd();
                    // Splits on commas only, so all values must sit on one line. A file laid out
                    // as several rows merges the last cell of one row with the first cell of the
                    // next, giving fewer than 33 values, and a trailing comma gives 34.
                    string[] asValue = fileContent.Split(',');

                    // The list needs to be an exact size - 33
                    if (asValue.Length == 33)
                    {
                        // Values go to parts in groups of three by position: part k takes indexes
                        // 3k to 3k+2. So Scope, the third part, gets indexes 6, 7 and 8, and
                        // Payload gets 30 to 32.
                        Chassis.ProgrammaticSet(asValue[0], asValue[1], asValue[2]);
                        Barrel.ProgrammaticSet(asValue[3], asValue[4], asValue[5]);
                        Scope.ProgrammaticSet(asValue[6], asValue[7], asValue[8]);
                        Stock.ProgrammaticSet(asValue[9], asValue[10], asValue[11]);
                        Magazine.ProgrammaticSet(asValue[12], asValue[13], asValue[14]);
                        Trigger.ProgrammaticSet(asValue[15], asValue[16], asValue[17]);
                        Propulsion.ProgrammaticSet(asValue[18], asValue[19], asValue[20]);
                        Shell.ProgrammaticSet(asValue[21], asValue[22], asValue[23]);
                        Detonator.ProgrammaticSet(asValue[24], asValue[25], asValue[26]);
                        Dispersal.ProgrammaticSet(asValue[27], asValue[28], asValue[29]);
                        Payload.ProgrammaticSet(asValue[30], asValue[31], asValue[32]);
                        // Raised once, after all eleven parts are set, with this theme as the
                        // sender.
                        Workspace.OnValueChanged(this, new EventArgs());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds three texture-item pointers whose browse list is the single global craft-part table
    /// file, and lets the import set them from plain cell values.
    /// </summary>
    class CraftPartTextureThemePart : RecordQDItem
    {
        PointerQDItem Custom1 = new PointerQDItem(typeof(CraftPartTextureItem));
        PointerQDItem Custom2 = new PointerQDItem(typeof(CraftPartTextureItem));
        PointerQDItem Custom3 = new PointerQDItem(typeof(CraftPartTextureItem));

        public CraftPartTextureThemePart()
        {
            // I wish there was a better way to filter the items in a pointer
            string sFileToBrowse = Workspace.RootPath.GetFullPath(@"data\contra\qdata\craftpart\craftpart_globaltable.qd");
            // The constructor and ProgrammaticSet each build this same path from the workspace
            // root, so the two literals must stay identical for imported values to point into the
            // file the pointers browse.
            Custom1.FilesToBrowse = new string[] { sFileToBrowse };
            Custom2.FilesToBrowse = new string[] { sFileToBrowse };
            Custom3.FilesToBrowse = new string[] { sFileToBrowse };
        }

        public void ProgrammaticSet(string c1, string c2, string c3)
        {
            string sFileToBrowse = Workspace.RootPath.GetFullPath(@"data\contra\qdata\craftpart\craftpart_globaltable.qd");
            string sPath;

            // Strips NULs, spaces and line breaks, which a CSV export can leave around a value (the
            // last one ends the line), so a blank cell counts as empty.
            c1 = c1.Trim(new char[] { '\0', ' ', '\r', '\n' });
            c2 = c2.Trim(new char[] { '\0', ' ', '\r', '\n' });
            c3 = c3.Trim(new char[] { '\0', ' ', '\r', '\n' });

            // Each path is the table path, then TextureItems, then the value in brackets: with c1
            // 'Rust', it ends in TextureItems, the separator and '[Rust]'. The path is built
            // before the check but is only used when the value is non-empty.
            sPath = sFileToBrowse + Locator.Separator + "TextureItems" + Locator.Separator + "[" + c1 + "]";
            if (!string.IsNullOrEmpty(c1))
            {
                Custom1.SetValue(sPath, null);
            }
            else
            {
                // An empty value, including a cell that held only blanks or a line break before
                // trimming, calls ResetValue rather than setting a path with empty brackets.
                Custom1.ResetValue(null);
            }

            sPath = sFileToBrowse + Locator.Separator + "TextureItems" + Locator.Separator + "[" + c2 + "]";
            if (!string.IsNullOrEmpty(c2))
            {
                Custom2.SetValue(sPath, null);
            }
            else
            {
                Custom2.ResetValue(null);
            }

            sPath = sFileToBrowse + Locator.Separator + "TextureItems" + Locator.Separator + "[" + c3 + "]";
            if (!string.IsNullOrEmpty(c3))
            {
                Custom3.SetValue(sPath, null);
            }
            else
            {
                Custom3.ResetValue(null);
            }
        }
    }
}
