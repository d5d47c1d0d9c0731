/*
 * Defines the vehicle physics record stored in .qhv files under the Physics category. It holds
 * effect references, window mesh names, dozens of float parameters and a list of wheel records.
 * The constructor only assigns defaults and description text to the floats, plus the export mode
 * of the window names; it reads no values and performs no checks. Engine, transmission,
 * aerodynamic, damping, tyremark and steering settings are grouped by blank lines in both the
 * constructor and the field list. Each element of Wheels follows the HavokWheelData template, so
 * per-wheel settings live there rather than here.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;

namespace sharedqdlib
{
    [Quickdata.ProjectAttribute("Havok Vehicle Data", "Physics", ".qhv", "Havok Vehicle Data (*.qhv)|*.qhv")]
    class HavokVehicleData : RecordQDItem
    {
        /// <summary>
        /// The four effect references get neither a default nor a description in this file, so they
        /// keep whatever their own constructors give them.
        /// </summary>
        private SoundReferenceQDItem EngineSound = new SoundReferenceQDItem();
        private SoundReferenceQDItem TireSqueal = new SoundReferenceQDItem();
        private TextureReferenceQDItem SkidTexture = new TextureReferenceQDItem();
        private ParticleEffectReferenceQDItem WindowBreakParticle = new ParticleEffectReferenceQDItem();

        /// <summary>
        /// Window names are plain strings; the constructor changes the export mode on the template
        /// item this vector was built with.
        /// </summary>
        private VectorQDItem Windows = new VectorQDItem(new StringQDItem());

        /// <summary>
        /// The field initializers below run before this constructor body, so every item already
        /// exists when it is configured, even though the fields are declared after the constructor.
        /// </summary>
        public HavokVehicleData()
        {
            ((StringQDItem)Windows.ChildTemplate).ExportType = StringQDItem.ExportAs.TypeDependent; //use mesh names by default

            // FrictionEqualizer is meant to stay within 0.0 to 1.0 according to its description,
            // but no MinValue or MaxValue is set on it here, unlike the Camera floats.
            FrictionEqualizer.DefaultValue = 0.5f;
            FrictionEqualizer.Description = "Value from 0.0f to 1.0f, 0.0f is closer to actual physics, you get better off-road performance as you approach 1.0f";
            TorqueRollFactor.DefaultValue = 0.5f;
            TorqueRollFactor.Description = "Scales the torques applied by the simulation at the roll axis by the given factor";
            TorquePitchFactor.DefaultValue = 0.25f;
            TorquePitchFactor.Description = "Scales the torques applied by the simulation at the pitch axis by the given factor";
            TorqueYawFactor.DefaultValue = 0.15f;
            TorqueYawFactor.Description = "Scales the torques applied by the simulation at the yaw axis by the given factor";
            ExtraTorqueFactor.DefaultValue = 0f;
            ExtraTorqueFactor.Description = "An extra torque which is applied to the car when steering is pointing left or right.";
            MaxVelocityForPositionalFriction.DefaultValue = 0f;
            MaxVelocityForPositionalFriction.Description = "Used to avoid sliding at slow speeds or when the handbrake is turned on.";

            // Inertias are stated for a 1 kg chassis; with linear scaling, a 1000 kg car at the
            // default yaw value of 2 would get 2000.
            ChassisUnitInertiaRoll.DefaultValue = 0.5f;
            ChassisUnitInertiaRoll.Description = "The rotation inertia in roll direction for a car of the mass 1.0f kilo.";
            ChassisUnitInertiaPitch.DefaultValue = 1f;
            ChassisUnitInertiaPitch.Description = "The rotation inertia in pitch direction for a car of the mass 1.0f kilo.";
            ChassisUnitInertiaYaw.DefaultValue = 2f;
            ChassisUnitInertiaYaw.Description = "The rotation inertia in yaw direction for a car of the mass 1.0f kilo.";
            NormalClippingAngle.DefaultValue = 0.005f;
            NormalClippingAngle.Description = "Change this value to clip the normal in suspension force calculations.";

            // The defaults keep MinimumRPM < OptimumRPM < MaximumRPM (1000, 5500, 7500), but
            // nothing here enforces that order when the values are edited.
            MinimumRPM.DefaultValue = 1000f;
            MinimumRPM.Description = "The min RPM of the engine.";
            OptimumRPM.DefaultValue = 5500f;
            OptimumRPM.Description = "The optimum RPM, where the gross torque of the engine is maximal";
            MaximumRPM.DefaultValue = 7500f;
            MaximumRPM.Description = "The max RPM the engine can reach";
            MaximumTorque.DefaultValue = 500f;
            MaximumTorque.Description = "The maximum gross torque the engine can supply at the optimum RPM";

            // Both factors multiply MaximumTorque. With the defaults, gross torque is 0.1 × 500 =
            // 50 at 1000 RPM, 500 at 5500 RPM and 0.8 × 500 = 400 at 7500 RPM.
            TorqueFactorAtMinimumRPM.DefaultValue = 0.1f;
            TorqueFactorAtMinimumRPM.Description = "Defines the gross torque at the min rpm as a factor to the torque at optimal RPM.";
            TorqueFactorAtMaximumRPM.DefaultValue = 0.8f;
            TorqueFactorAtMaximumRPM.Description = "Defines the gross torque at the max rpm as a factor to the torque at optimal RPM.";

            // Resistance is also a fraction of the optimum torque of 500: with these defaults it
            // is 25 at the minimum, 100 at the optimum and 150 at the maximum RPM.
            ResistanceFactorAtMinRPM.DefaultValue = 0.05f;
            ResistanceFactorAtMinRPM.Description = "Defines the engine resistance torque at the min rpm as a factor to the torque at optimal RPM.";
            ResistanceFactorAtOptRPM.DefaultValue = 0.2f;
            ResistanceFactorAtOptRPM.Description = "Defines the engine resistance torque at the opt rpm as a factor to the torque at optimal RPM";
            ResistanceFactorAtMaxRPM.DefaultValue = 0.3f;
            ResistanceFactorAtMaxRPM.Description = "Defines the engine resistance torque at the max rpm as a factor to the torque at optimal RPM";

            // The default shift points, 3500 and 6500, fall between the minimum and maximum RPM
            // defaults, with the upshift above the 5500 optimum.
            DownShiftRPM.DefaultValue = 3500f;
            DownShiftRPM.Description = "The RPM of the engine the transmission shifts down";
            UpShiftRPM.DefaultValue = 6500f;
            UpShiftRPM.Description = "The RPM of the engine the transmission shifts up";

            // TopSpeed is given in miles per hour, while AirDensity and FrontalArea below use
            // metric units.
            TopSpeed.DefaultValue = 200f;
            TopSpeed.Description = "The top speed of the vehicle miles/hr";
            ClutchDelayTime.DefaultValue = 0.03f;
            ClutchDelayTime.Description = "The time needed [seconds] to shift a gear";
            ReverseGearRatio.DefaultValue = 1.5f;
            ReverseGearRatio.Description = "The back gear ratio";

            // GearRatios gets only a description, and its example multiplies by 1.5 starting from
            // the top gear: 1.0 × 1.5 = 1.5, 1.5 × 1.5 = 2.25, 2.25 × 1.5 = 3.375.
            GearRatios.Description = "The progressive gear ratios, should be in 1.5 relative shifts from top gear (eg. 3.375, 2.25, 1.5, 1.0)";

            AirDensity.DefaultValue = 1.3f;
            AirDensity.Description = "The density of the air that surrounds the vehicle, usually, 1.3 kg/m3.";
            FrontalArea.DefaultValue = 0f;
            FrontalArea.Description = "The frontal area, in m2, of the car.";
            DragCoefficient.DefaultValue = 0.7f;
            DragCoefficient.Description = "The drag coefficient of the car";
            // LiftCoefficient and ExtraGravity default to negative values, -0.3 and -5; the lift
            // description allows either sign.
            LiftCoefficient.DefaultValue = -0.3f;
            LiftCoefficient.Description = "The lift coefficient of the car (it can be either positive or negative).";
            ExtraGravity.DefaultValue = -5f;
            ExtraGravity.Description = "An extra, fictional (non-physical) gravity force, to be applied to the body";

            // According to the descriptions, damping switches from NormalSpinDamping (default 0)
            // to CollisionSpinDamping (default 4) once chassis angular velocity exceeds
            // CollisionThreshold, which defaults to 1.
            NormalSpinDamping.DefaultValue = 0f;
            NormalSpinDamping.Description = "A damping of the chassis angular velocity in normal mode";
            CollisionSpinDamping.DefaultValue = 4f;
            CollisionSpinDamping.Description = "A damping of the chassis angular velocity in collision mode.";
            CollisionThreshold.DefaultValue = 1f;
            CollisionThreshold.Description = "If the chassis angular velocity is higher than this value, the engine assumes collision";

            // Energies between the default minimum of 30 and maximum of 1000 are scaled into point
            // strengths from 0 to 255, according to the descriptions.
            MinimumTyremarkEnergy.DefaultValue = 30f;
            MinimumTyremarkEnergy.Description = "The minimum energy a tyremark should have. The actual strength of a point will be scaled to be between 0.0f and 255.0f.";
            MaximumTyremarkEnergy.DefaultValue = 1000f;
            MaximumTyremarkEnergy.Description = "The maximum energy a tyremark should have. The actual strength of a point will be scaled to be between 0.0f and 255.0f.";

            // According to the descriptions, the full MaxSteeringAngle of 1 applies only below
            // MaxSpeedFullSteeringAngle, which defaults to 50.
            MaxSteeringAngle.DefaultValue = 1f;
            MaxSteeringAngle.Description = "The maximum steering angle (valid for velocities less than m_maxSpeedFullSteeringAngle)";
            MaxSpeedFullSteeringAngle.DefaultValue = 50f;
            MaxSpeedFullSteeringAngle.Description = "The maximum speed the car still can use the m_maxSteeringAngle";
            CutOffSpeed.DefaultValue = 150f;
            CutOffSpeed.Description = "?";
            MinimumTimeToBlock.DefaultValue = 1000f;
            MinimumTimeToBlock.Description = "The time (in secs) after which, if the user applies enough brake input, the wheel will block";
        }

        private FloatQDItem FrictionEqualizer = new FloatQDItem();
        private FloatQDItem TorqueRollFactor = new FloatQDItem();
        private FloatQDItem TorquePitchFactor = new FloatQDItem();
        private FloatQDItem TorqueYawFactor = new FloatQDItem();
        private FloatQDItem ExtraTorqueFactor = new FloatQDItem();
        private FloatQDItem MaxVelocityForPositionalFriction = new FloatQDItem();

        private FloatQDItem ChassisUnitInertiaRoll = new FloatQDItem();
        private FloatQDItem ChassisUnitInertiaPitch = new FloatQDItem();
        private FloatQDItem ChassisUnitInertiaYaw = new FloatQDItem();
        private FloatQDItem NormalClippingAngle = new FloatQDItem();

        private FloatQDItem MinimumRPM = new FloatQDItem();
        private FloatQDItem OptimumRPM = new FloatQDItem();
        private FloatQDItem MaximumRPM = new FloatQDItem();
        private FloatQDItem MaximumTorque = new FloatQDItem();

        private FloatQDItem TorqueFactorAtMinimumRPM = new FloatQDItem();
        private FloatQDItem TorqueFactorAtMaximumRPM = new FloatQDItem();

        private FloatQDItem ResistanceFactorAtMinRPM = new FloatQDItem();
        private FloatQDItem ResistanceFactorAtOptRPM = new FloatQDItem();
        private FloatQDItem ResistanceFactorAtMaxRPM = new FloatQDItem();

        private FloatQDItem DownShiftRPM = new FloatQDItem();
        private FloatQDItem UpShiftRPM = new FloatQDItem();

        private FloatQDItem TopSpeed = new FloatQDItem();
        private FloatQDItem ClutchDelayTime = new FloatQDItem();
        private FloatQDItem ReverseGearRatio = new FloatQDItem();

        private VectorQDItem GearRatios = new VectorQDItem(new FloatQDItem());

        private FloatQDItem AirDensity = new FloatQDItem();
        private FloatQDItem FrontalArea = new FloatQDItem();
        private FloatQDItem DragCoefficient = new FloatQDItem();
        private FloatQDItem LiftCoefficient = new FloatQDItem();
        private FloatQDItem ExtraGravity = new FloatQDItem();

        private FloatQDItem NormalSpinDamping = new FloatQDItem();
        private FloatQDItem CollisionSpinDamping = new FloatQDItem();
        private FloatQDItem CollisionThreshold = new FloatQDItem();

        private FloatQDItem MinimumTyremarkEnergy = new FloatQDItem();
        private FloatQDItem MaximumTyremarkEnergy = new FloatQDItem();

        private FloatQDItem MaxSteeringAngle = new FloatQDItem();
        private FloatQDItem MaxSpeedFullSteeringAngle = new FloatQDItem();
        private FloatQDItem CutOffSpeed = new FloatQDItem();
        private FloatQDItem MinimumTimeToBlock = new FloatQDItem();

        /// <summary>
        /// Each wheel entry is a HavokWheelData record; the constructor gives this vector no
        /// description or default.
        /// </summary>
        private  VectorQDItem Wheels = new VectorQDItem(new HavokWheelData());
    }

}
