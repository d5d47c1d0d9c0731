/*
 * Defines editor records for controller button maps, achievements, game text, movies, levels,
 * ambient zone sound, minimaps and IK bone setups. Each record is a RecordQDItem whose private
 * QDItem fields make up its data, and each constructor only sets descriptions, defaults and
 * editing or serialization flags. Two records add steps at export time and then call the base
 * export. Achievements renumbers its children and totals their scores. LevelItem fills its
 * DatasetMaker from the referenced level files, maintains an -Objects line in the dataset
 * postamble, and passes the dataset to the referenced extra-dataset resource through reflection.
 */
using System;
using Quickdata;
using Quickdata.Components;
using QDQC = Quickdata.Components;

namespace sharedqdlib
{
    /// <summary>
    /// Holds the enums used by the EnumQDItem fields in this file and in ButtonCommandMap data. The
    /// class itself has no state, so its constructor does nothing.
    /// </summary>
    public class ControllerEnums
    {
        /// <summary>
        /// Types of buttons for Play Station controllers. Embedded w/in ButtonCommandMap.QD
        /// </summary>
        [Flags]
        public enum ButtonsForPsType
        {
            /// <summary>
            /// None is zero, so an empty combination is a valid value; every other member is a
            /// single bit and can be OR-ed with the rest. For example, L1 | R1 = 4 | 8 = 12.
            /// </summary>
            None				= 0,

            /// <summary>
            /// The shoulder and face buttons use bits 0 to 7 and the system buttons use bits 8 to
            /// 11. Bits 12 to 23 have the same names and positions in all four button enums.
            /// </summary>
            L2					= 1 << 0,
            R2					= 1 << 1,
            L1					= 1 << 2,
            R1					= 1 << 3,
            Triangle			= 1 << 4,
            Circle				= 1 << 5,
            X					= 1 << 6,
            Square				= 1 << 7,
            Select				= 1 << 8,
            L3					= 1 << 9,
            R3					= 1 << 10,
            Start				= 1 << 11,
            /// <summary>
            /// The DPad uses bits 12 to 15, the left stick bits 16 to 19 and the right stick bits
            /// 20 to 23, in the order Up, Right, Down, Left.
            /// </summary>
            DPad_Up				= 1 << 12,
            DPad_Right			= 1 << 13,
            DPad_Down			= 1 << 14,
            DPad_Left			= 1 << 15,
            LStickUp			= 1 << 16,
            LStickRight			= 1 << 17,
            LStickDown			= 1 << 18,
            LStickLeft			= 1 << 19,
            RStickUp			= 1 << 20,
            RStickRight			= 1 << 21,
            RStickDown			= 1 << 22,
            RStickLeft			= 1 << 23,
        };

        /// <summary>
        /// Types of buttons for Wii controllers. Embedded w/in ButtonCommandMap.QD
        /// </summary>
        [Flags]
        public enum ButtonsForWiiType
        {
            /// <summary>
            /// Bits 9 and 10 have no member here. Plus takes bit 11, which is the bit Start uses in
            /// the other three button enums.
            /// </summary>
            None				= 0,
            RT_Z				= 1 << 0,
            Z					= 1 << 1,
            LT_Z				= 1 << 2,
            C					= 1 << 3,					
            One					= 1 << 4,					
            Two					= 1 << 5,					
            A					= 1 << 6,					
            B					= 1 << 7,					
            Minus				= 1 << 8,					
            /// <summary>
            /// Nothing in this enum uses bits 9 and 10, so a value with those bits set maps to no
            /// named button.
            /// </summary>
            Plus				= 1 << 11,					
            DPad_Up				= 1 << 12,
            DPad_Right			= 1 << 13,
            DPad_Down			= 1 << 14,
            DPad_Left			= 1 << 15,
            LStickUp			= 1 << 16,
            LStickRight			= 1 << 17,
            LStickDown			= 1 << 18,
            LStickLeft			= 1 << 19,
            RStickUp			= 1 << 20,
            RStickRight			= 1 << 21,
            RStickDown			= 1 << 22,
            RStickLeft			= 1 << 23
        };

        /// <summary>
        /// Types of buttons for Xbox 360 controllers. Embedded w/in ButtonCommandMap.QD
        /// </summary>
        [Flags]
        public enum ButtonsForXbox360Type
        {
            /// <summary>
            /// The layout matches ButtonsForPsType bit for bit: triggers at bits 0 and 1, bumpers
            /// at 2 and 3, face buttons at 4 to 7, and Back, L3, R3 and Start at 8 to 11.
            /// </summary>
            None				= 0,
	        LT					= 1 << 0,
	        RT					= 1 << 1,
	        LB					= 1 << 2,
	        RB					= 1 << 3,
	        Y					= 1 << 4,
	        B					= 1 << 5,
	        A					= 1 << 6,
	        X					= 1 << 7,
	        Back				= 1 << 8,
	        L3					= 1 << 9,
	        R3					= 1 << 10,
	        Start				= 1 << 11,
	        DPad_Up				= 1 << 12,
            DPad_Right			= 1 << 13,
	        DPad_Down			= 1 << 14,
	        DPad_Left			= 1 << 15,
	        LStickUp			= 1 << 16,
	        LStickRight			= 1 << 17,
	        LStickDown			= 1 << 18,
	        LStickLeft			= 1 << 19,
	        RStickUp			= 1 << 20,
	        RStickRight			= 1 << 21,
	        RStickDown			= 1 << 22,
	        RStickLeft			= 1 << 23,
        }
        
        /// <summary>
        /// Types of buttons for NXE controllers. Embedded w/in ButtonCommandMap.QD
        /// </summary>        
        [Flags]
        public enum ButtonsForXboxType
        {
            /// <summary>
            /// This enum uses the same layout as the other button enums, except that bits 0 and 1
            /// are White and Black rather than triggers.
            /// </summary>
            None				= 0,
	        White				= 1 << 0,
	        Black				= 1 << 1,
	        L					= 1 << 2,
	        R					= 1 << 3,
	        Y					= 1 << 4,
	        B					= 1 << 5,
	        A					= 1 << 6,
	        X					= 1 << 7,
	        Back				= 1 << 8,
	        L3					= 1 << 9,
	        R3					= 1 << 10,
	        Start				= 1 << 11,
	        DPad_Up				= 1 << 12,
	        DPad_Right			= 1 << 13,
	        DPad_Down			= 1 << 14,
	        DPad_Left			= 1 << 15,
	        LStickUp			= 1 << 16,
	        LStickRight			= 1 << 17,
	        LStickDown			= 1 << 18,
	        LStickLeft			= 1 << 19,
	        RStickUp			= 1 << 20,
	        RStickRight			= 1 << 21,
	        RStickDown			= 1 << 22,
	        RStickLeft			= 1 << 23,
        }

        // Embedded w/in ButtonCommandMap.QD
        public enum InputType
        {
	        /// <summary>
	        /// Unlike the button enums, InputType has no Flags attribute. Its members are
	        /// sequential values 0 to 2, and one command picks exactly one of them.
	        /// </summary>
	        OnPressed,	// = 0
	        OnReleased,	// = 1
	        OnHeld,		// = 2
        };

        /// <summary>
        /// This enum has no zero member, so the default value 0 means no group and has no name.
        /// </summary>
        [Flags]
        public enum ButtonCommandGroupType
        {
            /// <summary>
            /// Groups are single bits, so one command can belong to several groups, for example
            /// Debug | Action = 1 | 4 = 5.
            /// </summary>
            Debug           = 1 << 0,
            System          = 1 << 1,
            Action          = 1 << 2,
        }

        public ControllerEnums() { }
    };

    /// <summary>
    /// Pairs a set of ButtonsForPsType buttons with the InputType that decides when they fire.
    /// </summary>
    public class ButtonComboForPs : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// The EnumQDItem is built from the Flags enum type, so its value is a combination of
        /// button bits.
        /// </summary>
        private QDQC.EnumQDItem PrimaryInputButtons = new QDQC.EnumQDItem(typeof(ControllerEnums.ButtonsForPsType));
        private QDQC.EnumQDItem PrimaryInputType = new QDQC.EnumQDItem(typeof(ControllerEnums.InputType));

        public ButtonComboForPs()
        {
            PrimaryInputButtons.Description = "Buttons whose signal triggers a game event.";
            PrimaryInputType.Description = "Determines when the PrimaryInputButtons send their signal.";
        }
    }
    
    /// <summary>
    /// Links an action classification read from a file of enum values to a table of action file
    /// references.
    /// </summary>
    public class ActionResponseInfo : Quickdata.Components.RecordQDItem
    {
	    /// <summary>
	    /// The enum's member list comes from the file ActionType.enum rather than from a compiled
	    /// enum type.
	    /// </summary>
	    private QDQC.EnumFromFileQDItem				Response = new QDQC.EnumFromFileQDItem("ActionType.enum", true);
	    private QDQC.TableQDItem					ResponseFiles = new QDQC.TableQDItem(new QDQC.ResourceReferences.ActionReferenceQDItem());

        public ActionResponseInfo()
        {
            Response.Description = "Classifies all the action files as being candidates for this response.";
        }
    }

    /// <summary>
    /// Registers the record with a name, a category, a file extension and a file-dialog filter in
    /// the usual Description|pattern form.
    /// </summary>
    [Project("ZoneStreamAmbient", "General", ".zoneAmbient",
             "ZoneStreamAmbient (*.zoneAmbient)|*.zoneAmbient")]
    public class ZoneStreamAmbient : Quickdata.Components.RecordQDItem 
    {
        /// <summary>
        /// minDelayTime and maxDelayTime get descriptions but no defaults here. Nothing in this
        /// class checks that the minimum is not greater than the maximum.
        /// </summary>
        private QDQC.FloatQDItem minDelayTime = new QDQC.FloatQDItem();
        private QDQC.FloatQDItem maxDelayTime = new QDQC.FloatQDItem();
        private QDQC.BoolQDItem startPlaying = new QDQC.BoolQDItem();
        private QDQC.ResourceReferences.SoundReferenceQDItem sounds = new QDQC.ResourceReferences.SoundReferenceQDItem();

        private QDQC.StringQDItem soundParameter = new QDQC.StringQDItem();
        private QDQC.StringQDItem sourceAttribute = new QDQC.StringQDItem();

        public ZoneStreamAmbient() 
        {
            minDelayTime.Description = "Minimun amount of time that must be waited between playing sounds.";

            maxDelayTime.Description = "Maximum amount of time before a sound gets retriggered.";

            startPlaying.Description = "Should this sound start immediately it's first time?";
			// startPlaying defaults to false.
			startPlaying.DefaultValueBool = false;

            sounds.Description = "What sound to play.";


			soundParameter.Description = "Sound parameter to tie to players attribute.";
			// Both string fields are exported as PString and both default to "Height", so a fresh
			// record ties a parameter named Height to an attribute named Height.
			soundParameter.ExportType  = Quickdata.Components.StringQDItem.ExportAs.PString;
			soundParameter.DefaultValue = "Height";

			sourceAttribute.Description = "Player Attribute to tie to sound parameter.";
			sourceAttribute.ExportType	= Quickdata.Components.StringQDItem.ExportAs.PString;
			sourceAttribute.DefaultValue = "Height";

        }
    }


    /// <summary>
    /// Describes how one named bone is driven. The three vectors set a direction to align with and
    /// two scale factors.
    /// </summary>
    public class ikbone : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// name must match a bone name in the source file. The record does not check this.
        /// </summary>
        private QDQC.StringQDItem name = new QDQC.StringQDItem();
        /// <summary>
        /// blend is the only field in this record with no description.
        /// </summary>
        private QDQC.BoolQDItem blend = new QDQC.BoolQDItem();
        private Quickdata.Engine.Vector3DQDItem vFromDir = new Quickdata.Engine.Vector3DQDItem();
        private Quickdata.Engine.Vector3DQDItem vAxisScale = new Quickdata.Engine.Vector3DQDItem();
        private Quickdata.Engine.Vector3DQDItem vScale = new Quickdata.Engine.Vector3DQDItem();


        public ikbone()
        {
            name.Description = "Name of the bone in the Maya file to manipulate";

            vFromDir.Description = "Align with this direction";
            vAxisScale.Description = "Determintes how much of the rotation to use";
            vScale.Description = "How much of the programmatic facing to use";
        }
    }
    

    /// <summary>
    /// A local file referencing a list of GameText.QD
    /// </summary>
    public class GameText : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// All GameText has a name and a localized string
        /// </summary>
        private Quickdata.Components.StringQDItem Name = new Quickdata.Components.StringQDItem();
        /// <summary>
        /// Text holds the localized string, while Name is the key the game uses to look it up.
        /// </summary>
        private Quickdata.Components.LocalizedStringQDItem Text = new Quickdata.Components.LocalizedStringQDItem();

        /// <summary>
        /// The constructor sets descriptions, and for Name an export format.
        /// </summary>
        public GameText()
        {
            Name.Description = "Name for the game to refer to the text.";
            Text.Description = "Text for the game.";

            // Name exports both the string and its hash code, so the game can match entries by
            // either one.
            Name.ExportType = Quickdata.Components.StringQDItem.ExportAs.StringAndHashcode;
        }

        /// <summary>
        /// GetName this name for our fellow clients.
        /// useful for dynamic programming that refers to types.
        /// </summary>
        public string NameValue
        {
            // Returns the name as stored, for callers that only have a GameText reference.
            get
            {
                return Name.GetValue();
            }
        }
    }

    /// <summary>
    /// A local file referencing a buttonconfig.QD
    /// </summary>
    public class ButtonCommandMap : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// Commands is a table of ButtonCommand rows, with "ScriptMessage" passed as the table's
        /// second argument.
        /// </summary>
        private Quickdata.Components.TableQDItem Commands = new Quickdata.Components.TableQDItem(new ButtonCommand(), "ScriptMessage");

        private Quickdata.Components.StringQDItem CommandConfigName = new Quickdata.Components.StringQDItem();

        //used with type Xbox360 or NXE
        private Quickdata.Components.StringQDItem AttributeRightStick = new Quickdata.Components.StringQDItem();

        //used with type PS or Wii
        private Quickdata.Components.StringQDItem AttributeLeftStick = new Quickdata.Components.StringQDItem();
        /// <summary>
        /// The raw, character-relative and camera-relative fields are separate attribute names for
        /// each stick. The AttributeLeftStick and AttributeRightStick fields name where the default
        /// one of those values goes.
        /// </summary>
        private Quickdata.Components.StringQDItem AttributeLeftStickRaw = new Quickdata.Components.StringQDItem();
        private Quickdata.Components.StringQDItem AttributeLeftStickCharacter = new Quickdata.Components.StringQDItem();
        private Quickdata.Components.StringQDItem AttributeLeftStickCamera = new Quickdata.Components.StringQDItem();

        private Quickdata.Components.StringQDItem AttributeRightStickRaw = new Quickdata.Components.StringQDItem();
        private Quickdata.Components.StringQDItem AttributeRightStickCharacter = new Quickdata.Components.StringQDItem();
        private Quickdata.Components.StringQDItem AttributeRightStickCamera = new Quickdata.Components.StringQDItem();

        public ButtonCommandMap()
        {
            CommandConfigName.Description = "Name of this button configuration.";

            AttributeLeftStick.Description = "Attribute to store the default left stick value (raw, character-, or camera-relative).";
            AttributeRightStick.Description = "Attribute to store the default right stick value (raw, character-, or camera-relative).";
            AttributeLeftStickRaw.Description = "Attribute to store the raw left stick value.";
            AttributeLeftStickCharacter.Description = "Attribute to store the character-relative left stick value.";
            AttributeLeftStickCamera.Description = "Attribute to store the camera-relative left stick values.";

            AttributeRightStickRaw.Description = "Attribute to store the raw right stick value.";
            AttributeRightStickCharacter.Description = "Attribute to store the character-relative right stick value.";
            AttributeRightStickCamera.Description = "Attribute to store the camera-relative right stick values.";
        }
    }

    
    /// <summary>
    /// A local file referencing Achievements and PresenceStrings
    /// </summary>
    [Quickdata.Project("Achievements", "General", ".achvmtQD", "Achievements (*.achvmtQD)|*.achvmtQD")]
    public class Achievements : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// Both vectors hold child records whose ID fields are filled in during export instead of
        /// being edited.
        /// </summary>
        private Quickdata.Components.VectorQDItem vAchievements = new Quickdata.Components.VectorQDItem(new Achievement());
        private Quickdata.Components.VectorQDItem vPresenceStrings = new Quickdata.Components.VectorQDItem(new PresenceString());

        public Achievements()
        {
        }

        /// <summary>
        /// Gives every achievement and presence string an ID equal to its position, adds up the
        /// gamer scores, warns if the total is too high, and then exports normally. The IDs are
        /// rebuilt on every export, so reordering or deleting entries renumbers them.
        /// </summary>
        public override void ExportBinaryData(Quickdata.Export.ExportBuilder builder, Quickdata.Export.TypeReference typeReference)
        {
            // TotalScore is the sum of GetScore over all achievements. It is compared with 1000
            // after the loop.
            int TotalScore = 0; //this value must be les than or equal to 1000 or TRC1344 will be violated
            //initialize achievement IDs to match the index in this file
            int achIndex = 0;
            // Three achievements at the default score of 20 get IDs 0, 1 and 2 and bring
            // TotalScore to 60.
            foreach( Achievement ach in vAchievements )
            {
                ach.SetId( achIndex );
                TotalScore += ach.GetScore();

                achIndex++;
            }

            // The counter starts again at zero, so presence string IDs are numbered separately
            // from achievement IDs.
            achIndex = 0;
            foreach (PresenceString ps in vPresenceStrings)
            {
                ps.SetId(achIndex);

                achIndex++;
            }

            // The test is strictly greater than 1000: fifty achievements at 20 give exactly 1000
            // and no warning, while fifty-one give 1020 and do warn. The warning does not stop the
            // export.
            if (TotalScore > 1000)
            {
                builder.SendExportWarning(this, new QDEventArgs("TRC violation: Score total exceeds 1000", GetLocation()));
            }
            

            // now call the normal export base on myself (write to the export builder).
            base.ExportBinaryData(builder, typeReference);
        }
    }

    /// <summary>
    /// One achievement. It points to three GameText entries for its strings and carries a display
    /// flag, a type and a gamer score.
    /// </summary>
    public class Achievement : Quickdata.Components.RecordQDItem
    {
        private Quickdata.Components.PointerQDItem DisplayString = new Quickdata.Components.PointerQDItem(typeof(GameText));
        private Quickdata.Components.PointerQDItem DescriptionString = new Quickdata.Components.PointerQDItem(typeof(GameText));
        private Quickdata.Components.PointerQDItem HowToString = new Quickdata.Components.PointerQDItem(typeof(GameText));
        private Quickdata.Components.BoolQDItem DisplayBeforeEarned = new Quickdata.Components.BoolQDItem();
        private Quickdata.Components.EnumQDItem Type = new Quickdata.Components.EnumQDItem(typeof(AchievementType));
        private Quickdata.Components.IntQDItem GamerScore = new Quickdata.Components.IntQDItem();

        /// <summary>
        /// IntAchievementIndex is set only through SetId.
        /// </summary>
        private Quickdata.Components.IntQDItem IntAchievementIndex = new Quickdata.Components.IntQDItem(); //to look up ID of this achievement

        public Achievement()
        {
            // New achievements are shown before they are earned and are worth 20 points by
            // default.
            DisplayBeforeEarned.DefaultValueBool = true;
            GamerScore.DefaultValue = 20;

            // The ID field cannot be edited and is not saved with the file, so it holds whatever
            // the last SetId call put there.
            IntAchievementIndex.Editable = false;
            IntAchievementIndex.Serialize = false;
            // Each of the three string pointers offers the same common game-text file for
            // browsing, resolved against the workspace root.
            DisplayString.FilesToBrowse = new string[] { Quickdata.Workspace.RootPath.GetFullPath("data\\bruce\\qdata\\GameText\\gametext_common.qd") };
            DescriptionString.FilesToBrowse = new string[] { Quickdata.Workspace.RootPath.GetFullPath("data\\bruce\\qdata\\GameText\\gametext_common.qd") };
            HowToString.FilesToBrowse = new string[] { Quickdata.Workspace.RootPath.GetFullPath("data\\bruce\\qdata\\GameText\\gametext_common.qd") };
        }

        /// <summary>
        /// Called by Achievements.ExportBinaryData with the achievement's position in its vector.
        /// </summary>
        public void SetId( int id )
        {
            IntAchievementIndex.SetProgrammaticValue(id);
        }

        /// <summary>
        /// Reads the programmatic score and casts it to int for the total in
        /// Achievements.ExportBinaryData.
        /// </summary>
        public int GetScore()
        {
            return (int)GamerScore.GetProgrammaticValue();
        }
    }

    /// <summary>
    /// A presence string pointing to one GameText entry, with an index assigned at export in the
    /// same way as Achievement.
    /// </summary>
    public class PresenceString : Quickdata.Components.RecordQDItem
    {
        private Quickdata.Components.PointerQDItem DisplayString = new Quickdata.Components.PointerQDItem(typeof(GameText));
        private Quickdata.Components.IntQDItem IntPresenceIndex = new Quickdata.Components.IntQDItem();

        public PresenceString()
        {
            // Like IntAchievementIndex, this field cannot be edited and is not saved; SetId fills
            // it during export.
            IntPresenceIndex.Editable = false;
            IntPresenceIndex.Serialize = false;
            DisplayString.FilesToBrowse = new string[]{ Quickdata.Workspace.RootPath.GetFullPath("data\\bruce\\qdata\\GameText\\gametext_common.qd") };
        }

        /// <summary>
        /// Receives the string's position in vPresenceStrings from Achievements.ExportBinaryData.
        /// </summary>
        public void SetId(int id)
        {
            IntPresenceIndex.SetProgrammaticValue(id);
        }
    }


    /// <summary>
    /// Contains all the data to play a quicktime movie
    /// </summary>
    [Quickdata.Project("Movie", "Movie", ".qdmovie", "Movie quick data (*.qdmovie)|*.qdmovie")]
    public class Movie : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// The minimum amount of heap required to run this movie. Can be different for every platform.
        /// </summary>
        private Quickdata.Components.PlatformQDItem HeapMegabytes;
        /// <summary>
        /// The minimum amount of time this movie must be played before it may be skipped.
        /// </summary>
        private Quickdata.Components.PlatformQDItem MinimumPlayTime;

        /// <summary>
        /// The name of the movie that the NIS system uses to play a movie.
        /// </summary>
        private Quickdata.Components.StringQDItem MovieName = new Quickdata.Components.StringQDItem();


        /// <summary>
        /// Both per-platform fields are built by wrapping a FloatQDItem template in a
        /// PlatformQDItem. The template carries the default and the description.
        /// </summary>
        public Movie()
        {
            // HeapMegabytes defaults to 0, which per its description means the platform's general
            // movie default.
            Quickdata.Components.FloatQDItem ptemp = new Quickdata.Components.FloatQDItem();
            ptemp.DefaultValue = 0.0f;
            ptemp.Description = "The run-time heap requirement for running this movie, in megabytes. Can vary depending on the movie system used, the platform, and the type of movie. 0 means to use the default platform-specific heap requirement for movies in general. -1.0 means to use the default platform-specific heap requirement for front-end movies. ";
            // The wrapper is created from the template just configured. The fields are assigned
            // here rather than where they are declared.
            this.HeapMegabytes = new PlatformQDItem(ptemp);


            // A new FloatQDItem is created before changing the default, so MinimumPlayTime does
            // not share its template object with HeapMegabytes.
            ptemp = new Quickdata.Components.FloatQDItem();
            ptemp.DefaultValue = -1.0f;
            ptemp.Description = "Time (in seconds) this movie must play before it can be skipped. 0 means the movie can be skipped at any time. -1 means to use the default minimum time set up by the application. Use a very large value, such as 1000000, to prohibit skipping the movie. ";
            this.MinimumPlayTime = new PlatformQDItem(ptemp);

            MovieName.Description = "The name of the movie, without any path or file type. For example: \"EdgeIntro\".";
        }
    }

    /// <summary>
    /// Represents a .dataset file with the game level included. Used in .level.qd files,
    /// GameInfo.qd files, and others
    /// </summary>
    public class LevelItem : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// name is not edited or saved. ExportBinaryData sets it from the level file name.
        /// </summary>
        private Quickdata.Components.StringQDItem name = new Quickdata.Components.StringQDItem();
        /// <summary>
        /// levelFile supplies the level's name, the dataset name and a dataset resource.
        /// levelArtFile supplies the -Objects line.
        /// </summary>
        public Quickdata.Components.ResourceReferences.ObjectReference levelFile = new Quickdata.Components.ResourceReferences.ObjectReference();
        public Quickdata.Components.ResourceReferences.ObjectReference levelArtFile = new Quickdata.Components.ResourceReferences.ObjectReference();
        /// <summary>
        /// levelDataset is public and also exposed through Dataset. ExportBinaryData rewrites its
        /// name, its generate flag and its postamble on every export.
        /// </summary>
        public Quickdata.Components.DatasetMaker levelDataset = new Quickdata.Components.DatasetMaker();
        /// <summary>
        /// The -Objects line the last export put ahead of the dataset's postamble.
        /// </summary>
        private string objectsLine = "";
        /// <summary>
        /// Holds whether to generate a dataset. It is saved with the file but not exported, and its
        /// value is only copied into levelDataset.
        /// </summary>
        private Quickdata.Components.BoolQDItem generateDataset = new Quickdata.Components.BoolQDItem();
        private Quickdata.Components.ResourceReferences.QuickdataReferenceQDItem defaultSoundEnv = new Quickdata.Components.ResourceReferences.QuickdataReferenceQDItem();
        private MinimapData minimapData = new MinimapData();

        /// <summary>
        // All levels automatically get packed with the following extra dataset
        // HUD - fundamental and necessary for levels
        // Globals - global sounds, etc.
        // AIPopulations - AI populations that apparently are very handy in level-loading
        // DebugCommon - handy environmental assets that help us build bigger levels
        // LoadingScreen - we could make this level-specific
        // But they still do have a common dataset reference as shown here.
        /// </summary>
        private QDQC.ResourceReferences.QuickdataReferenceQDItem AppendExtraDataset = new QDQC.ResourceReferences.QuickdataReferenceQDItem();

        /// <summary>
        /// The constructor sets defaults and flags. The dataset fields are filled in later by
        /// ExportBinaryData.
        /// </summary>
        public LevelItem()
        {
            // The field cannot be edited and is not saved, because its value is always derived
            // from levelFile at export.
            name.Editable = false;
            name.Serialize = false;

            // No sound environment by default. The browse filter limits choices to .aev files.
            defaultSoundEnv.DefaultValue = "";
            defaultSoundEnv.FileFilter = "AudioEnvironment (*.aev)|*.aev";
            
            // Both level references are always included in the generated dataset.
            levelFile.IncludeInDataset = QDQC.DatasetMode.Always;
            levelArtFile.IncludeInDataset = QDQC.DatasetMode.Always;
            // generateDataset defaults to "True", so a new level generates its dataset.
            generateDataset.Serialize = true;
            generateDataset.Export = false;
            generateDataset.DefaultValue = "True";
            generateDataset.Description = "When 'true' a dataset will automatically be generated for the level.";

            // The postamble starts with a newline and a -datasets line. ExportBinaryData may put
            // an -Objects line in front of it.
            levelDataset.Postamble = "\n" + 
                                     "-datasets\\global.das";

            // The extra dataset reference is not exported itself. ExportBinaryData uses it by
            // calling the referenced resource's AppendExtraDataset with this level's DatasetMaker.
            AppendExtraDataset.HideChildData = true;
            AppendExtraDataset.IncludeInDataset = QDQC.DatasetMode.Always;
            // Export is off, but the programmatic value is still read at export time.
            AppendExtraDataset.Export = false;  // We still want to export the programmatic value for DatasetMaker
        }


        /// <summary>
        /// Provides access to this levels existing datasetMaker.
        /// </summary>
        public QDQC.DatasetMaker Dataset
        {
            get { return levelDataset; }
        }

        /// <summary>
        /// Order matters: name, dataset settings and the -Objects line are set first, then the
        /// extra dataset gets the prepared DatasetMaker, and the base export runs last so it sees
        /// every change.
        /// </summary>
        public override void ExportBinaryData(Quickdata.Export.ExportBuilder builder, Quickdata.Export.TypeReference typeReference)
        {
            // For a level file named Harbor.level, both name and DataSetName become "Harbor",
            // because only the last extension is removed.
            name.SetProgrammaticValue(System.IO.Path.GetFileNameWithoutExtension(levelFile.GetProgrammaticValueFileName()));

            levelDataset.DataSetName = System.IO.Path.GetFileNameWithoutExtension(levelFile.GetProgrammaticValueFileName());
            levelDataset.GenerateDataset = generateDataset.GetProgrammaticValue();
            // The level file is added on each export. Whether repeated additions are merged
            // depends on DatasetMaker.
            levelDataset.AddResource(levelFile);

			// The -Objects line goes ahead of the postamble. The one an earlier export of this item
			// put there is taken off first, so exporting the same item again does not repeat it.
			if( levelDataset.Postamble.StartsWith( objectsLine, System.StringComparison.Ordinal ) )
			{
				// With art file Dock.mb, the first export turns the postamble into "\n-Objects
				// Dock\n-datasets\\global.das". A second export first strips "\n-Objects Dock" and
				// then puts it back, so it appears only once. On the first export objectsLine is
				// empty, and stripping it changes nothing.
				levelDataset.Postamble = levelDataset.Postamble.Substring( objectsLine.Length );
			}
			// The field is cleared before the art check, so when the art reference is emptied the
			// old line is removed and not replaced.
			objectsLine = "";
			// If the postamble no longer begins with the recorded line, nothing was stripped
			// above, and a new line is still added in front.
			if( !string.IsNullOrEmpty( levelArtFile.GetProgrammaticValueFileName() ) )
			{
				string objectName = System.IO.Path.GetFileNameWithoutExtension(levelArtFile.GetProgrammaticValueFileName());
				objectsLine = "\n-Objects " + objectName;
				levelDataset.Postamble = objectsLine + levelDataset.Postamble;
			}

            // If the reference resolves to nothing, no extra data is appended and the export
            // continues.
            QDQC.QDComponent extraDataset = AppendExtraDataset.GetQDResource();
            if(extraDataset != null)
            {
                // Looks up a public method named AppendExtraDataset that takes exactly one
                // DatasetMaker. A referenced type without such a method is skipped without error.
                System.Reflection.MethodInfo appendExtraData = extraDataset.GetType().GetMethod("AppendExtraDataset", new System.Type[] { typeof(QDQC.DatasetMaker) } );
                // The invoked method receives the live levelDataset, so its changes are part of
                // what the base export writes.
                if (appendExtraData != null)
                {
                    // Do not export this reference's value because we call its function and send
                    // our dataset to it to build the Dataset correct
                    appendExtraData.Invoke(extraDataset, new object[] { levelDataset });
                }
            }

            // Now call the normal export base on myself (write to the export builder).
            base.ExportBinaryData(builder, typeReference);
        }
		
        /// <summary>
        /// Takes the base properties and then always sets WeakValue to false for this record.
        /// </summary>
        public override void GetProperties(out QDQC.EditableQDItemProperties properties, QDQC.IQDEditControlService service)
        {
            base.GetProperties(out properties, service);
            properties.WeakValue = false;
        }

        /// <summary>
        /// The displayed value is the level file name without its extension, the same value
        /// ExportBinaryData puts in name.
        /// </summary>
        public override string GetValue()
        {
            return System.IO.Path.GetFileNameWithoutExtension(levelFile.GetProgrammaticValueFileName());
        }
    }

    /// <summary>
    /// Defines a minimap image and location for a level.
    /// </summary>
    public class MinimapData : QDQC.RecordQDItem
    {
        /// <summary>
        /// The image for the minimap.
        /// </summary>
        private QDQC.ResourceReferences.TextureReferenceQDItem texture = new QDQC.ResourceReferences.TextureReferenceQDItem();
        
        /// <summary>
        /// The images offset from the center of the world.
        /// </summary>
        private Quickdata.Engine.Vector2DQDItem offset = new Quickdata.Engine.Vector2DQDItem();

        /// <summary>
        /// Only descriptions are set. The texture and offset have no defaults here.
        /// </summary>
        public MinimapData()
        {
            texture.Description = "The image for the minimap.";
            offset.Description = "The images offset from the center of the world.";
        }
    }

    /// <summary>
    /// A local file referencing an entire IK setup (head, arms, legs, etc.)
    /// </summary>
    [Project("IK", "Animations", ".eik", "IK Bone Sets (*.eik)|*.eik")]
    public class ik : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// ik is a table of ikboneset rows, with "tag" passed as the table's second argument.
        /// </summary>
        private Quickdata.Components.TableQDItem headbonetable = new Quickdata.Components.TableQDItem(new ikboneset(), "tag");
        
        /// <summary>
        /// The constructor sets nothing; all configuration is in the field initializer.
        /// </summary>
        public ik()
        {

        }
    }
}
