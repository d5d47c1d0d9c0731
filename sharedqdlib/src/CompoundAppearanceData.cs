using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
    /// <summary>
    /// One model piece of a compound appearance; an empty texture leaves the model's own texture in
    /// use.
    /// </summary>
    public class CompoundAppearancePart : RecordQDItem
    {
        private ModelReferenceQDItem PartModel = new ModelReferenceQDItem();
        private TextureReferenceQDItem PartTexture = new TextureReferenceQDItem();

        public CompoundAppearancePart()
        {
            PartModel.Description = "The model which contains the polygonal data for this part of a compound appearance";
            PartTexture.Description = "If specified this will override the default texture in Model";
        }
    }

    /// <summary>
    /// Same fields as a part, plus the distance at which this level of detail takes over.
    /// </summary>
    public class LODData : RecordQDItem
    {
        private ModelReferenceQDItem PartModel = new ModelReferenceQDItem();
        private TextureReferenceQDItem PartTexture = new TextureReferenceQDItem();
        private FloatQDItem LODDistance = new FloatQDItem();

        public LODData()
        {
            PartModel.Description = "The model which contains the polygonal data for this part of a compound appearance";
            PartTexture.Description = "If specified this will override the default texture in Model";
            LODDistance.Description = "The distance which this LOD will become active";
        }
    }

    /// <summary>
    /// Data describing an appearance built from several model parts.
    /// </summary>
    [Quickdata.Project("CompoundAppearanceData", ".qcad", "Compound Appearance Data(*.qcad)|*.qcad")]
    public class CompoundAppearanceData : RecordQDItem
    {
        #region Member Variables

        /// <summary>
        /// The title of the compound apperance data
        /// </summary>
        private Quickdata.Components.StringQDItem Title = new Quickdata.Components.StringQDItem();

        /// <summary>
        /// The model which will be used as the shadow model for this compound appearance
        /// </summary>
        private ModelReferenceQDItem ShadowModel = new ModelReferenceQDItem();

        /// <summary>
        /// The list of parts for this Compound Appearance
        /// </summary>
        private VectorQDItem PartList = new VectorQDItem(new CompoundAppearancePart());

        /// <summary>
        /// A list of data for lower levels of detail
        /// </summary>
        private VectorQDItem LODList = new VectorQDItem(new LODData());

        #endregion

        #region Constructor

        /// <summary>
        /// Copies each field's summary into its editor description, so the two texts must be kept
        /// in step by hand.
        /// </summary>
        public CompoundAppearanceData()
        {
            Title.Description = "The title of the compound apperance data";
            ShadowModel.Description = "The model which will be used as the shadow model for this compound appearance";
            PartList.Description = "The list of parts for this Compound Appearance";
            LODList.Description = "A list of data for lower levels of detail";
        }

        #endregion
    }
}
