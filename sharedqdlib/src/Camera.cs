/*
 * Defines the camera tuning record stored in .qci files. It covers follow tightness, obstacle zoom
 * and rotation rates, a recovery rate and the widths of a bumper ray cone. It also holds a debug
 * flag for drawing those rays and two axis-reversal flags. The constructor gives each float a
 * default, limits and a description, and gives the flags descriptions only.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
    [Quickdata.ProjectAttribute("Camera Info", "General", ".qci", "Cameras (*.qci)|*.qci")]
    public class Camera : RecordQDItem 
    {
        private FloatQDItem Tightness = new FloatQDItem();
        private FloatQDItem ZoomRate = new FloatQDItem();
        private FloatQDItem RotationRate = new FloatQDItem();
        private FloatQDItem DecayRate = new FloatQDItem();

        private FloatQDItem NearConeWidth = new FloatQDItem();
        private FloatQDItem FarConeWidth = new FloatQDItem();

        private BoolQDItem Dbg_ShowRays = new BoolQDItem();

        private BoolQDItem ReversePitchControl = new BoolQDItem();
        private BoolQDItem ReverseYawControl = new BoolQDItem();
        
        public Camera() : base()
        {
            // Every float default lies inside both its rec: span and its Min/Max limits; for
            // example Tightness defaults to 10, inside rec 5-30 and limits 0.01-200.
            Tightness.DefaultValue = 10;
            Tightness.Description = "How tightly camera stays in position. (rec: 5-30)";
            Tightness.MaxValue = 200;
            Tightness.MinValue = 0.01;

            ZoomRate.DefaultValue = 2;
            ZoomRate.Description = "How aggresively the camera zooms when near obstacles. (rec: 1-4)";
            ZoomRate.MaxValue = 100;
            ZoomRate.MinValue = 0;

            RotationRate.DefaultValue = 1.5;
            RotationRate.Description = "How fast to angle camera away from obstacles (rec: 0.5-3)";
            RotationRate.MaxValue = 10;
            RotationRate.MinValue = 0.1;

            DecayRate.DefaultValue = 3;
            DecayRate.Description = "How quickly camera returns to normal when clear of obstacles (rec:  1-5)";
            DecayRate.MaxValue = 100;
            DecayRate.MinValue = 0.1;

            NearConeWidth.DefaultValue = 2;
            NearConeWidth.Description = "The width of the bumper rays at the near end of the cone. (rec: 1-3)"; 
            NearConeWidth.MaxValue = 10;
            NearConeWidth.MinValue = 0.1;

            // The far width may go down to 0 while the near width stops at 0.1, so the cone may
            // close to a point at the target end.
            FarConeWidth.DefaultValue = 2;
            FarConeWidth.Description = "The width of the bumper rays at the target end of the cone.(rec: 1-3)";
            FarConeWidth.MaxValue = 10;
            FarConeWidth.MinValue = 0;

            // None of the three flags gets a default in this constructor.
            Dbg_ShowRays.Description = "Show the rays of the bumber cone (global camera only).";

            ReversePitchControl.Description = "Reverse camera pitch control axis";
            ReverseYawControl.Description = "Reverse camera yaw control axis";
        }
	}
}
