/*
 * Defines the lobby map list project, saved as .qml, as a record holding a name and a table of
 * LobbyMapItem entries. Its export override only calls the base export.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Export;
using Quickdata.Project;

namespace classlib
{
    [Project("LobbyMap list", "Scaleform", ".qml", "LobbyMap list (*.qml)|*.qml")]
    public class LobbyMapList : RecordQDItem
    {
        private StringQDItem name = new StringQDItem();
        private TableQDItem mapList = new TableQDItem(new LobbyMapItem());

        public LobbyMapList()
        {
            name.Description = "The name of this list of LobbyMaps.";
            ((LobbyMapItem)mapList.ChildTemplate).Description = "The Map Collections in this level list.";
        }

        /// <summary>
        /// Adds nothing to the base export.
        /// </summary>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            base.ExportBinaryData(builder, typeReference);
        }
    }
}
