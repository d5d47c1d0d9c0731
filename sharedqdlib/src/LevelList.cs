/*
 * Defines a level list record stored in .qll files and prepares its level table during binary
 * export. ExportBinaryData first adds a level entry for each art file that no level uses as its
 * level file. It then writes the excluded dataset names into every level's dataset postamble. Both
 * steps come before base.ExportBinaryData, so the base export includes the added entries and the
 * postambles.
 */
using System;
using Quickdata;
using Quickdata.Components;
using Quickdata.Export;

namespace sharedqdlib
{
    [Quickdata.ProjectAttribute("Level list", "General", ".qll", "Level list (*.qll)|*.qll")]
    public class LevelList : RecordQDItem 
    {
        StringQDItem name = new StringQDItem();
        VectorQDItem excludedDatasets = new VectorQDItem(new StringQDItem());
        TableQDItem levels = new TableQDItem(new LevelItem());
        /// <summary>
        /// Each additional list is a reference to another LevelList file.
        /// </summary>
        VectorQDItem additionalLists = new VectorQDItem(new Quickdata.Components.ResourceReferences.QuickdataReferenceQDItem(typeof(LevelList)));

        public LevelList()
        {
            name.Description = "The name of this list of levels, as it should appear in the debug menu. Keep it short, preferably no more than 4 words or 30 characters.";
            ((LevelItem) levels.ChildTemplate).Description = "The levels in this level list.";
            // The excluded names are not exported as a field of their own; ExportBinaryData copies
            // them into each level's postamble instead.
            excludedDatasets.Export = false;
            additionalLists.Description = "Additional lists - levels from these will also be included in the debug menu.";
        }

        /// <summary>
        /// Intercept ExportBinaryData to do some stuff to make export easier for level packs.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="typeReference"></param>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            # region level pack auto-setup

            //collect all the filenames for abio files used in the levels
            System.Collections.ArrayList abioList = new System.Collections.ArrayList();
            foreach (LevelItem lvlItem in levels)
            {
                string abioName = lvlItem.levelArtFile.GetProgrammaticValueFileName();
                // The Contains check collects each art file name only once; for example, two
                // levels sharing art file y yield a single y.
                if (!string.IsNullOrEmpty(abioName) && !abioList.Contains(abioName))
                {
                    bool bFound = false;
                    //check if any abio file is also used as landscape file
                    foreach (LevelItem lvlItem2 in levels)
                    {
                        // An art file that some level already uses as its level file is skipped,
                        // so no extra entry is made for it.
                        if (lvlItem2.levelFile.GetProgrammaticValueFileName().CompareTo(abioName) == 0)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    //add missing abio file to the list
                    if (!bFound)
                    {
                        abioList.Add(abioName);
                    }
                }
            }
            //generate missing entries
            foreach (string s in abioList)
            {
                // New entries start as clones of the child template, with only levelFile set.
                LevelItem lvlItem =  (LevelItem)levels.ChildTemplate.Clone();
                lvlItem.levelFile.SetProgrammaticValueByString(s);
                levels.ProgrammaticAdd(lvlItem);
            }
            //write postamble with dataset references to skip
            foreach (LevelItem lvlItem in levels)
			{
                // Resetting to an empty string first keeps repeated exports from appending the
                // same lines again; with excluded names a and b, the postamble becomes "\n-a\n-b".
                lvlItem.levelDataset.Postamble = "";
                foreach (StringQDItem s in excludedDatasets)
                {
                    lvlItem.levelDataset.Postamble += "\n-" + s.GetValue();
                }
	        }
	        # endregion
            base.ExportBinaryData(builder,typeReference);
        }
    }
}
