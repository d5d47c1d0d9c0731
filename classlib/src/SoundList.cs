/*
 * Defines a sound list record holding a table of SoundItem rows, each pairing a name string with a
 * sound resource reference.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class SoundItem : RecordQDItem
    {                  
        private StringQDItem name = new StringQDItem();
        private SoundReferenceQDItem soundFile = new SoundReferenceQDItem();

        public SoundItem()
        {
            name.Description = "The name of the sound.";
            soundFile.Description = "The sound resource.";
        }

    }
    
       

    [ProjectAttribute("Sound List", "General", ".qd", "Sound List (*.qd)|*.qd", null)]
    public class SoundList : RecordQDItem
    {
        // Sounds
        private TableQDItem sounds = new TableQDItem(new SoundItem());

        public SoundList()
        {
 
        }

        /// <summary>
        /// Only forwards to the base export, so the sounds table is written exactly as the base
        /// record writes it.
        /// </summary>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {

            // Call base method to write data to the export builder
            base.ExportBinaryData(builder, typeReference);

        }

    } 
}
