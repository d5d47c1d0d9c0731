/*
 * Declares two body damage record types: a cutout texture set and a two-color blend. The cutout
 * constructor marks the material string to export as a file name and attaches help text to its
 * three texture references. The blend constructor gives its inside and outside colors their
 * default values.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Export;
using sharedqdlib;

namespace classlib
{
    // BodyDamageCutoutTexture item.
    public class BodyDamageCutoutTexture : RecordQDItem
    {
        StringQDItem Material = new StringQDItem();
        TextureReferenceQDItem Texture = new TextureReferenceQDItem();
        TextureReferenceQDItem NormalTexture = new TextureReferenceQDItem();
        TextureReferenceQDItem SpecularTexture = new TextureReferenceQDItem();

        public BodyDamageCutoutTexture()
        {
            Material.ExportType = StringQDItem.ExportAs.FileName;
            Texture.Description = "Mask texture for geometry cutout. Texture values between 0.5 and 1.0 will cause geometry to be clipped. Texture values between 0.0 and 0.5 will be remapped from 0.0 to 1.0 and be used as a blend factor between the two colors in the CutoutBorderBlendColors field.";
            NormalTexture.Description = "Normal map texture";
            SpecularTexture.Description = "Specular texture";
        }
    }

    // BodyDamageColorBlend item.
    public class BodyDamageColorBlend : RecordQDItem
    {
        ColorQDItem InsideColor = new ColorQDItem();
        ColorQDItem OutsideColor = new ColorQDItem();

        public BodyDamageColorBlend()
        {
            // The two defaults differ only in the first component, 0.3 against 0. The other
            // components match, with the last at 1.
            InsideColor.SetDefaultValue(0.3f, 0, 0, 1);
            OutsideColor.SetDefaultValue(0, 0, 0, 1);
        }
    }
}
