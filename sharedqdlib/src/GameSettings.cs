/*
 * Declares the game-wide settings file type, which holds the physics world setup, camera and
 * targeting choices, field of view, and the level lists offered for loading. It also holds test
 * physics data, the HUD and pause levels, effect resources and references to type-list quickdata.
 * The constructor fills in defaults, ranges, a file filter and descriptions for these fields.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;

namespace sharedqdlib
{
    /// <summary>
    /// Registered in the General category with the .qgm extension.
    /// </summary>
    [ProjectAttribute( "Game Settings", "General", ".qgm", "Game Settings (*.qgm)|*.qgm" )]
    public class GameSettings : RecordQDItem
    {
        private   HavokWorldSetup     havokWorldSettings   = new HavokWorldSetup();
        /// <summary>
        /// Both integers are limited to 0 through 1 by the constructor, so each allows only two
        /// settings, with 0 as the default.
        /// </summary>
        private   IntQDItem           startingCamera       = new IntQDItem();
        private   IntQDItem           targetingMode        = new IntQDItem();
        
        /// <summary>
        /// Bounded to 0 through 180 with a default of 55 in the constructor.
        /// </summary>
        private   FloatQDItem         verticalFOV          = new FloatQDItem();
        
        /// <summary>
        /// Each element is a QuickdataReferenceQDItem, and the constructor casts the child template
        /// back to that type to set its .qll filter, so changing the template type here breaks that
        /// cast.
        /// </summary>
        private   VectorQDItem        levelLists           = new VectorQDItem( new QuickdataReferenceQDItem() );
        private   HavokTestData       testHavokData        = new HavokTestData();

        private   ObjectReference HUDLevel = new ObjectReference();
        private   ObjectReference PauseLevel = new ObjectReference();

        private   GeometryEffectsResources EffectsResources = new GeometryEffectsResources();

        /// <summary>
        /// The first three references get descriptions in the constructor; HUDUITextTable gets
        /// none.
        /// </summary>
        private QuickdataReferenceQDItem AITypes = new QuickdataReferenceQDItem();
        private QuickdataReferenceQDItem WeaponTypes = new QuickdataReferenceQDItem();
        private QuickdataReferenceQDItem TravelUsableTypes = new QuickdataReferenceQDItem();
        private QuickdataReferenceQDItem HUDUITextTable = new QuickdataReferenceQDItem();
        
        //-------------------------------------------------------
        public GameSettings()
        {
            // Havok.
            this.havokWorldSettings.Description = "Havok simulation world construction parameters.";
           
            // Starting camera.
            this.startingCamera.DefaultValue     = 0;
            this.startingCamera.MaxValue         = 1;
            this.startingCamera.MinValue         = 0;

            // Targeting mode
            this.targetingMode.DefaultValue     = 0;
            this.targetingMode.MaxValue         = 1;
            this.targetingMode.MinValue         = 0;

            // Vertical FOV
            this.verticalFOV.DefaultValue        = 55.0;
            this.verticalFOV.MaxValue            = 180.0;
            this.verticalFOV.MinValue            = 0.0;

            // Level Lists
            ((QuickdataReferenceQDItem)this.levelLists.ChildTemplate).FileFilter       = "LevelList (*.qll)|*.qll";
            this.levelLists.Description          = "A list of LevelList quickdata, each list providing a set of related levels available for loading. These will show up in the Level debug option.";
            this.testHavokData.Description       = "Contains havok objects that can be emitted for debugging and testing.";
            this.EffectsResources.Description    = "Resources used by the GeomFXMan in the engine.";

            this.HUDLevel.Description = "Level for HUD objects (runs parallel to game level).";
            this.PauseLevel.Description = "Level for Pause and UI objects. Will take focus from game/hud level.";

            this.AITypes.Description = "The QD containing a list of the current AI Types.";
            this.WeaponTypes.Description = "The QD containing a list of the current Weapon Types.";
            this.TravelUsableTypes.Description = "The QD containing a list of the Travel Usables.";
        }
    }
}
