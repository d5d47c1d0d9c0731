/*
 * Defines a union item with three fields, all using the Xbox button enum: one for buttons that act
 * when pressed, one for held and one for released. The constructor only sets their descriptions.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
    public class ButtonCommandUnionXbox : UnionQDItem
    {
        EnumQDItem WhenPressed = new EnumQDItem(typeof(ControllerEnums.ButtonsForXboxType));
        EnumQDItem WhenHeld = new EnumQDItem(typeof(ControllerEnums.ButtonsForXboxType));
        EnumQDItem WhenReleased = new EnumQDItem(typeof(ControllerEnums.ButtonsForXboxType));
        
        public ButtonCommandUnionXbox()
        {
            WhenPressed.Description = "Buttons that when pressed immediately trigger the command";
            WhenHeld.Description = "Buttons which send a message when held.";
            WhenReleased.Description = "Buttons which send a message when released.";
        }
    }
}
