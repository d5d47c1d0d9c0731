/*
 * Declares a scope part that adds no settings to its base class.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
	public class CraftPartScopeXRayBeh : CraftPartScopeBaseBeh
	{
		public CraftPartScopeXRayBeh( ) 
			: base( )
		{
		}
	}
}
