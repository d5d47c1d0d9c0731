/*
 * Holds one global table of craft-part settings. It covers projectile, rocket-ammo and mine caps,
 * fire and ice data, and self-heal and buff multipliers. It also holds texture items and themes,
 * rocket parts, and a stat normalizer for each chassis family. Apart from the defaults set in the
 * constructor, its only logic hands the rocket-part collection to callers, both for building a UI
 * dataset and for asking whether a part belongs to it.
 */
using System;

using Quickdata;
using Quickdata.Export;
using Quickdata.Engine;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    [Project("CraftPartGlobalTable", "CraftParts", ".qd", "CraftPartGlobalTable (*.qd)|*.qd")]
    public class CraftPartGlobalTable : RecordQDItem
    {
        private IntQDItem MaxProjectiles = new IntQDItem();
        private IntQDItem MaxPulseProjectiles = new IntQDItem();

        private IntQDItem MaxRocketsAmmo = new IntQDItem();
        private IntQDItem MaxActiveMines = new IntQDItem();

        // no shooty if we are too close, provide forgiveness...
        private FloatQDItem ProjectileInvunerablityDistance = new FloatQDItem();

        private CraftPartFireData FireBurnData = new CraftPartFireData();
        private CraftPartIceData IceData = new CraftPartIceData();

        private FloatQDItem SelfHealMultiplier = new FloatQDItem();
        private FloatQDItem SelfBuffMultiplier = new FloatQDItem();

        private FloatQDItem MovementFireAccuracy = new FloatQDItem();

        // rocket parts
        private CraftPartRocketParts RocketParts = new CraftPartRocketParts();

        /// <summary>
        /// Texture item rows are labelled by their Name column; themes are references to separate
        /// CraftPartTextureTheme files.
        /// </summary>
        private TableQDItem TextureItems = new TableQDItem(new CraftPartTextureItem(), "Name");
        private VectorQDItem TextureThemes = new VectorQDItem(new QuickdataReferenceQDItem(typeof(CraftPartTextureTheme)));

        /// <summary>
        /// One normalizer per chassis family, each a separate instance of the same record type.
        /// </summary>
        private CraftPartChassisStatNormalizer LauncherStats = new CraftPartChassisStatNormalizer();
        private CraftPartChassisStatNormalizer MultiLauncherStats = new CraftPartChassisStatNormalizer();
        private CraftPartChassisStatNormalizer RifleStats = new CraftPartChassisStatNormalizer();
        private CraftPartChassisStatNormalizer BeamStats = new CraftPartChassisStatNormalizer();
        private CraftPartChassisStatNormalizer PulseStats = new CraftPartChassisStatNormalizer();

        public CraftPartGlobalTable()
        {
            // Defaults: self-heal 0.5 and self-buff 1.0, 30 pulse projectiles and 15 other
            // projectiles, 8 active mines and 12 rockets.
            SelfHealMultiplier.DefaultValue = 0.5f;
            SelfBuffMultiplier.DefaultValue = 1.0f;

            MaxPulseProjectiles.DefaultValue = 30;
            MaxProjectiles.DefaultValue = 15;
            MovementFireAccuracy.DefaultValue = 0;

            MaxActiveMines.DefaultValue = 8;
            MaxRocketsAmmo.DefaultValue = 12;

            ProjectileInvunerablityDistance.Description = "How far must a projectile move before it can be shot down.";
            ProjectileInvunerablityDistance.DefaultValue = 10;

          
        }

        /// <summary>
        /// Only the rocket-part data is added to the dataset; no other field of this table
        /// contributes here.
        /// </summary>
        public void AppendExtraDataset(DatasetMaker dataset)
        {
            RocketParts.GenerateUIDataSet(dataset);
        }

        /// <summary>
        /// The answer comes from RocketParts alone; the table's other fields play no part in it.
        /// </summary>
        public bool Contains(CraftPartBase part)
        {
            return RocketParts.Contains(part);
        }
    }
}
