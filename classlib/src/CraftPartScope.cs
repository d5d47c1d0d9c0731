/*
 * Defines the scope craft part. It holds field of view, three zoom camera offsets chosen by look
 * direction, a zoom turn-rate scale, a HUD overlay texture, intro and outro sounds, and a
 * polymorphic Behavior picked from the scope behavior types. The shared craft part export uses its
 * slot name. Its context-name override lets the user tweak label its first context Zoom when the
 * zoom behavior is selected.
 */
using System.Diagnostics.CodeAnalysis;

using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.ComponentDelegates;
using Quickdata.UIEvents;
using Quickdata.Workspace;
using Quickdata.Main;
using Quickdata.Languages;
using Quickdata.Attributes;
using Quickdata.Engine;

namespace classlib
{
	#region CraftPartScope
	[Project("CraftPartScope", "CraftParts", ".qd", "CraftPartScope (*.qd)|*.qd")]
	public class CraftPartScope : CraftPartBase
	{
		private FloatQDItem FOV = new FloatQDItem();
		private PolymorphicQDItem Behavior = new PolymorphicQDItem(typeof(CraftPartScopeBaseBeh));
		private Vector3DQDItem zoomCameraOffsetNeutral = new Vector3DQDItem();
		private Vector3DQDItem zoomCameraOffsetUp = new Vector3DQDItem();
		private Vector3DQDItem zoomCameraOffsetDown = new Vector3DQDItem();
		private FloatQDItem zoomTurnRateScale = new FloatQDItem();
		private TextureReferenceQDItem HudScopeOverlay = new TextureReferenceQDItem();
		private SoundReferenceQDItem IntroSound = new SoundReferenceQDItem();
		private SoundReferenceQDItem OutroSound = new SoundReferenceQDItem();
		

		public CraftPartScope() : base()
		{
			// DerivedTypesOnly is set here but not on the payload part's Behavior; the base scope
			// behavior has no fields of its own.
			Behavior.DerivedTypesOnly = true;
			FOV.DefaultValue = 60.0f;
			zoomCameraOffsetNeutral.Description = "The camera's position whenever the Left Trigger is held, and the player is looking straight ahead.";
			// All three offsets share x = -2.125, so only y and z move the camera between the
			// neutral, up and down poses.
			zoomCameraOffsetNeutral.x.DefaultValue = -2.125f;
			zoomCameraOffsetNeutral.y.DefaultValue = 5.36f;
			zoomCameraOffsetNeutral.z.DefaultValue = -2.2f;
			
			zoomCameraOffsetUp.Description = "The camera's position whenever the Left Trigger is held, and the player is looking up at the sky.";
			zoomCameraOffsetUp.x.DefaultValue = -2.125f;
			zoomCameraOffsetUp.y.DefaultValue = 3.4f;
			zoomCameraOffsetUp.z.DefaultValue = 1.25f;
			
			zoomCameraOffsetDown.Description = "The camera's position whenever the Left Trigger is held, and the player is looking down at the ground.";
			zoomCameraOffsetDown.x.DefaultValue = -2.125f;
			zoomCameraOffsetDown.y.DefaultValue = 4.0f;
			zoomCameraOffsetDown.z.DefaultValue = -6.0f;
			zoomTurnRateScale.Description = "A multiplier applied to the default turn speed whenever the Left Trigger is held.";
			// Per the description, a default turn speed of 120 becomes about 70 while zoomed,
			// since 120 × 0.5833 ≈ 70.
			zoomTurnRateScale.DefaultValue = 0.5833f;
		}

		/// <summary>
		/// Supplies the slot name for CraftPartBase's hidden Slot field at export.
		/// </summary>
		protected override string GetSlotType() 
		{
			return "WEAPON_SLOTS_Scope";
		}
		protected override void GetContextNames(out string context1, out string context2)
		{
			// The base is called first so that both out values are assigned, then only context1 is
			// replaced, and context2 keeps the placeholder text. The test is exact type equality,
			// so a subclass of CraftPartScopeZoomBeh would not get the Zoom label.
			base.GetContextNames(out context1, out context2);
			if (Behavior.GetSurrogateType() == typeof(CraftPartScopeZoomBeh))
			{
				context1 = "Zoom";
			}
		}

	}
	#endregion

	#region CraftPartScopeBeh
	/// <summary>
	/// Base type for scope behaviors; it adds no fields, and the iron sights behavior adds none
	/// either.
	/// </summary>
	public class CraftPartScopeBaseBeh : RecordQDItem
	{
		public CraftPartScopeBaseBeh() : base()
		{
		}
	}

	public class CraftPartScopeIronSightsBeh : CraftPartScopeBaseBeh
	{
		public CraftPartScopeIronSightsBeh()
		{
		}
	}
	public class CraftPartScopeRemoteControlBeh : CraftPartScopeBaseBeh
	{
		private FloatQDItem TurnMultMin = new FloatQDItem();
		private FloatQDItem TurnMultMax = new FloatQDItem();
		private FloatQDItem HorizTurnRate = new FloatQDItem();
		private FloatQDItem HorizTurnRateMouseScale = new FloatQDItem();
		private FloatQDItem VertTurnRate = new FloatQDItem();
		private FloatQDItem VertTurnRateMouseScale = new FloatQDItem();
		private FloatQDItem MinInitialSpeed = new FloatQDItem();
		private FloatQDItem InitialSpeedMultiplier = new FloatQDItem();
		/// <summary>
		/// Mouse scales of 1.0 leave the horizontal and vertical turn rates unchanged for mouse and
		/// keyboard, while 2.0 would double them.
		/// </summary>
		public CraftPartScopeRemoteControlBeh()
		{
			HorizTurnRateMouseScale.DefaultValue = 1.0f;
			HorizTurnRateMouseScale.Description = "The amount by which to scale the horizontal turn rate when using mouse/keyboard";
			VertTurnRateMouseScale.DefaultValue = 1.0f;
			VertTurnRateMouseScale.Description = "The amount by which to scale the vertical turn rate when using mouse/keyboard";
			MinInitialSpeed.DefaultValue = 20.0f;
			InitialSpeedMultiplier.DefaultValue = 0.25f;
		}
	}

	#endregion
}
