/*
 * Defines tuning records for craft parts: a designer record of relative stat multipliers, and user
 * tweaks that each pair two tweak slots with a default value. Every multiplier and each tweak
 * range shares one description string. A runtime comment callback can be passed down from a user
 * tweak to the type enums of both its tweaks.
 */
using System.Windows.Forms;

using Quickdata;
using Quickdata.Export;
using Quickdata.Engine;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    /// <summary>
    /// Designer multipliers for strength, fire rate, clip size, reload, recoil, accuracy and
    /// kickback, all showing the shared tweak text.
    /// </summary>
    public class CraftPartDesignerTuning : RecordQDItem
    {
        private FloatQDItem              Strength = new FloatQDItem();
        private FloatQDItem              FireRate = new FloatQDItem();
        private FloatQDItem              ClipSize = new FloatQDItem();
        private FloatQDItem              Reload = new FloatQDItem();

        private FloatQDItem Recoil = new FloatQDItem();
        private FloatQDItem HipFireAccuracy = new FloatQDItem();
        private FloatQDItem ZoomFireAccuracy = new FloatQDItem();
        private FloatQDItem MovementFireAccuracy = new FloatQDItem();
        private FloatQDItem KickBackMax = new FloatQDItem();

        public CraftPartDesignerTuning()
        {
            Description = CraftPartTweak.TweakDescription;
            Strength.Description = CraftPartTweak.TweakDescription;
            FireRate.Description = CraftPartTweak.TweakDescription;
            ClipSize.Description = CraftPartTweak.TweakDescription;
            Reload.Description = CraftPartTweak.TweakDescription;
            Recoil.Description = CraftPartTweak.TweakDescription;
            HipFireAccuracy.Description = CraftPartTweak.TweakDescription;
            ZoomFireAccuracy.Description = CraftPartTweak.TweakDescription;
            MovementFireAccuracy.Description = CraftPartTweak.TweakDescription;
            KickBackMax.Description = CraftPartTweak.TweakDescription;
        }
    };

    public class CraftPartTweak : RecordQDItem
    {
        /// <summary>
        /// Values are relative: on a base of 10, 0.25 gives 12.5 and -0.25 gives 7.5.
        /// </summary>
        public const string TweakDescription = "All tweak values are relative multipliers. 0.25 means 25% more, -0.25 means 25% less.";
        private EnumFromFileQDItem TweakType = new EnumFromFileQDItem("CraftPartUserTweakTypes.enum", true);
        private StringQDItem TweakName = new StringQDItem();
        private FloatQDItem TweakMinVal = new FloatQDItem();
        private FloatQDItem TweakMaxVal = new FloatQDItem();

        public CraftPartTweak()
        {
            Description = TweakDescription;
            // Defaults are no tweak type and a range of 0 to 1.
            TweakType.DefaultValue = "USRTWK_None";
            TweakMinVal.DefaultValue = 0;
            TweakMinVal.Description = TweakDescription;
            TweakMaxVal.DefaultValue = 1;
            TweakMaxVal.Description = TweakDescription;
        }

        /// <summary>
        /// Stores the callback on this tweak's type enum only.
        /// </summary>
        public void SetDynamicComments(EnumFromFileQDItem.RunTimeComment dc)
        {
            TweakType.DynamicCommnents = dc;
        }
    };

    public class CraftPartUserTweak : RecordQDItem
    {
        private CraftPartTweak TweakA = new CraftPartTweak();
        private CraftPartTweak TweakB = new CraftPartTweak();
        private FloatQDItem DefaultTweakValue = new FloatQDItem();

        public CraftPartUserTweak()
        {
            // The default tweak value 0.5 sits inside each tweak's default range of 0 to 1.
            DefaultTweakValue.DefaultValue = 0.5f;
        }

        /// <summary>
        /// Passes the same callback to both tweaks, so A and B show the same runtime comments for
        /// their types.
        /// </summary>
        public void SetDynamicComments(EnumFromFileQDItem.RunTimeComment dc)
        {
            TweakA.SetDynamicComments(dc);
            TweakB.SetDynamicComments(dc);
        }
    };
}
