/*
 * Defines two top-level records, each registered for its own .qd project type. CharacterDamageFX
 * groups body damage, death-animation damage and skin effects, while CharacterDamageFX_Shared
 * groups syringes, decals, electrocution deaths and the on-fire effect. Both use the same file
 * filter text, so only the project name tells them apart.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;


namespace classlib
{
	[ProjectAttribute("CharacterDamageFX", ".qd", "CharacterDamageFX (*.qd)|*.qd")]
	public class CharacterDamageFX : RecordQDItem
	{
		BodyDamage BodyDamage   = new BodyDamage();
		DeathAnimDamage DeathAnimBodyDamage = new DeathAnimDamage();
		SkinEffect SkinEffect  = new SkinEffect();

		public CharacterDamageFX()
		{
		}
	}

	[ProjectAttribute("CharacterDamageFX_Shared", ".qd", "CharacterDamageFX (*.qd)|*.qd")]
	public class CharacterDamageFX_Shared : RecordQDItem
	{
		SyringeParams Syringes	= new SyringeParams();
		DamageDecalInfo Decals	= new DamageDecalInfo();
		ElectrocutionDeathEffect EletroctionDeathEffects = new ElectrocutionDeathEffect();
		OnFireEffect OnFireEffect = new OnFireEffect();

		public CharacterDamageFX_Shared()
		{
		}
	}
}
