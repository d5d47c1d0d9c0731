/*
 * Pairs a set of Wii buttons with an input type in one record, both as enums over ControllerEnums
 * types. The constructor only attaches their descriptions.
 */
using Quickdata.Components;

namespace sharedqdlib
{
    public class ButtonComboForWii : RecordQDItem
    {
        EnumQDItem PrimaryInputButtons   = new EnumQDItem( typeof( ControllerEnums.ButtonsForWiiType ) );
        EnumQDItem PrimaryInputType      = new EnumQDItem( typeof( ControllerEnums.InputType ) );

        //-------------------------------------------------------
        public ButtonComboForWii()
        {
            this.PrimaryInputButtons.Description  = "Buttons whose signal triggers a game event.";
            this.PrimaryInputType.Description     = "Determines when the PrimaryInputButtons send their signal.";
        }
    }
}
