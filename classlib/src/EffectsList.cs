/*
 * Builds effects tables that can inherit entries from another effects list named as their default.
 * At export, each entry of the default table whose Id has no match in this table is cloned in and
 * marked with WasADefault. The base class then exports the merged table, and afterwards every
 * marked entry is removed again, leaving Effects as it was before the export. EffectsItem bundles
 * sound, particle, decal, object and sound parameter data, and CopyFrom copies these field by
 * field into a fresh clone. Busses is a separate table of audio bus entries keyed by a string Id.
 */
using System;
using System.Collections.Generic;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;



namespace classlib
{
    [Quickdata.ProjectAttribute("Effects List", "General", ".qd", "Effects List (*.qd)|*.qd")]
    class EffectsList : RecordQDItem
    {
        #region Quickdata Members
        /// <summary>
        /// Points at another EffectsList file. Its own reference is not exported, so its content
        /// reaches the output only through the entries merged in ExportBinaryData.
        /// </summary>
        QuickdataReferenceQDItem DefaultTable = new QuickdataReferenceQDItem(typeof(EffectsList));
        /// <summary>
        /// Entries are keyed by the "Id" column. The merge compares Id values, so a local entry
        /// overrides a default entry with the same Id.
        /// </summary>
        TableQDItem Effects = new TableQDItem(new EffectsItem(), "Id");
        TableQDItem Busses = new TableQDItem(new BusItem(), "Id");
        public EffectsList()
        {
            DefaultTable.FileFilter = "Effects List (*.qd)|*.qd";
            DefaultTable.Export = false;
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            // When no default table is assigned, the result is null and the merge below is
            // skipped, so only this table's own entries are exported.
            EffectsList defaultTable = (EffectsList)DefaultTable.GetQDResource();

            //if there is a default table assigned to this entry
            if (defaultTable != null)
            {
                // The output now contains entries taken from the default file, so that file is
                // recorded as a dependency of this export.
                builder.AddFileDependency(DefaultTable.FullFileName);

                //for each item in the default table
                foreach (EffectsItem defaultItem in defaultTable.Effects)
                {
                    // This is a linear search costing one comparison per local entry for each
                    // default entry. Example: default entries A, B and C with local entry B give
                    // clones of A and C, while B keeps its local version.
                    bool foundMatch = false;

                    //iterate through my list, and find out if there is a match for it
                    foreach (EffectsItem item in Effects)
                    {
                        if (item.Id.GetProgrammaticValue().Equals(defaultItem.Id.GetProgrammaticValue()))
                        {
                            foundMatch = true;
                            break;
                        }
                    }

                    //if there isn't a match (this class does NOT define its own alt for the default), clone it and add it
                    if (!foundMatch)
                    {
                        // A fresh item comes from the table's child template and CopyFrom only
                        // reads defaultItem, so the default table's entries are never added or
                        // changed.
                        EffectsItem newItem = (EffectsItem)Effects.ChildTemplate.Clone();
                        newItem.CopyFrom(defaultItem);
                        // The cleanup pass after the export finds the cloned entries by this
                        // marker.
                        newItem.WasADefault.SetProgrammaticValue(true);
                        Effects.ProgrammaticAdd(newItem);
                    }
                }
            }

            //export myself
            base.ExportBinaryData(builder, typeReference);

            //now remove the previously cloned items from my table so I don't mess with the binary data of the previous stage.
            {
                // Matches are gathered in a separate list first, so Effects is not changed while
                // its own foreach is enumerating it.
                System.Collections.ArrayList removeMeList = new System.Collections.ArrayList();

                //find each one
                foreach (EffectsItem item in Effects)
                {
                    if (item.WasADefault.GetProgrammaticValue())
                    {
                        removeMeList.Add(item);
                    }
                }

                //remove them
                foreach (EffectsItem item in removeMeList)
                {
                    Effects.ProgrammaticRemove(item);
                }
            }
        }

        #endregion
    }

    class EffectsItem : RecordQDItem
    {
        #region Quickdata Members
        /// <summary>
        /// Public so that EffectsList's merge can compare Id values. The values come from
        /// "EffectsListType.enum".
        /// </summary>
        public EnumFromFileQDItem Id = new EnumFromFileQDItem("EffectsListType.enum", true);
        SoundReferenceQDItem Sound = new SoundReferenceQDItem();
        ParticleEffectReferenceQDItem Particle = new ParticleEffectReferenceQDItem();
        QuickdataReferenceQDItem Decal = new QuickdataReferenceQDItem();
        ObjectReference Object = new ObjectReference();
        FloatQDItem ObjectLifetime = new FloatQDItem();
        VectorQDItem SoundParams = new VectorQDItem(new EffectsItemSoundParam());
        /// <summary>
        /// Not exported and not editable. Only the merge in EffectsList sets it, to mark cloned
        /// default entries.
        /// </summary>
        public BoolQDItem WasADefault = new BoolQDItem();

        public EffectsItem()
        {

            ObjectLifetime.DefaultValue = 10.0;
            this.WasADefault.Export = false;
            this.WasADefault.Editable = false;

        }
        /// <summary>
        /// References are copied through their file name strings, while Id and ObjectLifetime are
        /// copied by value. Each sound parameter is rebuilt from the template with its Name and
        /// Value. New parameters are appended rather than replacing existing ones, so on a fresh
        /// clone the list matches the source. WasADefault is not copied.
        /// </summary>
        public void CopyFrom(EffectsItem other)
        {

            this.Id.SetProgrammaticValue(other.Id.GetProgrammaticValue());
            this.Sound.SetProgrammaticValueByString(other.Sound.GetProgrammaticValueFileName());
            this.Particle.SetProgrammaticValueByString(other.Particle.GetProgrammaticValueFileName());
            this.Decal.SetProgrammaticValueByString(other.Decal.GetProgrammaticValueFileName());
            this.Object.SetProgrammaticValueByString(other.Object.GetProgrammaticValueFileName());
            this.ObjectLifetime.SetProgrammaticValue(other.ObjectLifetime.GetProgrammaticValue());

            foreach (EffectsItemSoundParam soundParam in other.SoundParams)
            {
                EffectsItemSoundParam newParam = (EffectsItemSoundParam)SoundParams.ChildTemplate.Clone();
                newParam.Name.SetProgrammaticValue(soundParam.Name.GetProgrammaticValue());
                newParam.Value.SetProgrammaticValue(soundParam.Value.GetProgrammaticValue());
                SoundParams.ProgrammaticAdd(newParam);
            }
        }

        #endregion
    }

    class EffectsItemSoundParam : RecordQDItem
    {
        #region Quickdata Members

        public StringQDItem Name = new StringQDItem();
        public FloatQDItem Value = new FloatQDItem();
        public EffectsItemSoundParam()
        {
            // Sound parameter names are exported as string keys, while BusItem Ids are exported as
            // string hashes.
            Name.ExportType = StringQDItem.ExportAs.STRINGKEY;
        }
        #endregion
    }

    class BusItem : RecordQDItem
    {
        #region Quickdata Members
        public StringQDItem Id = new StringQDItem();
        AudioBusReferenceQDItem Bus = new AudioBusReferenceQDItem();
        BoolQDItem EnabledByDefault = new BoolQDItem();

        public BusItem()
        {
            // Exported as a hash, unlike EffectsItemSoundParam.Name, which is exported as a string
            // key.
            Id.ExportType = StringQDItem.ExportAs.STRINGHASH;

            EnabledByDefault.DefaultValueBool = false;
        }
        #endregion
    }
}
