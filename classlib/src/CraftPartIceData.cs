/*
 * Holds ice tuning: a block model, a mist particle effect, a size range, health and three
 * multipliers, with numeric defaults set in the constructor.
 */
using Quickdata;
using Quickdata.Interface;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class CraftPartIceData : RecordQDItem
    {
        ModelReferenceQDItem IceBlockModel = new ModelReferenceQDItem();
        ParticleEffectReferenceQDItem IceMistParticleEffect = new ParticleEffectReferenceQDItem();
        FloatQDItem IceMinSize = new FloatQDItem();
        FloatQDItem IceMaxSize = new FloatQDItem();
        FloatQDItem IceMaxHealth = new FloatQDItem();
        FloatQDItem DamageMultiplier = new FloatQDItem();
        FloatQDItem FireDamageMultiplier = new FloatQDItem();
        FloatQDItem IceGrowMultiplier = new FloatQDItem();

        public CraftPartIceData()
        {
            // The size bounds start in order, 2 below 10. The two references get no default, and
            // every multiplier except DamageMultiplier (0.5) starts at 1.0.
            IceMinSize.DefaultValue = 2;
            IceMaxSize.DefaultValue = 10;
            IceMaxHealth.DefaultValue = 1.0;
            DamageMultiplier.DefaultValue = 0.5;
            FireDamageMultiplier.DefaultValue = 1.0;
            IceGrowMultiplier.DefaultValue = 1.0;
        }
    }
}
