/*
 * Defines the taunt record (an animation, a debug name and a HUD sub-record) and the HUD record
 * itself. The HUD record keeps user-picked references, namely a texture plus title and description
 * GameText pointers. Beside them sit three read-only, unserialized strings. At export, the two
 * text keys are filled from the referenced GameText names and TextureName from the texture file.
 * The pointers are marked Export false, so these derived strings carry that data in the output.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Export;

namespace classlib
{
    /*
     * 
     * TauntData
     * 
     * This and its child classes will work inside of the tauntlist qd piece.
     * 
     */
    [Project("TauntData", "Taunt", ".qd", "TauntList (*.qd)|*.qd", null)]
    public class TauntData : RecordQDItem
    {
        AnimReferenceQDItem TauntAnimation = new AnimReferenceQDItem();
        StringQDItem DebugName = new StringQDItem();
        TauntHudData HudData = new TauntHudData();
    }

    /*
     * 
     * TauntHudData
     * 
     */

    public class TauntHudData : RecordQDItem
    {
        TextureReferenceQDItem Texture = new TextureReferenceQDItem();
        StringQDItem           TextureName = new StringQDItem();
        PointerQDItem          TitleText = new PointerQDItem(typeof(sharedqdlib.GameText));
        PointerQDItem          DescriptionText = new PointerQDItem(typeof(sharedqdlib.GameText));
        StringQDItem TitleTextKey = new StringQDItem();
        StringQDItem DescriptionTextKey = new StringQDItem();
        
        public TauntHudData()
        {
            // The default texture path is resolved against the workspace root when the record is
            // constructed.
            Texture.DefaultValue = Workspace.RootPath.GetFullPath("data\\contra\\Art\\Textures\\Thumbnails\\Weapons\\CustomWeapon_ux.tga");

            // Browsing is limited to one localization file under the workspace root, and
            // DescriptionText gets the same list below.
            TitleText.FilesToBrowse = new string[] { Workspace.RootPath.GetFullPath("data\\contra\\qdata\\localization\\text_common.qd") };
            TitleText.Export = false;
            TitleTextKey.Serialize = false;
            TitleTextKey.Editable = false;

            DescriptionText.FilesToBrowse = new string[] { Workspace.RootPath.GetFullPath("data\\contra\\qdata\\localization\\text_common.qd") };
            DescriptionText.Export = false;
            DescriptionTextKey.Serialize = false;
            DescriptionTextKey.Editable = false;

            TextureName.Serialize = false;
            TextureName.Editable = false;
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // An empty pointer leaves the key unset, clearing what an earlier export computed.
            // Otherwise the key is "$" plus the GameText name, so a text named Foo exports as "$Foo".
            if (!string.IsNullOrEmpty(TitleText.GetValue()))
                TitleTextKey.SetProgrammaticValue("$" + ((sharedqdlib.GameText)TitleText.GetReferencedComponent()).NameValue);
            else
                TitleTextKey.ResetValue(null);

            if (!string.IsNullOrEmpty(DescriptionText.GetValue()))
                DescriptionTextKey.SetProgrammaticValue("$" + ((sharedqdlib.GameText)DescriptionText.GetReferencedComponent()).NameValue);
            else
                DescriptionTextKey.ResetValue(null);

            // Keeps the base name without folder or extension, so a texture at
            // Thumbnails\Weapons\CustomWeapon_ux.tga exports as CustomWeapon_ux. This runs on
            // every export, whatever the text keys hold.
            TextureName.SetProgrammaticValue(System.IO.Path.GetFileNameWithoutExtension(Texture.FullFileName));
            base.ExportBinaryData(builder, typeReference);
        }
    }
}
