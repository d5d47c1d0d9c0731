/*
 * Describes a stock craft part with three final multipliers, for recoil, drift amount and drift
 * rate, each defaulting to 1.0, and reports the stock weapon slot through GetSlotType.
 */
using System.Windows.Forms;
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [Project("CraftPartStock", "CraftParts", ".qd", "CraftPartStock (*.qd)|*.qd", null)]
    public class CraftPartStock : CraftPartBase
    {
        FloatQDItem FinalRecoilMultiplier = new FloatQDItem();

        FloatQDItem FinalDriftMultiplier = new FloatQDItem();
        FloatQDItem FinalDriftRateMultiplier = new FloatQDItem();


        public CraftPartStock()
        {
            FinalRecoilMultiplier.DefaultValue = 1.0f;

            FinalDriftMultiplier.DefaultValue = 1.0f;
            FinalDriftRateMultiplier.DefaultValue = 1.0f;

            FinalDriftMultiplier.Description = "How much to drift";
            FinalDriftRateMultiplier.Description = "How fast to drift";

        }

        /// <summary>
        /// The returned string is what sets this part's slot apart from the barrel and trigger
        /// parts, which return their own slot strings.
        /// </summary>
        protected override string GetSlotType()
        {
            return "WEAPON_SLOTS_Stock";
        }

    }
}
