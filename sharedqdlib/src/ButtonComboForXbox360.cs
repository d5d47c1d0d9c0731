/*
 * Same record layout as ButtonComboForXbox, but the button field takes its values from the Xbox
 * 360 button enum. The input type still decides when those buttons send their signal.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
    public class ButtonComboForXbox360 : RecordQDItem 
    {
        private EnumQDItem PrimaryInputType = new EnumQDItem(typeof(ControllerEnums.InputType));
        private EnumQDItem PrimaryInputButtons = new EnumQDItem(typeof(ControllerEnums.ButtonsForXbox360Type));
        
        public ButtonComboForXbox360()
        {
            PrimaryInputType.Description = "Determines when the PrimaryInputButtons send their signal.";
            PrimaryInputButtons.Description = "Buttons whose signal triggers a game event.";
        }
    }
}
