/*
 * Describes the tunable settings of a beam as a record of typed data items, each holding a value,
 * a default and sometimes a description. The constructor fills in the defaults and descriptions.
 * The Project attribute ties the record to the .qd extension and a file-dialog filter string.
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


namespace classlib {
    [Project("BeamData", "BeamData", ".qd", "BeamData (*.qd)|*.qd")]
    class BeamData : RecordQDItem {
        private ParticleEffectReferenceQDItem ParticleFX = new ParticleEffectReferenceQDItem();
        /// <summary>
        /// MaxLength, MaxSegments, GrowthRate and the three curve fields get defaults in the
        /// constructor, while ParticleFX has none.
        /// </summary>
        private FloatQDItem MaxLength = new FloatQDItem();
        private IntQDItem MaxSegments = new IntQDItem();
        private FloatQDItem GrowthRate = new FloatQDItem();
        private FloatQDItem Tension = new FloatQDItem();
        private FloatQDItem CurveScalar = new FloatQDItem();
        private FloatQDItem CurveMax = new FloatQDItem();
        private ModelReferenceQDItem SpreadBeamModel = new ModelReferenceQDItem();

        public BeamData() {
            MaxLength.DefaultValue = 100;
            MaxSegments.DefaultValue = 10;
            GrowthRate.DefaultValue = 100;
            Tension.Description = "The higher the value, the faster the beam \"stiffen\"";
            Tension.DefaultValue = 8;
            CurveScalar.Description = "The higher the value, the larger the beam arcs";
            CurveScalar.DefaultValue = 0.5f;
            CurveMax.Description = "The higher the value, the larger the beam is allowed to arc";
            CurveMax.DefaultValue = 10;
            // The default model path is resolved against Workspace.RootPath when each instance is
            // built, so it follows the root in effect at that moment.
            SpreadBeamModel.DefaultValue = Workspace.RootPath.GetFullPath("data\\contra\\Art\\Particles\\Models\\pcl_SpreadBeamCone.ma");
        }
    }
}
