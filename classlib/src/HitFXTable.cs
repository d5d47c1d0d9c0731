/*
 * Lays out hit effect data in three levels. At the top is a default HitFXData and a table of
 * payload rows, each with its own default data. Inside each payload row is a table of damage type
 * rows, each with data of its own. Every HitFXData holds two sound references, HitSound and
 * VoSound.
 */
using System.Windows.Forms;
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;

namespace classlib
{
    [Project("HitFXTable", ".qd", "HitFXTable (*.qd)|*.qd", null )]
    class HitFXTable : RecordQDItem
    {
        /// <summary>
        /// The second argument matches the damageFlagPayload field of HitFXPayload, naming the row
        /// key column; HitFXPayload keys its HitFXType rows the same way by damageFlagType.
        /// </summary>
        TableQDItem PayloadData = new TableQDItem(new HitFXPayload(),"damageFlagPayload");
        HitFXData defaultData = new HitFXData();

        public HitFXTable()
        {
        }
    }

    class HitFXPayload : RecordQDItem
    {
        EnumFromFileQDItem damageFlagPayload = new EnumFromFileQDItem("DamageFlagsPayload.enum",true);
        HitFXData defaultPayloadData = new HitFXData();
        TableQDItem TypeData = new TableQDItem(new HitFXType(),"damageFlagType");
        public HitFXPayload()
        {
            // Ties the enum item to the EDamagePayloads enum in weapontypes.h; HitFXType does the
            // same with EDamageTypes.
            damageFlagPayload.SetEnumTranslator("weapontypes.h", "EDamagePayloads");
        }
    }

    class HitFXType : RecordQDItem
    {
        EnumFromFileQDItem damageFlagType = new EnumFromFileQDItem("DamageFlagsType.enum",true);
        HitFXData data = new HitFXData();

        public HitFXType()
        {
            damageFlagType.SetEnumTranslator("weapontypes.h", "EDamageTypes");
        }
    }

    class HitFXData : RecordQDItem
    {
        private Quickdata.Components.ResourceReferences.SoundReferenceQDItem HitSound = new Quickdata.Components.ResourceReferences.SoundReferenceQDItem();
        private Quickdata.Components.ResourceReferences.SoundReferenceQDItem VoSound = new Quickdata.Components.ResourceReferences.SoundReferenceQDItem();
    

        public HitFXData()
        {


        }
    }
    
 
}
