/*
 * Defines one wheel's physics settings, used as the element template of HavokVehicleData's Wheels
 * list. The constructor assigns only defaults and descriptions, covering geometry and mass,
 * friction limits, drive and steering, braking, mount position and suspension. Nothing checks
 * ranges or ties the values to other wheels or to the vehicle record.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;

namespace sharedqdlib
{
    class HavokWheelData : RecordQDItem
    {
        private StringQDItem Submodel = new StringQDItem();
        private IntQDItem Axle = new IntQDItem();
        private FloatQDItem Friction = new FloatQDItem();
        private FloatQDItem Radius = new FloatQDItem();
        private FloatQDItem Width = new FloatQDItem();
        private FloatQDItem Mass = new FloatQDItem();

        private FloatQDItem ViscosityFriction = new FloatQDItem();
        private FloatQDItem MaxFriction = new FloatQDItem();
        private FloatQDItem ForceFeedbackMultiplier = new FloatQDItem();
        private FloatQDItem MaxContactBodyAcceleration = new FloatQDItem();

        private FloatQDItem TorqueRatio = new FloatQDItem();
        private BoolQDItem DoesSteer = new BoolQDItem();

        private FloatQDItem MaxBreakingTorque = new FloatQDItem();
        private BoolQDItem IsConnectedToHandbrake = new BoolQDItem();

        private FloatQDItem MinPedalInputToBlock = new FloatQDItem();

        private Vector3DQDItem Position = new Vector3DQDItem();
        private Vector3DQDItem Direction = new Vector3DQDItem();

        private FloatQDItem WheelLength = new FloatQDItem();
        private FloatQDItem SpringStrength = new FloatQDItem();
        private FloatQDItem SpringDampingCompression = new FloatQDItem();
        private FloatQDItem SpringDampingRelaxation = new FloatQDItem();

        public HavokWheelData()
        {
            Submodel.ExportType = Quickdata.Components.StringQDItem.ExportAs.TypeDependent; //use mesh names by default
            Axle.DefaultValue = 0; //default to front
            Axle.Description = "The axle the wheel is on";

            Friction.DefaultValue = 1.5f;
            Friction.Description = "The wheel friction coefficient.";

            // Radius defaults to 1 m and width to 0.6 m; Mass is given no unit.
            Radius.DefaultValue = 1f;
            Radius.Description = "The wheel radius (in meters)";

            Width.DefaultValue = 0.6f;
            Width.Description = "The wheel width (in meters)";

            Mass.DefaultValue = 3f;
            Mass.Description = "The mass of the wheel";

            ViscosityFriction.DefaultValue = 0.25f;
            ViscosityFriction.Description = "An extra velocity dependent friction factor";
            // With the default Friction of 1.5, the suggested cap of about twice the wheel
            // friction gives the MaxFriction default of 3.
            MaxFriction.DefaultValue = 3f;
            MaxFriction.Description = "Clips the final friction, should be about 2 times wheel friction";
            // A multiplier of 0.1 means a suspension force of 1000 reaches a driven-over dynamic
            // body as 100, and MaxContactBodyAcceleration then limits that body's acceleration.
            ForceFeedbackMultiplier.DefaultValue = 0.1f;
            ForceFeedbackMultiplier.Description = "The calculated suspension force is scaled by this constant before it is applied to any dynamic body the vehicle is driving on";
            MaxContactBodyAcceleration.DefaultValue = 0f;
            MaxContactBodyAcceleration.Description = "Limits the acceleration of any dynamic body the vehicle is driving over (due to the scaled calculated suspension force) to this value";

            // Four wheels at the default of 0.25 sum to 1.0.
            TorqueRatio.DefaultValue = 0.25f;
            TorqueRatio.Description = "The transmission ratio for the wheel";

            // Booleans take their default through DefaultValueBool rather than DefaultValue; both
            // steering and handbrake default to true, so every new wheel steers and is tied to the
            // handbrake until changed.
            DoesSteer.DefaultValueBool = true;
            DoesSteer.Description = "Should be true if the wheel is connected to steering";

            MaxBreakingTorque.DefaultValue = 6000f;
            MaxBreakingTorque.Description = "Maximum amount of torque the brakes can apply";
            IsConnectedToHandbrake.DefaultValueBool = true;
            IsConnectedToHandbrake.Description = "Is this wheel tied to the hand brake";

            // At the default of 0.9, brake input must reach 90% before this wheel can block,
            // together with the vehicle's MinimumTimeToBlock.
            MinPedalInputToBlock.DefaultValue = 0.9f;
            MinPedalInputToBlock.Description = "The minimum amount of brake input to activate this brake";

            // Position and Direction get empty descriptions and no default value here.
            Position.Description = "";
            Direction.Description = "";
            WheelLength.DefaultValue = 1f;
            WheelLength.Description = "";
            // Spring strength is in N/m, and both damping coefficients default to 0.4, inside
            // their stated range of 0.0 to 1.0.
            SpringStrength.DefaultValue = 30f;
            SpringStrength.Description = "The strength [N/m] of the suspension at each wheel";
            SpringDampingCompression.DefaultValue = 0.4f;
            SpringDampingCompression.Description = "The damping coeficient of the compression at each wheel, 0.0f-1.0f";
            SpringDampingRelaxation.DefaultValue = 0.4f;
            SpringDampingRelaxation.Description = "The damping coeficient of the relaxation at each wheel, 0.0f-1.0f";
        }
    }
}
