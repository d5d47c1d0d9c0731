/*
 * Defines one named game text whose Text value is a platform item wrapped around a localized
 * string, and the attribute names that Text field and the localized string type. Name's export
 * mode is type dependent.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
    [PlatformedAttribute("Text", "Text", "Quickdata.Components.ResourceReferences.LocalizedStringQDItem")]
    public class GameText_Platformized : RecordQDItem
    {
        StringQDItem Name = new StringQDItem();
        PlatformQDItem Text = new PlatformQDItem(new Quickdata.Components.LocalizedStringQDItem());

        public GameText_Platformized()
        {
            Name.Description = "Name for the game to refer to the text.";
            Name.ExportType = StringQDItem.ExportAs.TypeDependent;
        }
    }
}
