/*
 * Holds the HUD data embedded in every EquipmentBase and turns editor choices into strings ready
 * for export. The localized title and description pointers are not exported. Instead,
 * ExportBinaryData writes their GameText names as '$'-prefixed keys into hidden string fields. It
 * also reduces the chosen SWF reference to a lowercase .gfx file name. All of this happens before
 * the base export runs.
 */
using System;

using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using sharedqdlib;

namespace classlib
{
    public class EquipmentHUD : RecordQDItem
    {
        TextureReferenceQDItem texture = new TextureReferenceQDItem();

        PointerQDItem TitleText = new PointerQDItem(typeof(GameText));
        PointerQDItem DescriptionText = new PointerQDItem(typeof(GameText));
        StringQDItem TitleTextKey = new StringQDItem();
        StringQDItem DescriptionTextKey = new StringQDItem();

		ScaleformReferenceQDItem			HUDSwf = new ScaleformReferenceQDItem();
		StringQDItem						SwfName = new StringQDItem();
		QuickdataReferenceQDItem ExtraQuickData = new QuickdataReferenceQDItem();

        public EquipmentHUD()
        {
            TitleText.Description = "Localized text used for the equipment's title.";
            // The pointer is kept for editing only; TitleTextKey carries its exported form.
            TitleText.Export = false;
            TitleTextKey.Serialize = false; TitleTextKey.Editable = false;
            DescriptionText.Description = "Localized text used for the equipment's description.";
            DescriptionText.Export = false;
            DescriptionTextKey.Serialize = false; DescriptionTextKey.Editable = false;

			SwfName.Editable = false;
			SwfName.Serialize = false;
            ExtraQuickData.Description = "Quickdata that contains HUD references specifically for this Equipment.";
            ExtraQuickData.FileFilter = "HUDExtras (*.qui)|*.qui";
			HUDSwf.Description = "Name of the SWF file for the HUD to load for the equipment.";
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // An unset reference clears the key that an earlier export computed.
            if (!string.IsNullOrEmpty(TitleText.GetValue()))
            {
                 // For a GameText whose NameValue is Foo_Title, the key becomes $Foo_Title. The
                 // cast assumes the pointer targets a GameText, as its declared type requires.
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

			// For example, a HUD reference to Menus/Shield.SWF gives Shield, then shield, then
			// shield.gfx. An empty file name stays empty, so a bare .gfx is never written.
			string swfBase = System.IO.Path.GetFileNameWithoutExtension(HUDSwf.GetProgrammaticValueFileName());
			swfBase = swfBase.ToLower();
			if (!string.IsNullOrEmpty(swfBase))
			{
				swfBase += ".gfx";
			}
			SwfName.SetProgrammaticValue(swfBase);

			base.ExportBinaryData ( builder, typeReference );
        }
    }
}
