/*
 * Describes the weapon's model. It holds a model reference and a skeleton reference that both
 * default to the same asset path, an integer bone index, and a muzzle offset vector.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Project;

namespace classlib
{
    public class WeaponModel : RecordQDItem
    {
        ModelReferenceQDItem modelId = new ModelReferenceQDItem();
        SkeletonReferenceQDItem skeletonId = new SkeletonReferenceQDItem();
        IntQDItem boneId = new IntQDItem();

        Vector3DQDItem muzzleOffset = new Vector3DQDItem();

		public WeaponModel( )
		{
			modelId.Description			= "The model to use for this weapon.";
			modelId.DefaultValue		= @"data\contra\gameObjects\Weapons\Models\Default_Player_Weapon.ma";

			skeletonId.Description		= "The skeleton to use for this weapon.";
			skeletonId.DefaultValue		= @"data\contra\gameObjects\Weapons\Models\Default_Player_Weapon.ma";

			boneId.Description			= "Which bone to attach the weapon to on the equipping character's skeleton.";
			boneId.DefaultValue			= 87;

			muzzleOffset.Description	= "The position from which bullets will be fired on the skeleton.";
			// Only the y and z components are non-zero by default, 0.474 and 2.891. The x default
			// is written as a double literal while the others are floats.
			muzzleOffset.x.DefaultValue = 0.0d;
			muzzleOffset.y.DefaultValue = 0.474f;
			muzzleOffset.z.DefaultValue = 2.891f;
		}
	}
}
