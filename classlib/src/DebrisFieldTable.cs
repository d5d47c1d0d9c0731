/*
 * Defines the record for a debris field. It holds belt shape and orbit settings, speed and
 * rotation ranges for the largest debris, a spawn rate, meteorite settings, impact effects, and a
 * list of debris entries. Each DebrisData entry pairs a high and a low detail model with a switch
 * distance, a spawn weight and a scale range. The constructors set descriptions and defaults, and
 * set lower or upper bounds on some of the items.
 */
using System.Windows.Forms;
using Quickdata;
using Quickdata.Export;
using Quickdata.Components;

namespace classlib
{
    [Project("Bro Debrid Field Data", ".qd", "Bro Debris Field Quickdata (*.qd)|*.qd", null)]
    class DebrisFieldData : RecordQDItem
    {
        // Settings
        private BoolQDItem CohesiveField = new BoolQDItem();
        /// <summary>
        /// Per its description the tilt is in radians; the default of 0 adds no tilt to the belt
        /// path.
        /// </summary>
        private FloatQDItem AdditionalPathTilt = new FloatQDItem();
        /// <summary>
        /// OrbitRadius may go down to 0 (a flat trajectory, per its description), but FadeDistance
        /// has a floor of 1.0 rather than 0.
        /// </summary>
        private FloatQDItem OrbitRadius = new FloatQDItem();
        private FloatQDItem FadeDistance = new FloatQDItem();

        private FloatQDItem BeltWidth = new FloatQDItem();
        private FloatQDItem BeltHeight = new FloatQDItem();

        /// <summary>
        /// The speed pair applies to the largest debris, with defaults of 40 to 50. Per the
        /// SizeSpeedScalar description, smaller debris get a further multiplier, which defaults to
        /// 4.
        /// </summary>
        private FloatQDItem BaseMinSpeed = new FloatQDItem();
        private FloatQDItem BaseMaxSpeed = new FloatQDItem();

        private FloatQDItem BaseMinRotSpeed = new FloatQDItem();
        private FloatQDItem BaseMaxRotSpeed = new FloatQDItem();

        private FloatQDItem SizeSpeedScalar = new FloatQDItem();
        /// <summary>
        /// SpawnRate is an approximate count of debris per second, so the default of 8 means
        /// roughly eight pieces a second; it may be set to 0 but not below.
        /// </summary>
        private FloatQDItem SpawnRate = new FloatQDItem();
        //Meteor information
        private FloatQDItem MeteoriteChance = new FloatQDItem();
        /// <summary>
        /// The meteorite speed and acceleration items get no default or bound in the constructor.
        /// MeteoriteChance is bounded to 0 through 1 and defaults to 0, so by default no debris
        /// acts as a meteorite.
        /// </summary>
        private FloatQDItem MeteoriteMinSpeed = new FloatQDItem();
        private FloatQDItem MeteoriteMaxSpeed = new FloatQDItem();
        private FloatQDItem MeteoriteAcceleration = new FloatQDItem();

        private FloatQDItem MinTimeBetweenImpactEffects = new FloatQDItem();

        private Quickdata.Components.ResourceReferences.ParticleEffectReferenceQDItem MeteoriteImpactParticle = new Quickdata.Components.ResourceReferences.ParticleEffectReferenceQDItem();
        private Quickdata.Components.ResourceReferences.SoundReferenceQDItem MeteoriteImpactSound = new Quickdata.Components.ResourceReferences.SoundReferenceQDItem();
        private Quickdata.Components.ResourceReferences.SoundReferenceQDItem ImpactSound = new Quickdata.Components.ResourceReferences.SoundReferenceQDItem();

        // Debris
        private VectorQDItem DebrisModels = new VectorQDItem(new DebrisData());

        public DebrisFieldData()
        {

            CohesiveField.Description = "If true the field will behave like a near uniform belt, otherwise debris comes in from all directions along the belt plane.";
            CohesiveField.DefaultValueBool = true;

            AdditionalPathTilt.Description = "This adds an additional tilt to the belt path, measured in radians";
            AdditionalPathTilt.DefaultValue = 0.0f;

            OrbitRadius.Description = "The 'radius' of the orbit for the field to have, if 0.0f then the trajectory will be flat";
            OrbitRadius.DefaultValue = 2000f;
            OrbitRadius.MinValue = 0.0f;

            FadeDistance.Description = "The distance along the arc at which the debris will fade in/out";
            FadeDistance.DefaultValue = 1000f;
            FadeDistance.MinValue = 1.0f;

            BeltWidth.Description = "This is the width of the belt, the large this is the more spread out the debris will be";
            BeltWidth.DefaultValue = 200.0f;
            BeltWidth.MinValue = 0.0f;

            BeltHeight.Description = "This is the height of the belt, the large this is the more spread out the debris will be";
            BeltHeight.DefaultValue = 200.0f;
            BeltHeight.MinValue = 0.0f;

            BaseMinSpeed.Description = "This is the slowest speed that the largest debris will move at";
            BaseMinSpeed.DefaultValue = 40.0f;
            BaseMinSpeed.MinValue = 0.0f;

            BaseMaxSpeed.Description = "This is the fastest speed that the largest debris will move at";
            BaseMaxSpeed.DefaultValue = 50.0f;
            BaseMaxSpeed.MinValue = 0.0f;

            BaseMinRotSpeed.Description = "This is the slowest rotational speed that the largest debris will move at";
            BaseMinRotSpeed.DefaultValue = 0.3f;
            BaseMaxRotSpeed.Description = "This is the fastest rotational speed that the largest debris will move at";
            BaseMaxRotSpeed.DefaultValue = 0.9f;

            SizeSpeedScalar.Description = "Used to figure a multiplier on the speed based on how small the debris is";
            SizeSpeedScalar.DefaultValue = 4.0f;
            SizeSpeedScalar.MinValue = 0f;

            SpawnRate.Description = "The approximate rate at which debris is spawned (debris/sec)";
            SpawnRate.DefaultValue = 8f;
            SpawnRate.MinValue = 0f;

            MeteoriteChance.Description = "This is the chance (0-1) that debris spawned will act like a meteorite";
            MeteoriteChance.DefaultValue = 0f;
            MeteoriteChance.MinValue = 0f;
            MeteoriteChance.MaxValue = 1f;

            // MinTimeBetweenImpactEffects gets a default of 60 but no description; the impact
            // particle and both sound references get neither.
            MinTimeBetweenImpactEffects.DefaultValue = 60f;
           
        }

    }

    /// <summary>
    /// One entry of DebrisModels; several entries together form a weighted pick, going by the
    /// SpawnProbability description.
    /// </summary>
    class DebrisData : RecordQDItem
    {
        
        private Quickdata.Components.ResourceReferences.ModelReferenceQDItem DebrisHighLODModel = new Quickdata.Components.ResourceReferences.ModelReferenceQDItem();
        private Quickdata.Components.ResourceReferences.ModelReferenceQDItem DebrisLowLODModel = new Quickdata.Components.ResourceReferences.ModelReferenceQDItem();

        private FloatQDItem DebrisLODDistance = new FloatQDItem();

        /// <summary>
        /// An integer weight with a minimum of 0. Per its description, weights of 1, 1 and 2 across
        /// three entries give chances of 1/4, 1/4 and 1/2, and an entry weighted 0 never spawns.
        /// </summary>
        private IntQDItem SpawnProbability = new IntQDItem();
        /// <summary>
        /// Both scale bounds default to 1, so an entry left unedited has a fixed scale of 1; the
        /// floor on each is 0.
        /// </summary>
        private FloatQDItem MinScale = new FloatQDItem();
        private FloatQDItem MaxScale = new FloatQDItem();

        public DebrisData()
        {
            DebrisHighLODModel.Description = "The high lod model for this debris";

            DebrisLowLODModel.Description = "The low lod model for this debris";

            // Per its description the high detail model gives way to the low one at this distance,
            // 100 by default.
            DebrisLODDistance.Description = "The distance at which the high lod switches with the low lod";
            DebrisLODDistance.DefaultValue = 100f;


            SpawnProbability.Description = "The probability this debris will spawn will be this number/sum of all the other probabilities";
            SpawnProbability.DefaultValue = 1;
            SpawnProbability.MinValue = 0;

            MinScale.Description = "The lowest amount this model should be scaled by";
            MinScale.DefaultValue = 1f;
            MinScale.MinValue = 0f;

            MaxScale.Description = "The highest amount this model should be scaled by";
            MaxScale.DefaultValue = 1f;
            MaxScale.MinValue = 0f;
        }

    }

}
