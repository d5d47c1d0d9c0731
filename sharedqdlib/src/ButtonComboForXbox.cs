/*
 * Describes a record that pairs a ControllerEnums.InputType value, which decides when the buttons
 * signal, with an Xbox button value that triggers a game event. The constructor only sets
 * descriptions.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
    public class ButtonComboForXbox : RecordQDItem 
    {
        private EnumQDItem PrimaryInputType = new EnumQDItem(typeof(ControllerEnums.InputType));
        private EnumQDItem PrimaryInputButtons = new EnumQDItem(typeof(ControllerEnums.ButtonsForXboxType));
        
        public ButtonComboForXbox()
        {
            PrimaryInputType.Description = "Determines when the PrimaryInputButtons send their signal.";
            PrimaryInputButtons.Description = "Buttons whose signal triggers a game event.";
        }
    }
}
