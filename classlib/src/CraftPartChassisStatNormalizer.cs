/*
 * Holds ten float bounds, a Max and a Min for each of damage, accuracy, rate of fire, recoil and
 * range, and gives each one a default in the constructor.
 */
using Quickdata;
using Quickdata.Interface;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class CraftPartChassisStatNormalizer : RecordQDItem
    {
        FloatQDItem DamageAmountMax = new FloatQDItem();
		FloatQDItem DamageAmountMin = new FloatQDItem();
		FloatQDItem AccuracyMax = new FloatQDItem();
		FloatQDItem AccuracyMin = new FloatQDItem();
        FloatQDItem RateOfFireMax = new FloatQDItem();
        FloatQDItem RateOfFireMin = new FloatQDItem();
        FloatQDItem RecoilMax = new FloatQDItem();
        FloatQDItem RecoilMin = new FloatQDItem();
        FloatQDItem RangeMax = new FloatQDItem();
        FloatQDItem RangeMin = new FloatQDItem();

        public CraftPartChassisStatNormalizer()
        {
            // Only the Max defaults differ from one another: every Min below starts at 0.0, so
            // each pair begins as a range from zero, for example damage from 0.0 to 1.3.
            DamageAmountMax.DefaultValue = 1.3f;
            DamageAmountMin.DefaultValue = 0.0;
            AccuracyMax.DefaultValue = 0.087f;
            AccuracyMin.DefaultValue = 0.0;
            RateOfFireMax.DefaultValue = 10.0;
            RateOfFireMin.DefaultValue = 0.0;
            RecoilMax.DefaultValue = 3.0;
            RecoilMin.DefaultValue = 0.0;
            RangeMax.DefaultValue = 500.0;
            RangeMin.DefaultValue = 0.0;
        }
    }
}
