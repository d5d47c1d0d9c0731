/*
 * Holds the visual records of a craft part: how it looks when attached in game and how it is shown
 * in the HUD. The in-game record covers the gun object, hot point, slot, animations, and texture
 * and particle overrides. The HUD record keeps user choices as texture references and
 * localized-text pointers. At export it derives plain strings from them: texture names from file
 * names, and text keys from the chosen GameText entries. Animation records pair a weapon animation
 * enum value with an animation asset.
 */
using System.IO;
using System.Windows.Forms;

using Quickdata;
using Quickdata.Export;
using Quickdata.Engine;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

using sharedqdlib;

namespace classlib
{
    public class CraftPartInGameVisual : RecordQDItem
    {
        /// <summary>
        /// Among the in-game fields, only this reference is set to Stream dataset mode.
        /// </summary>
        private ObjectReference             GunPart = new ObjectReference();
        private StringQDItem                HotPointAttachment = new StringQDItem();
        /// <summary>
        /// Slot this part attaches to, chosen from the WeaponSlots enum file.
        /// </summary>
        private EnumFromFileQDItem          PartAttachment = new EnumFromFileQDItem("WeaponSlots.enum", true);
        /// <summary>
        /// Tables whose rows are labelled by the named column: animation type, texture name and
        /// payload type.
        /// </summary>
        private TableQDItem                 Animations = new TableQDItem(new CraftPartAnimation(), "AnimType");
        private TableQDItem                 TextureItemOverrides = new TableQDItem(new CraftPartTextureItem(), "Name");
        private ParticleEffectReferenceQDItem ParticleEffect = new ParticleEffectReferenceQDItem();
        private TableQDItem                 PayloadParticleOverride = new TableQDItem(new CraftPartParticleOverride(), "PayloadType");

        public CraftPartInGameVisual()
        {
            // The hot point name is exported in U64 string form rather than as text.
            HotPointAttachment.ExportType = StringQDItem.ExportAs.U64;
            ParticleEffect.Description = "Particle to always run on this part";
            GunPart.IncludeInDataset = DatasetMode.Stream;
        }

        public void ExtractUIDataSet( DatasetMaker dsMaker )
        {   
        }
    };


    /// <summary>
    /// HUD presentation of a part. The editable fields are the two textures and the three text
    /// pointers; the other fields are derived at export.
    /// </summary>
    public class CraftPartHudVisual : RecordQDItem
    {
        private TextureReferenceQDItem      UITextureImage = new TextureReferenceQDItem();
        private StringQDItem                UITextureName = new StringQDItem();
        private TextureReferenceQDItem      UIPartImage = new TextureReferenceQDItem();
        private StringQDItem                UIPartName = new StringQDItem();
        private PointerQDItem               TitleText = new PointerQDItem(typeof(GameText));
        private PointerQDItem               DescriptionText = new PointerQDItem(typeof(GameText));
        private PointerQDItem               SlotText = new PointerQDItem(typeof(GameText));
        private StringQDItem                TitleTextKey = new StringQDItem();
        private StringQDItem                DescriptionTextKey = new StringQDItem();
        private StringQDItem                SlotTextKey = new StringQDItem();

        public CraftPartHudVisual()
        {
            UITextureImage.Description = "Texture used to display this part in the HUD. (Selection Wheel)";
            // Derived fields are neither saved nor editable, and each is rebuilt at every export.
            UITextureName.Serialize = false;
            UITextureName.Editable = false;
            UIPartImage.Description = "Texture used to display this part in the HUD. (Final Construction Image)";
            UIPartName.Serialize = false;
            UIPartName.Editable = false;

            TitleText.Description = "Localized text used for the part's title.";
            // The pointers are not exported; the game receives the matching key strings instead.
            TitleText.Export = false;
            TitleTextKey.Serialize = false;
            TitleTextKey.Editable = false;
            DescriptionText.Description = "Localized text used for the part's description.";
            DescriptionText.Export = false;
            DescriptionTextKey.Serialize = false;
            DescriptionTextKey.Editable = false;
            SlotText.Description = "Localized text used for the part's slot.";
            SlotText.Export = false;
            SlotTextKey.Serialize = false;
            SlotTextKey.Editable = false;

            UITextureImage.IncludeInDataset = DatasetMode.Stream;
            UIPartImage.IncludeInDataset = DatasetMode.Stream;
        }

        /// <summary>
        /// Every derived value is set before base.ExportBinaryData writes the record. Calling the
        /// base first would export values from an earlier export, or none.
        /// </summary>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // Keeps only the file name without folder or extension; for example, a texture at
            // ui/wheel/rifle.tga gives "rifle".
            UITextureName.SetProgrammaticValue(Path.GetFileNameWithoutExtension(this.UITextureImage.FullFileName));
            UIPartName.SetProgrammaticValue(Path.GetFileNameWithoutExtension(this.UIPartImage.FullFileName));

            // A key is set only when its text is chosen. An unset text clears the key that an
            // earlier export computed.
            if ( !string.IsNullOrEmpty(TitleText.GetValue()) )
            {
                // The key is "$" plus the referenced entry's NameValue, so an entry named
                // RIFLE_TITLE gives "$RIFLE_TITLE".
                TitleTextKey.SetProgrammaticValue("$" + ((GameText)TitleText.GetReferencedComponent()).NameValue);
            }
            else
            {
                TitleTextKey.ResetValue(null);
            }

            if (!string.IsNullOrEmpty(DescriptionText.GetValue()))
            {
                DescriptionTextKey.SetProgrammaticValue("$" + ((GameText)DescriptionText.GetReferencedComponent()).NameValue);
            }
            else
            {
                DescriptionTextKey.ResetValue(null);
            }

            if (!string.IsNullOrEmpty(SlotText.GetValue()))
            {
                SlotTextKey.SetProgrammaticValue("$" + ((GameText)SlotText.GetReferencedComponent()).NameValue);
            }
            else
            {
                SlotTextKey.ResetValue(null);
            }

            base.ExportBinaryData(builder, typeReference);
        }

        /// <summary>
        /// Adds both HUD textures to the UI dataset; the text pointers are not added.
        /// </summary>
        public void ExtractUIDataSet(DatasetMaker dsMaker)
        {
            dsMaker.AddResource(this.UITextureImage);
            dsMaker.AddResource(this.UIPartImage);
        }
    }

    /// <summary>
    /// One animation row: a weapon animation type and the animation asset used for it.
    /// </summary>
    public class CraftPartAnimation : RecordQDItem
    {
        private EnumFromFileQDItem AnimType = new EnumFromFileQDItem("WeaponAnims.enum", true);
        private AnimReferenceQDItem Animation = new AnimReferenceQDItem();

        public CraftPartAnimation()
        {
            // Links this enum field to EWeaponAnim as declared in weapon.h.
            AnimType.SetEnumTranslator("weapon.h", "EWeaponAnim");
        }
    };
}
