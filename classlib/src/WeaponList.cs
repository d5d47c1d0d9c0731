/*
 * Defines the player weapon list project as one vector of references to quickdata files, with no
 * export logic of its own.
 */
using System.Collections.Generic;
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;

namespace classlib
{
    [Project("Bro Weapons List", "Weapons", ".qd", "List of player weapons for the Bro project(*.qd)|*.qd")]
    class WeaponList : RecordQDItem
    {
        VectorQDItem playerWeapons = new VectorQDItem(new QuickdataReferenceQDItem());

        public WeaponList()
        {
            playerWeapons.Description = "A list of weapons equippable by the player.";
        }
    }
}
