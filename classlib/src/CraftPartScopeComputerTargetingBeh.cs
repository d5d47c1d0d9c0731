/*
 * Declares a targeting scope part with three float settings and sets their defaults in the
 * constructor: turn rate and lock-on time are 3.0, and lock-on hold time is 6.0.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class CraftPartScopeComputerTargetingBeh : CraftPartScopeBaseBeh
    {
        FloatQDItem TurnRate		= new FloatQDItem();
        FloatQDItem LockOnTime		= new FloatQDItem();
        FloatQDItem LockOnHoldTime	= new FloatQDItem();

		public CraftPartScopeComputerTargetingBeh( ) 
			: base( )
		{
			TurnRate.DefaultValue		= 3.0f;
			LockOnTime.DefaultValue		= 3.0f;
			LockOnHoldTime.DefaultValue	= 6.0f;
		}
	}
}
