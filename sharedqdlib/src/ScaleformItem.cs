/*
 * Defines a Scaleform movie record whose name and dataset are derived from its referenced movie
 * file at export time, plus a Maya attribute swapper project record whose Export flag is off. At
 * export, the movie's file name without extension becomes both the record's name and the dataset
 * name. The file is then added as a dataset resource before the base record export runs.
 */
using System.IO;
using System.Windows.Forms;
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
    public class ScaleformItem : RecordQDItem
    {
        public ScaleformItem()
        {
            // The name is neither editable nor saved because ExportBinaryData overwrites it from
            // the file reference on every export.
            name.Editable = false;
            name.Serialize = false;
            generateDataset.Serialize = true;
            generateDataset.Export = false;
            generateDataset.DefaultValue = "True";
            generateDataset.Description = "When 'true' a dataset will automatically be generated for the movie.";
            scaleformDataset.Postamble = "\n-datasets\\global.das";
            scaleformFile.IncludeInDataset = DatasetMode.Unconditional;
        }

        public DatasetMaker Dataset
        {
            get
            {
                return scaleformDataset;
            }
        }

        private StringQDItem name = new StringQDItem();
        private ScaleformReferenceQDItem scaleformFile = new ScaleformReferenceQDItem();
        private DatasetMaker scaleformDataset = new DatasetMaker();
        private BoolQDItem generateDataset = new BoolQDItem();

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // For a reference to "ui\hud.swf" this yields "hud", which is used below as both the
            // record name and the dataset name.
            string swfName = Path.GetFileNameWithoutExtension(scaleformFile.GetProgrammaticValueFileName());
            name.SetProgrammaticValue(swfName);
            scaleformDataset.DataSetName = swfName;
            scaleformDataset.GenerateDataset = generateDataset.GetProgrammaticValue();
            scaleformDataset.AddResource(scaleformFile);
            // The base export runs last so that the name and dataset values set above are already
            // in place.
            base.ExportBinaryData(builder, typeReference);
        }

        public override void GetProperties(out EditableQDItemProperties properties, Quickdata.Components.IQDEditControlService service)
        {
            base.GetProperties(out properties, service);
            properties.WeakValue = false;
        }

        /// <summary>
        /// Reports the same file-derived name that export uses, so the value is right even before
        /// any export has set the name field.
        /// </summary>
        public override string GetValue()
        {
            return Path.GetFileNameWithoutExtension(scaleformFile.GetProgrammaticValueFileName());
        }

    }

    [ProjectAttribute("MayaAttributeSwapper", "Effects", ".qd", "MayaAttributeSwapper (*.qd)|*.qd")]
    class MayaAttributeSwapper : RecordQDItem
    {
        public MayaAttributeSwapper()
        {
            // With Export off, this project record only holds the list of files for editing.
            this.Export = false;
            AttributeFileSwap.Description = "List of files you want to change attributes on.";
        }

        VectorQDItem AttributeFileSwap = new VectorQDItem(new MayaAttributeSwapperFile());
    }

}
