using System.Linq;
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
    // make these match the file you wish to see it in the resource panel by:
    // qdresource.qd in your project will have a line in it, which reads:
    // "AddQD" <path>
    // Add:
    // "Quickdata" "yourtpye"  to get it to appear as an Add option from the context menu in RP
    // 
    // "NewQD" "Category where it's author adds this to the resource panel (should match one of the above Quickdata tags)" "menu display item" "description"
    [ProjectAttribute( "CameraTransTagAlong", "General", ".qdCameraTransTagAlong", "CameraTransTagAlong (*.qdCameraTransTagAlong)|*.qdCameraTransTagAlong" )]
    public class CameraTransTagAlong : RecordQDItem
    {
        /// <summary>
        /// Horizontal tag-along zones, ordered min to mid to max (0.05, 2, 8). Blend strength rises
        /// from 3 to 20 across them.
        /// </summary>
        private FloatQDItem ControlRadiusMin = new FloatQDItem();
        private FloatQDItem ControlRadiusMid = new FloatQDItem();
        private FloatQDItem ControlRadiusMax = new FloatQDItem();
        private FloatQDItem ControlBlendStrengthMin = new FloatQDItem();
        private FloatQDItem ControlBlendStrengthMax = new FloatQDItem();
        private FloatQDItem ControlBlendBlendRate = new FloatQDItem();

        /// <summary>
        /// Vertical zones use the same scheme on a smaller scale (0.05, 0.33, 1).
        /// </summary>
        private FloatQDItem ControlDistanceMinY = new FloatQDItem();
        private FloatQDItem ControlDistanceMidY = new FloatQDItem();
        private FloatQDItem ControlDistanceMaxY = new FloatQDItem();
        private FloatQDItem ControlBlendStrengthMinY = new FloatQDItem();
        private FloatQDItem ControlBlendStrengthMaxY = new FloatQDItem();
        private FloatQDItem ControlBlendBlendRateY = new FloatQDItem();

        /// <summary>
        /// Forced tracking is off by default on both axes.
        /// </summary>
        private BoolQDItem  ControlForceTracking = new BoolQDItem();
        private BoolQDItem  ControlForceTrackingY = new BoolQDItem();

        public CameraTransTagAlong()
        {
            this.ControlRadiusMin.DefaultValue = 0.05f;
            this.ControlRadiusMid.DefaultValue = 2.0f;
            this.ControlRadiusMax.DefaultValue = 8.0f;
            this.ControlBlendStrengthMin.DefaultValue = 3.0f;
            this.ControlBlendStrengthMax.DefaultValue = 20.0f;
            this.ControlBlendBlendRate.DefaultValue = 3.0f;

            this.ControlDistanceMinY.DefaultValue = 0.05f;
            this.ControlDistanceMidY.DefaultValue = 0.33f;
            this.ControlDistanceMaxY.DefaultValue = 1.0f;
            this.ControlBlendStrengthMinY.DefaultValue = 5.0f;
            this.ControlBlendStrengthMaxY.DefaultValue = 30.0f;
            // The vertical blend rate defaults to 0, unlike the horizontal rate of 3.
            this.ControlBlendBlendRateY.DefaultValue = 0.0f;

            this.ControlForceTracking.DefaultValueBool = false;
            this.ControlForceTrackingY.DefaultValueBool = false;
        }
    }
}
