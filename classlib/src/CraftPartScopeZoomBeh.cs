/*
 * Declares a zoom scope part with eight float settings. Mouse input and stick input each get a
 * drift rate and a drift amount, in a still and a moving variant. The constructor gives both input
 * kinds the same defaults.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Image;
using Quickdata.Project;

namespace classlib
{
    public class CraftPartScopeZoomBeh : CraftPartScopeBaseBeh
    {
        FloatQDItem DriftRateMouse = new FloatQDItem();
        FloatQDItem DriftAmountMouse = new FloatQDItem();
        FloatQDItem DriftRateMovingMouse = new FloatQDItem();
        FloatQDItem DriftAmountMovingMouse = new FloatQDItem();

        FloatQDItem DriftRateStick = new FloatQDItem();
        FloatQDItem DriftAmountStick = new FloatQDItem();
        FloatQDItem DriftRateMovingStick = new FloatQDItem();
        FloatQDItem DriftAmountMovingStick = new FloatQDItem();

		public CraftPartScopeZoomBeh( )
			: base( )
		{
			DriftRateMouse.DefaultValue				= 0.8f;
			DriftAmountMouse.DefaultValue			= 0.015f;
			// The moving defaults are larger than the still ones: rate 1.5 against 0.8, and amount
			// 0.0325 against 0.015, a little over twice as much.
			DriftRateMovingMouse.DefaultValue		= 1.5f;
			DriftAmountMovingMouse.DefaultValue		= 0.0325f;

			DriftRateStick.DefaultValue				= 0.8f;
			DriftAmountStick.DefaultValue			= 0.015f;
			DriftRateMovingStick.DefaultValue		= 1.5f;
			DriftAmountMovingStick.DefaultValue		= 0.0325f;
		}
	}
}
