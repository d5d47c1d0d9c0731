/*
 * Configures the electrocution death effect as two pairs, each made of a duration and a table, one
 * pair for the default case and one for shotgun deaths. Each table row is an
 * ElectrocutionDeathEffectState, and both tables are given "Frame", the name of that state's
 * integer field.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;



namespace classlib
{
	public class ElectrocutionDeathEffectState : RecordQDItem 
	{
		BoolQDItem DrawSkeleton	= new BoolQDItem();
		IntQDItem Frame			= new IntQDItem();
		BoolQDItem Fade			= new BoolQDItem();

		public ElectrocutionDeathEffectState()
		{
			// A new row draws the skeleton and does not fade until it is edited.
			this.DrawSkeleton.DefaultValueBool = true;
			this.Fade.DefaultValueBool = false;
		}
	}

	public class ElectrocutionDeathEffect : RecordQDItem
	{
		FloatQDItem DefaultDeathDuration		= new FloatQDItem();
		TableQDItem DefaultDeathEffect			= new TableQDItem(new ElectrocutionDeathEffectState(), "Frame");

		FloatQDItem ShotgunDeathDuration		= new FloatQDItem();
		TableQDItem ShotgunDeathEffect			= new TableQDItem(new ElectrocutionDeathEffectState(), "Frame");
	}
}
