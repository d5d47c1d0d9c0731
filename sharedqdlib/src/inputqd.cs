/*
 * Defines the input data records: joystick axis tuning, command groups that send a script message
 * when their input conditions hold, and the device input mappings those conditions refer to. A
 * command group holds InputTable lists of InputStatePair entries. Each entry points at a named
 * InputMapping row in an InputMappings table and names the state that input must be in. Each
 * InputMapping picks gamepad, pointing or keyboard codes through the InputDeviceType union.
 * Voice-over ducking settings and the button command map project table are also defined here.
 */
using System;
using Quickdata;
using Quickdata.Components;
using Quickdata.Export;
using Quickdata.Engine;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
	/// <summary>
	/// Tuning for one analog stick: sensitivity, dead zone and discontinuity thresholds, how the
	/// input is made relative and projected, which axes are enabled, and the parent attribute it
	/// writes to.
	/// </summary>
	public class InputAxisData : RecordQDItem
	{
		public InputAxisData()
		{
			// Sensitivity
			sensitivity.DefaultValue = 1.0;

			// Deadzone radius
			deadZoneRadius.DefaultValue = 0.0;
			deadZoneRadius.Description = "Normalized units";

			// Discontinuity distance
			discontinuityDistance.DefaultValue = 0.1;
			discontinuityDistance.Description = "Normalized units";

			// Discontinuity angle
			discontinuityAngle.DefaultValue = 10.0;
			discontinuityAngle.Description = "In degrees.";

			relativity.DefaultValue = "JoystickRel_None";

			projection.DefaultValue = "JoystickProj_XZ";
			
			attributeToUpdate.ExportType = StringQDItem.ExportAs.ExportAsName;
			attributeToUpdate.Description = "Attribute (on parent) for the stick input to update.";

			verticalEnabled.DefaultValue = "True";
			horizontalEnabled.DefaultValue = "True";

		}

		private FloatQDItem sensitivity = new FloatQDItem();
		private FloatQDItem deadZoneRadius = new FloatQDItem();
		private FloatQDItem discontinuityDistance = new FloatQDItem();
		private FloatQDItem discontinuityAngle = new FloatQDItem();
		private EnumFromFileQDItem relativity = new EnumFromFileQDItem("data\\engine\\enumerations\\InputJoystickRelativity.enum");
		private EnumFromFileQDItem projection = new EnumFromFileQDItem("data\\engine\\enumerations\\InputJoystickProjection.enum");
		private BoolQDItem verticalEnabled = new BoolQDItem();
		private BoolQDItem horizontalEnabled = new BoolQDItem();
		private StringQDItem attributeToUpdate = new StringQDItem();

	}

	public class InputCommandGroup : RecordQDItem
	{
		public InputCommandGroup()
			{
				// With the default of false, every input/state pair in the table must hold for the
				// command's conditions to be met.
				comboIsOr.DefaultValueBool = false;
				comboIsOr.Description = "If true then the inputs in the mapping table will be combined using \"or\" logic rather than \"and\"";
				ScriptMessage.ExportType = StringQDItem.ExportAs.ExportAsName;
				ScriptMessage.Description = "Script message to send (to parent) when command conditionals are met.  Also can be used as the direct INDEX to this array member in c++ code.";
				ExportedScriptMessage.ExportType = StringQDItem.ExportAs.ExportAsName;
				// Read-only in the editor because ExportBinaryData rebuilds it from ScriptMessage
				// before each export.
				ExportedScriptMessage.Editable = false;
				StatusAttribute.ExportType = StringQDItem.ExportAs.ExportAsName;
				StatusAttribute.Description = "Attribute (on parent) for the command to set its conditional status.";
		}


		private StringQDItem ScriptMessage = new StringQDItem();

		// Automatically generated script message including the "_z"!
		private StringQDItem ExportedScriptMessage = new StringQDItem();
		private StringQDItem StatusAttribute = new StringQDItem();
		private PlatformQDItem PlatformizedMappings = new PlatformQDItem(new InputTable());
		

		private BoolQDItem comboIsOr = new BoolQDItem();


		/// <summary>
		/// For a ScriptMessage of "Jump" the exported field becomes "Jump_z". It is set before the
		/// base export so that export sees the new value.
		/// </summary>
		public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
		{
			// To take care of the "_z".
			ExportedScriptMessage.SetValue(ScriptMessage.GetValue() + "_z", null);
			base.ExportBinaryData(builder, typeReference);
		}

	}

	public class InputTable : RecordQDItem
	{
		public InputTable()
		{

		}

		/// <summary>
		/// Each entry pairs an input mapping with the state it must be in. The owning command
		/// group's comboIsOr decides whether entries combine with "and" or "or".
		/// </summary>
		private VectorQDItem vInputCombinations = new VectorQDItem(new InputStatePair());
	}

	public class InputStatePair : RecordQDItem
	{
		public InputStatePair()
		{
			// The default pointer path joins the workspace root's InputMappingTable.qd file, its
			// vInputMappings table and the "[default]" row with Locator.Separator, so new pairs
			// point at that row until edited.
			input.DefaultValue = Workspace.RootPath.GetFullPath("data\\engine\\qdata\\InputMappingTable.qd" + Locator.Separator + "vInputMappings" + Locator.Separator + "[default]");
			state.DefaultValue = "EBTN_PRESSED";
		}

		/// <summary>
		/// The pointer is created for the InputMapping type, the row type of an InputMappings
		/// table.
		/// </summary>
		private PointerQDItem input = new PointerQDItem(typeof(InputMapping));
		private EnumFromFileQDItem state = new EnumFromFileQDItem("data\\engine\\enumerations\\InputCodeStates.enum");
	}



	[ProjectAttribute("Input Mappings","Controls",".qd","Input Mappings (*.qd)|*.qd",null)]
	public class InputMappings : RecordQDItem
	{
		/// <summary>
		/// Rows are keyed by each InputMapping's "name" field; this is the table the InputStatePair
		/// default pointer addresses.
		/// </summary>
		private TableQDItem vInputMappings = new TableQDItem(new InputMapping(),"name");
	}

	public class InputMapping : RecordQDItem
	{
		private StringQDItem name = new StringQDItem();
		/// <summary>
		/// The device type union decides which input code enumeration this mapping uses.
		/// </summary>
		private InputDeviceType type = new InputDeviceType();
		private PlatformQDItem icon = new PlatformQDItem(new Quickdata.Components.ResourceReferences.TextureReferenceQDItem());
	}

	public class GamepadInputMapping : RecordQDItem
	{
		private EnumFromFileQDItem input = new EnumFromFileQDItem("data\\engine\\enumerations\\InputCodesGamepad.enum");
	}

	public class PointingInputMapping : RecordQDItem
	{
		private EnumFromFileQDItem input = new EnumFromFileQDItem("data\\engine\\enumerations\\InputCodesPointing.enum");
	}

	public class KeyboardInputMapping : RecordQDItem
	{
		private EnumFromFileQDItem input = new EnumFromFileQDItem("data\\engine\\enumerations\\InputCodeKeyboard.enum");
	}

	/// <summary>
	/// Each member reads its codes from its own enum file: gamepad, pointing device or keyboard.
	/// </summary>
	public class InputDeviceType : UnionQDItem
	{
		private GamepadInputMapping GamepadInput = new GamepadInputMapping();
		private PointingInputMapping PointingDeviceInput = new PointingInputMapping();
		private KeyboardInputMapping KeyboardInput = new KeyboardInputMapping();
	}

	/// <summary>
	/// Voice-over ducking settings: attack and release times in seconds, and the amount, between
	/// 0.0 and 1.0, by which other sound categories are lowered and raised.
	/// </summary>
	[ProjectAttribute("VODucking", "Sounds", ".qd","VODucking (*.qd)|*.qd")]
	public class VODucking : RecordQDItem
	{
		private FloatQDItem attackTime = new FloatQDItem();
		private FloatQDItem releaseTime = new FloatQDItem();
		private FloatQDItem duckAmount = new FloatQDItem();

		public VODucking()
		{
			// The float literals mean the stored default is the single-precision value widened, so
			// 0.9f becomes about 0.899999976, not exactly 0.9.
			attackTime.DefaultValue = 0.25f;
			attackTime.Description = "Time in seconds during which volume for non-VO categories will be lowered.";
			releaseTime.DefaultValue = 0.25f;
			releaseTime.Description = "Time in seconds during which volume for non-VO categories will be raised.";
			duckAmount.DefaultValue = 0.9f;
			duckAmount.Description = "Amount volume will be raised and lowered during attack and release times.  Range is 0.0 to 1.0";
		}
	}

	[ProjectAttribute("Button command map", "Controls", ".qcm", "Button command map (*.qcm)|*.qcm")]
	public class ButtonConfigTable : RecordQDItem
	{
		/// <summary>
		/// Rows of ButtonCommandMap are keyed by their CommandConfigName field.
		/// </summary>
		private TableQDItem ButtonCommandMapTable = new TableQDItem(new ButtonCommandMap(), "CommandConfigName");
	}

}
