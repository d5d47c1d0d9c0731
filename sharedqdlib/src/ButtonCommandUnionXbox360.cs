/*
 * Has the same three members and descriptions as the PS3 union, differing only in using
 * ButtonsForXbox360Type, so choosing a member fixes both the timing and the buttons.
 */
using Quickdata.Components;

namespace sharedqdlib
{
    // This is a union -- only 1 button/trigger combo per command!
    public class ButtonCommandUnionXbox360 : UnionQDItem
    {
        EnumQDItem WhenPressed  = new EnumQDItem( typeof( ControllerEnums.ButtonsForXbox360Type ) );
        EnumQDItem WhenHeld = new EnumQDItem( typeof( ControllerEnums.ButtonsForXbox360Type ) );
        EnumQDItem WhenReleased = new EnumQDItem( typeof( ControllerEnums.ButtonsForXbox360Type ) );

        //-------------------------------------------------------
        public ButtonCommandUnionXbox360()
        {
            this.WhenPressed.Description  = "Buttons that when pressed immediately trigger the command";
            this.WhenHeld.Description     = "Buttons which send a message when held.";
            this.WhenReleased.Description = "Buttons which send a message when released.";
        }
    }
}
