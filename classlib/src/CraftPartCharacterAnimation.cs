/*
 * Declares an animation record that pairs an animation type, read from
 * WeaponDrivenCharacterAnimations.enum, with an integer priority level and an animation reference,
 * all left at their defaults.
 */
using Quickdata;
using Quickdata.Interface;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class CraftPartCharacterAnimation : RecordQDItem
    {
        // There seriously needs to be an Editor for this.
        EnumFromFileQDItem AnimationType = new EnumFromFileQDItem("WeaponDrivenCharacterAnimations.enum", true);
        IntQDItem PriorityLevel = new IntQDItem();
        AnimReferenceQDItem Animation = new AnimReferenceQDItem();

        public CraftPartCharacterAnimation()
        {
        }
    }
}
