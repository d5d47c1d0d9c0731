using System;
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;


namespace sharedqdlib
{
    /// <summary>
    /// Holds the list of material attribute changes; each entry names a material, an attribute and
    /// its new value.
    /// </summary>
    [Quickdata.Project("Material Attribute Swap", "Effects", ".matAttrSwapQd", "Material Attribute Swap (*.matAttrSwapQd)|*.matAttrSwapQd")]
    public class MaterialAttributeSwap : RecordQDItem
    {
        #region Member Variables

        //a table of attributes to swap
        private Quickdata.Components.VectorQDItem AttributesToSwap = new Quickdata.Components.VectorQDItem(new MaterialAttributeSwapItem());


        #endregion

        #region Constructor

        public MaterialAttributeSwap()
        {
        }


        #endregion
    }
}

namespace sharedqdlib
{
    /// <summary>
    /// One change to one attribute of one named material.
    /// </summary>
    public class MaterialAttributeSwapItem : RecordQDItem
    {
        // name of the material we want to change an attribute on
        private StringQDItem MaterialName = new StringQDItem();
        
        //name of the attribute we want to change
        private StringQDItem AttributeName = new StringQDItem();

        // for vector types: what indexes do you want to chang
        private IntQDItem AttributeVectorIndex = new IntQDItem();

        // for vector types: how many indices to replace starting with the first
        // of VectorIndex.
        private IntQDItem AttributeVectorSize = new IntQDItem();

        // what's the new value
        private MaterialAttributeSwapType AttributeNewValue = new MaterialAttributeSwapType();

        public MaterialAttributeSwapItem()
        {
            MaterialName.Description = "Name of the material we want to change an attribute on.";
            // Exported as a PString, so the material is looked up by its name.
            MaterialName.ExportType = StringQDItem.ExportAs.PString;

            AttributeName.Description = "Name of the attribute we want to change.";
            // Exported as a hash code, so the runtime matches attribute names by hash and the
            // exact spelling matters.
            AttributeName.ExportType = StringQDItem.ExportAs.Hashcode;

            AttributeNewValue.Description = "The new value we want for attribute.";

            // Both vector fields default to -1, which leaves them set apart from any real index or
            // count from 0 up.
            AttributeVectorIndex.DefaultValue = -1;
            AttributeVectorSize.DefaultValue = -1;
        }
    }

    /// <summary>
    /// A union, so each swap carries exactly one of a float, a texture, a curve or a 3D vector.
    /// </summary>
    public class MaterialAttributeSwapType: UnionQDItem
    {
        private FloatQDItem floatAttribute = new FloatQDItem();
        private TextureReferenceQDItem textureAttribute = new TextureReferenceQDItem();
        private MaterialAttributeCurveData curveAttribute = new MaterialAttributeCurveData();
        private Quickdata.Engine.Vector3DQDItem vec3Attribute = new Quickdata.Engine.Vector3DQDItem();

		public MaterialAttributeSwapType()
        {
        }
	}


    public class MaterialAttributeCurveData : RecordQDItem
    {

        private CurveQDItem curve = new CurveQDItem();
        private FloatQDItem time = new FloatQDItem();
	
        public MaterialAttributeCurveData()
        {
            // Curve time defaults to 1.
            time.DefaultValue = 1;
        }
    }
}
