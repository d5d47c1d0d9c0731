/*
 * Lists press, hold and release as alternative members over the same ButtonsForPsType enum.
 * Choosing a member therefore picks when the buttons fire as well as which buttons fire. The
 * constructor only sets descriptions.
 */
using Quickdata.Components;

namespace sharedqdlib
{
    // This is a union -- only 1 button/trigger combo per command!
    public class ButtonCommandUnionPs3 : UnionQDItem
    {
        EnumQDItem WhenPressed = new EnumQDItem( typeof( ControllerEnums.ButtonsForPsType ) );
        EnumQDItem WhenHeld = new EnumQDItem( typeof( ControllerEnums.ButtonsForPsType ) );
        EnumQDItem WhenReleased = new EnumQDItem( typeof( ControllerEnums.ButtonsForPsType ) );

        //-------------------------------------------------------
        public ButtonCommandUnionPs3()
        {
            this.WhenPressed.Description  = "Buttons that when pressed immediately trigger the command";
            this.WhenHeld.Description     = "Buttons which send a message when held.";
            this.WhenReleased.Description = "Buttons which send a message when released.";
        }
    }
}
