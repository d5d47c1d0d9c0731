/*
 * Holds four references, each typed to BodyDamagePart, that name the damage part used for
 * particular death animations, such as losing the head or running without legs.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;


namespace classlib
{
	public class DeathAnimDamage : RecordQDItem
	{
		QuickdataReferenceQDItem NoHead			= new QuickdataReferenceQDItem(typeof(BodyDamagePart));
		QuickdataReferenceQDItem NoRightArm		= new QuickdataReferenceQDItem(typeof(BodyDamagePart));
		QuickdataReferenceQDItem RunNoLegs		= new QuickdataReferenceQDItem(typeof(BodyDamagePart));
		QuickdataReferenceQDItem RunNoTorso		= new QuickdataReferenceQDItem(typeof(BodyDamagePart));
	}
}
