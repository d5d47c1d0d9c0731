/*
 * Groups three Wii button enumeration fields, for pressed, held and released triggers, into one
 * union item and gives each an editor description.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
	public class ButtonCommandUnionWii : UnionQDItem
	{
		public ButtonCommandUnionWii()
		{		
			WhenPressed.Description = "Buttons that when pressed immediately trigger the command";
			WhenHeld.Description = "Buttons which send a message when held.";
			WhenReleased.Description = "Buttons which send a message when released.";
		}
				
		
		/// <summary>
		/// All three fields use the same Wii button enum type, so they offer identical choices.
		/// </summary>
		private EnumQDItem WhenPressed = new EnumQDItem(typeof(ControllerEnums.ButtonsForWiiType));
		private EnumQDItem WhenHeld = new EnumQDItem(typeof(ControllerEnums.ButtonsForWiiType));
		private EnumQDItem WhenReleased = new EnumQDItem(typeof(ControllerEnums.ButtonsForWiiType));

	}
}
