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
    [ProjectAttribute( "CameraTranformsGimbal", "General", ".qdCameraGimbalControl", "CameraTranformsGimbal (*.qdCameraGimbalControl)|*.qdCameraGimbalControl" )]
    public class CameraTranformsGimbal : RecordQDItem
    {
        /// <summary>
        /// Yaw limits and motion in degrees, with a default range of -180 to 180, so a full turn is
        /// allowed.
        /// </summary>
        private FloatQDItem ControlYawMin = new FloatQDItem();
        private FloatQDItem ControlYawMax = new FloatQDItem();
        private FloatQDItem ControlYawAcceleration = new FloatQDItem();
        /// <summary>
        /// When true, stick input limits the speed, up to the speed max of 270 by default.
        /// </summary>
        private BoolQDItem  ControlYawInputClampsSpeed = new BoolQDItem();
        private FloatQDItem ControlYawSpeedMax = new FloatQDItem();
        private FloatQDItem ControlYawStopBlend = new FloatQDItem();

        /// <summary>
        /// Pitch gets a much tighter default range than yaw, -5 to 5, and slower acceleration, 25
        /// against 50.
        /// </summary>
        private FloatQDItem ControlPitchMin = new FloatQDItem();
        private FloatQDItem ControlPitchMax = new FloatQDItem();
        private FloatQDItem ControlPitchAcceleration = new FloatQDItem();
        private BoolQDItem  ControlPitchInputClampsSpeed = new BoolQDItem();
        private FloatQDItem ControlPitchSpeedMax = new FloatQDItem();
        private FloatQDItem ControlPitchStopBlend = new FloatQDItem();

        /// <summary>
        /// Follow blend values default to 0.5. -1 for moving forward turns that blend off.
        /// </summary>
        private BoolQDItem  ControlFollowMode = new BoolQDItem();
        private FloatQDItem ControlFollowBlend = new FloatQDItem();
        private FloatQDItem ControlFollowBlendMovingForward = new FloatQDItem();

        private BoolQDItem  ControlFollowModePitch = new BoolQDItem();
        private FloatQDItem ControlFollowBlendPitch = new FloatQDItem();

        public CameraTranformsGimbal()
        {
            this.ControlYawMin.DefaultValue = -180.0;
            this.ControlYawMax.DefaultValue = 180.0;
            this.ControlYawAcceleration.DefaultValue = 50.0;
            this.ControlYawInputClampsSpeed.DefaultValueBool = true;
            this.ControlYawSpeedMax.DefaultValue = 270.0;
            this.ControlYawStopBlend.DefaultValue = 8.0;

            this.ControlPitchMin.DefaultValue = -5.0;
            this.ControlPitchMax.DefaultValue = 5.0;
            this.ControlPitchAcceleration.DefaultValue = 25.0;
            this.ControlPitchInputClampsSpeed.DefaultValueBool = true;
            this.ControlPitchSpeedMax.DefaultValue = 270.0;
            this.ControlPitchStopBlend.DefaultValue = 20.0;

            this.ControlFollowMode.DefaultValueBool = true;
            this.ControlFollowBlend.DefaultValue = 0.5;
            this.ControlFollowBlendMovingForward.Description = "How much to blend the camera while moving forward. -1 = do not use.";
            this.ControlFollowBlendMovingForward.DefaultValue = -1.0;

            this.ControlFollowModePitch.DefaultValueBool = true;
            this.ControlFollowBlendPitch.DefaultValue = 0.5;
        }
    }
}
