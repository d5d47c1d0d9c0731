/*
 * Defines the playable character list project as one vector of references to quickdata files, with
 * no export logic of its own.
 */
using System.Collections.Generic;
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;

namespace classlib
{
    [Project("Bro Character List", "Characters", ".qd", "List of playable characters for the Bro project(*.qd)|*.qd")]
    class CharacterList : RecordQDItem
    {
        VectorQDItem characters = new VectorQDItem(new QuickdataReferenceQDItem());

        public CharacterList()
        {
            characters.Description = "A list of playable characters.";
        }
    } 
}
