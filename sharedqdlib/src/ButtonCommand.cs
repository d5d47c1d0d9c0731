/*
 * Maps one command to a button combination for each of four controller families, under a group,
 * along with two strings for a script message and an associated attribute. The constructor sets
 * the group default, the per-platform descriptions and the export form of both strings.
 */
using Quickdata.Components;

namespace sharedqdlib
{
    public class ButtonCommand : RecordQDItem
    {
        private EnumQDItem            Group    = new EnumQDItem( typeof( ControllerEnums.ButtonCommandGroupType ) );
        private ButtonComboForPs      ps3      = new ButtonComboForPs();
        private ButtonComboForXbox    xbox     = new ButtonComboForXbox();
        private ButtonComboForXbox360 xbox360  = new ButtonComboForXbox360();
        private ButtonComboForWii     wii      = new ButtonComboForWii();
        private StringQDItem          ScriptMessage = new StringQDItem();
        private StringQDItem          AssociatedAttribute = new StringQDItem();

        public ButtonCommand()
        {
            // The default is given by name as a string rather than as an enum value.
            this.Group.DefaultValue             = "System";
            this.Group.Description              = "The group to which this command is assigned.";
            this.ps3.Description                = "The button combination to trigger the command (Playstation)";
            this.xbox.Description               = "The button combination to trigger the command (XBOX)";
            this.xbox360.Description            = "The button combination to trigger the command (XBOX 360)";
            this.wii.Description                = "The button combination to trigger the command (Wii)";
            // Both strings are exported as hashed text references instead of keeping the default
            // export type.
            this.ScriptMessage.ExportType       = StringQDItem.ExportAs.HASHED_TEXT_REFERENCE;
            this.AssociatedAttribute.ExportType = StringQDItem.ExportAs.HASHED_TEXT_REFERENCE;
        }
    }
}
