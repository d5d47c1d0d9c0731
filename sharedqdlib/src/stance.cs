/*
 * Defines the stance data for animated characters. A Stance record gathers locomotion animation
 * vectors, transition and event tables, head-tracking layers and a locomotion plane. The
 * constructor binds the plane to the interpAnims vector through the Root setters, which pass that
 * container down to the plane's idle pointer, its line template and each line's point template.
 * Those local pointers are saved but not exported. Instead, at export, LocoMotoPlane and
 * LocoMotorAnimPoint search the root vector for the pointed-to LocoAnim and write its position
 * into an unsaved integer field. Clone overrides push the root back through the setters so copies
 * stay bound.
 */
using System;
using Quickdata;
using Quickdata.Components;
using Quickdata.Export;
using Quickdata.Engine;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
	[ProjectAttribute("Stance", "Animations", ".qd", "Stance File(*.qd|*.qd")]
	public class Stance : RecordQDItem
	{
		public Stance()
		{
			// Binding the plane's root to interpAnims points its idle pointer and its line and
			// point templates at that vector, so exported indexes are positions in it.
			locoMotorPlane.Root = interpAnims;
			locoMotorPlane.Description = "Animation plane used to animation for locomoting";
			transitionAnimationTable.Description = "The table of transition animations.";
			stanceName.Description = "The name of this stance";
			stanceType.Description = "Lets the object know what type of stance to use.";
			userAnims.Description = "Vector of LocoAnim structures.  Make sure the code's enum matches the order in this list.";
			interpAnims.Description = "Vector of LocoAnim structures.  Make sure the code's enum matches the order in this list.";
			extraAnimLayers.Description = "Any layered animations that you want to play after the accumulation track.";
		}

		private EnumFromFileQDItem stanceType = new EnumFromFileQDItem("data\\gamebase\\enumerations\\stancetype.enum");
		private FootIKData footIKData = new FootIKData();
		private VectorQDItem userAnims = new VectorQDItem(new LocoAnim());
		/// <summary>
		/// Each LocoLine carries its own interpAnims vector, separate from the stance's vector that
		/// the plane is bound to.
		/// </summary>
		private VectorQDItem locoLines = new VectorQDItem(new LocoLine());
		private VectorQDItem headTrackAnims = new VectorQDItem(new HeadTrackLayer());
		private LocoEventTable conditionalAnims = new LocoEventTable();
		/// <summary>
		/// Transition rows are keyed by their animName field.
		/// </summary>
		private TableQDItem transitionAnimationTable = new TableQDItem(new LocoTransitionAnim(), "animName");
		private StringQDItem stanceName = new StringQDItem();
		/// <summary>
		/// Order matters here: exported point and idle indexes are positions in this vector, so
		/// reordering it changes them even when the pointers are unchanged.
		/// </summary>
		private VectorQDItem interpAnims = new VectorQDItem(new LocoAnim());
		private VectorQDItem extraAnimLayers = new VectorQDItem(new Quickdata.Components.ResourceReferences.AnimReferenceQDItem());
		private LocoMotoPlane locoMotorPlane = new LocoMotoPlane();
	}

	public class LocoLine : RecordQDItem
	{
		public LocoLine()
		{
			normalizedLineAngle.Description = "The delta heading of this line, from the NPC's heading divided by Pi";
			normalizedLineAngle.DefaultValue = 0.0;
			interpAnims.Description = "Vector of LocoAnim structures.  Make sure the code's enum matches the order in this list.";
		}

		private VectorQDItem interpAnims = new VectorQDItem(new LocoAnim());
		private FloatQDItem normalizedLineAngle = new FloatQDItem();
	}

	/// <summary>
	/// Describes one transition animation: the phases and speeds it connects, the turn it performs,
	/// and the frame range, including the frame where blending back into locomotion starts.
	/// </summary>
	public class LocoTransitionAnim : RecordQDItem
	{
		public LocoTransitionAnim()
		{
			animName.Description = "Name of the animation to be played by this locomotor item";
			beginPhase.Description = "The phase this animation begins in";
			turnDegreesExact.DefaultValue = 0.0;
			turnDegreesExact.Description = "The amount this animation turns the character.";
			turnDegreesMin.DefaultValue = 0.0;
			turnDegreesMin.Description = "The min angle delta to use this animation.";
			turnDegreesMax.DefaultValue = 0.0;
			turnDegreesMax.Description = "The min angle delta to use this animation.";
			// Bool defaults are given as strings, as in the other records here.
			isRightTurn.DefaultValue = "False";
			isRightTurn.Description = "True if this is a turn animation, and that animation turns the character to the right";
			previousSpeed.Description = "The speed of the character when entering the animation";
			currentSpeed.Description = "The speed of the character when exiting the animation";
			endPhase.Description = "The phase the locomotion will need to be in when the animation is finished.";
			firstFrameNumber.DefaultValue = 0.0;
			firstFrameNumber.Description = "The first frame of the animation";
			lastFrameNumber.DefaultValue = 0.0;
			lastFrameNumber.Description = "The last frame of the animation";
			beginBlendOutFrameNumber.DefaultValue = 0.0;
			beginBlendOutFrameNumber.Description = "The frame where we need to start blending back into locomotion.  Usually coincides with a specific phase of the animation [LFF,RFF,LFX,RFX]";
		}

		private Quickdata.Components.ResourceReferences.AnimReferenceQDItem animName = new Quickdata.Components.ResourceReferences.AnimReferenceQDItem();
		private EnumFromFileQDItem beginPhase = new EnumFromFileQDItem("data\\gamebase\\enumerations\\LocoPhase.enum", false, true);
		private EnumFromFileQDItem endPhase = new EnumFromFileQDItem("data\\gamebase\\enumerations\\LocoPhase.enum", false, true);
		private FloatQDItem turnDegreesMin = new FloatQDItem();
		private FloatQDItem turnDegreesMax = new FloatQDItem();
		private FloatQDItem turnDegreesExact = new FloatQDItem();
		private BoolQDItem isRightTurn = new BoolQDItem();
		private EnumFromFileQDItem previousSpeed = new EnumFromFileQDItem("data\\gamebase\\enumerations\\approachspeeds.enum", false, true);
		private EnumFromFileQDItem currentSpeed = new EnumFromFileQDItem("data\\gamebase\\enumerations\\approachspeeds.enum", false, true);
		private FloatQDItem firstFrameNumber = new FloatQDItem();
		private FloatQDItem lastFrameNumber = new FloatQDItem();
		private FloatQDItem beginBlendOutFrameNumber = new FloatQDItem();
	}

	/// <summary>
	/// One animation entry used by the stance vectors and addressed by the plane's local pointers.
	/// Its position in interpAnims is what export writes as an index.
	/// </summary>
	public class LocoAnim : RecordQDItem
	{
		public LocoAnim()
		{
			registeredSpeed.DefaultValue = "None";
			registeredSpeed.Description = "The approach speed type for this animation.  These are only necessary on the center (Forward) line";
			animName.Description = "Name of the animation to be played by this locomotor item";
			playbackSpeed.DefaultValue = 1.0;
			phaseOffset.DefaultValue = 0.0;
			idleOffset.DefaultValue = 0.0;
		}

		private Quickdata.Components.ResourceReferences.AnimReferenceQDItem animName = new Quickdata.Components.ResourceReferences.AnimReferenceQDItem();
		private EnumFromFileQDItem registeredSpeed = new EnumFromFileQDItem("data\\gamebase\\enumerations\\approachspeeds.enum", false, true);
		private FloatQDItem playbackSpeed = new FloatQDItem();
		private FloatQDItem phaseOffset = new FloatQDItem();
		private FloatQDItem idleOffset = new FloatQDItem();
	}

	public class HeadTrackLayer : RecordQDItem
	{
		public HeadTrackLayer()
		{
			animName.Description = "Name of the animation to be played by this locomotor item";
			pitch.DefaultValue = 0.0;
			// The heading window defaults to 90 degrees either side, a 180 degree span in total.
			minHeading.DefaultValue = -90.0;
			maxHeading.DefaultValue = 90.0;
		}

		private Quickdata.Components.ResourceReferences.AnimReferenceQDItem animName = new Quickdata.Components.ResourceReferences.AnimReferenceQDItem();
		private FloatQDItem pitch = new FloatQDItem();
		private FloatQDItem minHeading = new FloatQDItem();
		private FloatQDItem maxHeading = new FloatQDItem();
	}

	public class LocoEventAnim : RecordQDItem
	{
		public LocoEventAnim()
		{
			eventAnimType.Description = "Condition animation in which the animation is played";
		}

		/// <summary>
		/// The private enum supplies the value names offered by eventAnimType, and the table in
		/// LocoEventTable keys its rows on that field.
		/// </summary>
		private enum EventAnimType
		{
			RunStopLFF,
			RunStopRFF,
			IdleTurn180,
			IdleTurn90Right,
			IdleTurn90Left
		}

		private EnumQDItem eventAnimType = new EnumQDItem(typeof(EventAnimType));
		private Quickdata.Components.ResourceReferences.AnimReferenceQDItem anim = new Quickdata.Components.ResourceReferences.AnimReferenceQDItem();
	}

	public class LocoEventLayer : RecordQDItem
	{
		public LocoEventLayer()
		{
			eventLayerType.Description = "Condition in which the layer is played";
		}

		/// <summary>
		/// Only the two lean conditions are available for layers.
		/// </summary>
		private enum EventLayerType
		{
			RunLeanLeft,
			RunLeanRight
		}

		private EnumQDItem eventLayerType = new EnumQDItem(typeof(EventLayerType));
		private Quickdata.Components.ResourceReferences.AnimReferenceQDItem anim = new Quickdata.Components.ResourceReferences.AnimReferenceQDItem();
	}

	public class LocoEventTable : RecordQDItem
	{
		/// <summary>
		/// Both tables key their rows on the enum field, so entries are looked up by event or layer
		/// type.
		/// </summary>
		private TableQDItem eventAnimTable = new TableQDItem(new LocoEventAnim(), "eventAnimType");
		private TableQDItem eventLayerTable = new TableQDItem(new LocoEventLayer(), "eventLayerType");
	}

    /// <summary>
    /// Holds the lines of an animation plane and the idle animation choice; both resolve local
    /// pointers against the container given through Root.
    /// </summary>
    public class LocoMotoPlane : RecordQDItem
    {

        public LocoMotoPlane()
        {
            Lines.Description = "This table contains all the locomotor lines that make up an animation plane.";
            IdleAnimation.Description = "Which animation do we want as our idle animation";
            // The idle pointer is saved but not exported. The integer index below is exported
            // instead, and it is neither saved nor editable because export recomputes it.
            IdleAnimation.Export = false;
            IdleAnimationIndex.Description = "Index of interpolated animation";
            IdleAnimationIndex.Serialize = false;
            IdleAnimationIndex.Editable = false;
        }

        [CodeUse]
        private IQDContainer m_root;


        /// <summary>
        /// Setting the root also sets it on the line table's child template, which passes it on to
        /// that template's point template.
        /// </summary>
        public IQDContainer Root
        {
            set
            {
                IdleAnimation.Root = value;
                ((LocoMototAnimLine)Lines.ChildTemplate).Root = value;
                m_root = value;
            }
        }


        private LocalPointerQDItem IdleAnimation = new LocalPointerQDItem(typeof(LocoAnim));
        private TableQDItem Lines = new TableQDItem(new LocoMototAnimLine(), "Value");

        // only used for export
        private IntQDItem IdleAnimationIndex = new IntQDItem();

        public override object Clone()
        {
            // The root is pushed through the setter so the copy's idle pointer and line template
            // are bound to the same container as the original.
            LocoMotoPlane plane = (LocoMotoPlane)base.Clone();
            plane.Root = m_root;
            return plane;
        }


        /// <summary>
        /// With no lines, the idle index is not searched for and no warning is sent. Otherwise the
        /// root must be a VectorQDItem, or a warning is sent and the index is left unchanged.
        /// </summary>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {

            // Solve for the index first, and then do the exporting.
            if(Lines.Count > 0)
            {
                VectorQDItem vectorRoot = m_root as VectorQDItem;
                if(vectorRoot != null)
                {
                    bool found = false;
                    int currentIndex = 0;
                    // Scans the root vector, matching the idle pointer's target by reference. With
                    // interpAnims holding walk, jog and run and the pointer on jog, the loop stops
                    // at index 1.
                    foreach(object item in vectorRoot)
                    {
                        if(item == IdleAnimation.GetReferencedComponent())
                        {
                            IdleAnimationIndex.SetProgrammaticValue((long)currentIndex);
                            found = true;
                            break;
                        }
                        currentIndex++;
                    }
                    if(!found)
                    {
                        // A target missing from the vector only warns; export still continues with
                        // whatever index was last stored.
                        builder.SendExportWarning(this, new QDEventArgs("Unable to set index for animation.", this.GetLocation(), QDEventArgs.EventKind.Warning));
                    }
                }
                else
                {
                    builder.SendExportWarning(this, new QDEventArgs("Unable to get index for animation, root not set.", this.GetLocation(), QDEventArgs.EventKind.Warning));
                }
            }

            base.ExportBinaryData(builder, typeReference);
        }
    }

    /// <summary>
    /// One line of the plane, keyed by its normalized angle Value and holding a table of points
    /// keyed by their own Value.
    /// </summary>
    public class LocoMototAnimLine : RecordQDItem
    {
        public LocoMototAnimLine()
        {
            Points.Description = "This table contains a collection of animation points that make up this line.";
            Value.Description = "Angle at which this animations corresponds, normalized. (from -1 to 1)";
            IdleOffset.Description = "Animation phase offset from idle";
        }

        [CodeUse]
        private IQDContainer m_root;

        public IQDContainer Root
        {
            set
            {
                // The point table's child template receives the same root so its animation pointer
                // resolves into the same vector.
                m_root = value;
                ((LocoMotorAnimPoint)Points.ChildTemplate).Root = value;
            }
        }


        FloatQDItem Value = new FloatQDItem();
        TableQDItem Points = new TableQDItem(new LocoMotorAnimPoint(), "Value");
        FloatQDItem IdleOffset = new FloatQDItem();

        public override object Clone()
        {
            LocoMototAnimLine line = (LocoMototAnimLine)base.Clone();
            // Re-applies the root through the setter so the copy's point template is bound like
            // the original's.
            line.Root = m_root;
            return line;
        }
    }



    /// <summary>
    /// One point on a line: a position along the line, and an animation pointer that export turns
    /// into an index in the root vector.
    /// </summary>
    public class LocoMotorAnimPoint : RecordQDItem
    {
        LocalPointerQDItem Animation = new LocalPointerQDItem(typeof(LocoAnim));

        public LocoMotorAnimPoint()
        {
            Value.Description = "Where along the intensity line to play this animation.";
            Animation.Description = "Interpolated animation to define the data point.";
            // As in the plane, the pointer is not exported; the unsaved, read-only Index field
            // carries the animation's position instead.
            Animation.Export = false;
            Index.Serialize = false;
            Index.Editable = false;
        }

        [CodeUse]
        private IQDContainer m_root;

        FloatQDItem Value = new FloatQDItem();

        public IQDContainer Root
        {
            set
            {
                m_root = value;
                Animation.Root = value;
            }
        }

        IntQDItem Index = new IntQDItem();

        public override void  ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            double val = Value.GetProgrammaticValue();
            // Out-of-range positions such as 1.2 or -0.1 only raise a warning, and the point is
            // still exported with that value.
            if(val < 0 || val > 1)
            {
                builder.SendExportWarning(this, new QDEventArgs("value is out of range must be between 0 and 1.", this.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            // Solve for the index of the animation in the vector.
            VectorQDItem vectorRoot = m_root as VectorQDItem;
            // A root that is unset or not a VectorQDItem gives a warning and leaves Index
            // unchanged.
            if(vectorRoot != null)
            {
                bool found = false;
                int currentIndex = 0;
                // This is the same linear search as the plane's idle lookup: the first item
                // identical to the pointer's target gives the index, and a miss warns without
                // stopping export.
                foreach(object item in vectorRoot)
                {
                    if(item == Animation.GetReferencedComponent())
                    {
                        Index.SetProgrammaticValue((long)currentIndex);
                        found = true;
                        break;
                    }
                    currentIndex++;
                }
                if(!found)
                {
                    builder.SendExportWarning(this, new QDEventArgs("Unable to set index for animation.", this.GetLocation(), QDEventArgs.EventKind.Warning));
                }
            }
            else
            {
                builder.SendExportWarning(this, new QDEventArgs("Unable to get index for animation, root not set.", this.GetLocation(), QDEventArgs.EventKind.Warning));
            }

            base.ExportBinaryData(builder, typeReference);
        }

        public override object Clone()
        {
            LocoMotorAnimPoint point = (LocoMotorAnimPoint)base.Clone();
            // Rebinds the copy's animation pointer through the setter to the original's root.
            point.Root = m_root;
            return point;
        }
    }

}
