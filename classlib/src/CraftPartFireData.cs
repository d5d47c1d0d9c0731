/*
 * Holds fire tuning floats: burn intensity, spread radius, one burn ratio for each attack kind,
 * and recovery on roll. The constructor gives each a default and most a description.
 */
using Quickdata;
using Quickdata.Interface;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    public class CraftPartFireData : RecordQDItem
    {
        FloatQDItem FireBurnIntensity = new FloatQDItem();
        FloatQDItem SpreadRadius = new FloatQDItem();

        FloatQDItem BulletFireBurnRatio = new FloatQDItem();
        FloatQDItem PulseFireBurnRatio = new FloatQDItem();
        FloatQDItem BeamFireBurnRatio = new FloatQDItem();
        FloatQDItem RocketFireBurnRatio = new FloatQDItem();

        FloatQDItem FireRecoveryOnRoll = new FloatQDItem();

        public CraftPartFireData()
        {
            SpreadRadius.DefaultValue = 8.0f;

            FireBurnIntensity.Description = "Amount of damage fire does per sec.";
            FireBurnIntensity.DefaultValue = 0.10f;

            // The four ratios follow one pattern, and their defaults rise from 0.30 for bullets,
            // through 0.50 for pulses and rockets, to 0.75 for beams. By the descriptions, a 0.30
            // ratio on a 10-damage bullet hit turns 3 of that damage into damage over time.
            BulletFireBurnRatio.Description = "Percentage of damage a fire bullet, that is turned to damage over time.";
            BulletFireBurnRatio.DefaultValue = 0.30f;

            PulseFireBurnRatio.Description = "Percentage of damage a fire pulse, that is turned to damage over time.";
            PulseFireBurnRatio.DefaultValue = 0.50;

            BeamFireBurnRatio.Description = "Percentage of damage a fire beam, that is turned to damage over time.";
            BeamFireBurnRatio.DefaultValue = 0.75;

            RocketFireBurnRatio.Description = "Percentage of damage a rocket pulse, that is turned to damage over time.";
            RocketFireBurnRatio.DefaultValue = 0.50;

            FireRecoveryOnRoll.Description = "How fire you put out when you roll.";
            FireRecoveryOnRoll.DefaultValue = 10.0f;
        }
    }
}
