/*
 * Describes how a body breaks into gibs. Each of nine fixed body regions, from head to torso
 * halves, gets its own Gib record, plus an open-ended vector of extra chunks and a pair of
 * explosion particle effects. A Gib bundles the models and level-of-detail switch, an optional
 * rigid body, physics tuning values, particle effects, and offset and direction vectors. Defaults
 * and descriptions are set in the Gib constructor, so each fixed region and the vector's template
 * start out the same.
 */
using Quickdata;
using Quickdata.Validation;
using Quickdata.Types.Converter;
using Quickdata.Types.Loader;
using Quickdata.Types.Saver;
using Quickdata.Types.Grammar.Attributes;
using Quickdata.Types.Exceptions;
using Quickdata.Components;
using Quickdata.Components.Collections;
using Quickdata.Components.ResourceReferences;
using Quickdata.Types;
using Quickdata.Types.Resources;
using Quickdata.Serialize;
using Quickdata.Unions;
using Quickdata.Resources;
using Quickdata.Path;
using Quickdata.Utility.ListSelector;
using Quickdata.Instancing;
using Quickdata.Instancing.ComponentInterface;

using Quickdata.Engine;
using sharedqdlib;

namespace classlib {
    [Project("Gibs", ".qd", "Gibs (*.qd)|*.qd")]
    class Gibs : RecordQDItem {
        /// <summary>
        /// Each region field is a separate Gib instance, so editing one region never changes
        /// another.
        /// </summary>
        private Gib Head = new Gib();
        private Gib LeftShoulder = new Gib();
        private Gib RightShoulder = new Gib();
        private Gib LeftElbow = new Gib();
        private Gib RightElbow = new Gib();
        private Gib LeftThigh = new Gib();
        private Gib RightThigh = new Gib();
        private Gib LeftTorso = new Gib();
        private Gib RightTorso = new Gib();
        /// <summary>
        /// ExtraChunks is built around a Gib instance, so its entries have the same fields as the
        /// named regions but come in any number.
        /// </summary>
        private VectorQDItem ExtraChunks = new VectorQDItem(new Gib());
        /// <summary>
        /// Holds only the same two particle references as a Gib, with no model or physics fields.
        /// </summary>
        private ExplosionDeathEffectData ExplosionDeathEffect = new ExplosionDeathEffectData();
    }

    class Gib : RecordQDItem {
        /// <summary>
        /// Lod is the lower-detail model that takes over past LodDistance.
        /// </summary>
        private ModelReferenceQDItem Model = new ModelReferenceQDItem();
        private ModelReferenceQDItem Lod = new ModelReferenceQDItem();
        private SimUnitReferenceQDItem RigidBody = new SimUnitReferenceQDItem();
        private FloatQDItem LodDistance = new FloatQDItem();
        private FloatQDItem Scale = new FloatQDItem();
        /// <summary>
        /// Radius has no default. Per the RigidBody description, it matters when no rigid body is
        /// set.
        /// </summary>
        private FloatQDItem Radius = new FloatQDItem();
        private FloatQDItem Bounciness = new FloatQDItem();
        private FloatQDItem Rolliness = new FloatQDItem();
        /// <summary>
        /// Mushiness is declared without a default or description.
        /// </summary>
        private FloatQDItem Mushiness = new FloatQDItem();
        private ParticleEffectReferenceQDItem ParticleEffect = new ParticleEffectReferenceQDItem();
        private ParticleEffectReferenceQDItem SplashParticleEffect = new ParticleEffectReferenceQDItem();
        private Vector3DQDItem ParticleOffset = new Vector3DQDItem();
        private Vector3DQDItem SkeletonOffset = new Vector3DQDItem();
        private Vector3DQDItem DecalDirection = new Vector3DQDItem();
        private Vector3DQDItem MaxInitialRotationalVelocity = new Vector3DQDItem();

        public Gib() {
            // The Lod model takes over beyond 25 units.
            LodDistance.DefaultValue = 25;
            RigidBody.Description = "Physics rigid body for Gib.  If this is not set, we will fall back to using the radius to make a sphere rigid body.";
            Bounciness.DefaultValue = 0.6F;
            Bounciness.Description = "How much it should bounce. The greater the value, the more it wil bounce.";
            Rolliness.DefaultValue = 0.9F;
            Rolliness.Description = "How much it should roll. The greater the value, the more it will roll.";
            DecalDirection.Description = "Direction from center of body (for decal splat)";
            // Per-axis maximum: x and z default to 5 and y to 10.
            MaxInitialRotationalVelocity.SetDefault(5, 10, 5);
            // Scale starts at 1, so a gib is unscaled unless it is edited.
            Scale.DefaultValue = 1;
        }
    }

    class ExplosionDeathEffectData : RecordQDItem {
        private ParticleEffectReferenceQDItem ParticleEffect = new ParticleEffectReferenceQDItem();
        private ParticleEffectReferenceQDItem SplashParticleEffect = new ParticleEffectReferenceQDItem();
    }

}
