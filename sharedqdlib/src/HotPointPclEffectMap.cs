/*
 * Defines a quickdata file type that maps hotpoint names to particle effects as a list of name and
 * effect pairs.
 */
using System.Collections.Generic;
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;


namespace sharedqdlib
{
    // Example particle effect map:
    //  General/HPToParticleEffectMap_Example.qd
    // Example campos that uses it:
    // 
    // data/gamebase/hotpoints/HotpointBasicAnimsWithParticleEffects.campos

    [ProjectAttribute( "HotPoint-ParticleEffect Map", "Effects", ".qd", "HotPoint-ParticleEffect Map(*.qd)|*.qd" )]
    public class HotPointPclEffectMap : RecordQDItem
    {
        /// <summary>
        /// Each list entry is built from the HotPointPclEffectPair template.
        /// </summary>
        VectorQDItem   pairs = new VectorQDItem( new HotPointPclEffectPair() );

        public HotPointPclEffectMap()
        {
            this.pairs.Description = "List of particle effects mapped to hotpoints";
        }
    }


    /// <summary>
    /// One entry of the map, holding a hotpoint name and a reference to the particle effect for it.
    /// </summary>
    public class HotPointPclEffectPair : RecordQDItem
    {
        StringQDItem                      HotPointName   = new StringQDItem();
        ParticleEffectReferenceQDItem     ParticleEffect = new ParticleEffectReferenceQDItem();

        public HotPointPclEffectPair()
        {
            // The name is exported as a hashed text reference rather than as raw text.
            this.HotPointName.ExportType             = StringQDItem.ExportAs.HASHED_TEXT_REFERENCE;
            this.HotPointName.Description            = "HotPoint name";
            this.ParticleEffect.Description          = "Particle effect";
        }
    }
}
