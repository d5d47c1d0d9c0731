/*
 * Holds the fields and export checks shared by craft part record types. Subtypes add their own
 * fields and supply a slot name and context labels through two virtual methods. On export, the
 * part first checks that the global craft part table lists it. It then fills the hidden Slot value
 * from GetSlotType and checks the unlock key file and the alternate chassis entries. Only after
 * that does the base record write its fields. The user-tweak record reads its two context labels
 * back from this part through GenerateRunTimeComment.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.ComponentDelegates;
using Quickdata.UIEvents;
using Quickdata.Workspace;
using Quickdata.Main;
using Quickdata.Languages;
using Quickdata.Attributes;
using Quickdata.Engine;

namespace classlib
{
	public class CraftPartBase : RecordQDItem, EnumFromFileQDItem.RunTimeComment
	{
		public QuickdataReferenceQDItem UnlockKey = new QuickdataReferenceQDItem(typeof(CraftPartKey));
		/// <summary>
		/// Points at the craft part global table only so that export can check membership. It is
		/// not editable, saved or exported, so it keeps the default path set in the constructor.
		/// </summary>
		private QuickdataReferenceQDItem RootTable = new QuickdataReferenceQDItem();
		public EnumFromFileQDItem DisableForChasis = new EnumFromFileQDItem("CraftPartChassisType.enum", true);
		private TableQDItem AlternateParts = new TableQDItem(new CraftPartChasisSwap(), "Chasis");
		private TableQDItem PayloadModelOverride = new TableQDItem(new CraftPartModelOverride(), "PayloadType");
		private TableQDItem CharacterAnimations = new TableQDItem(new CraftPartCharacterAnimation(), "AnimationType");
		private QuickdataReferenceQDItem ShaderEffect = new QuickdataReferenceQDItem(typeof(CraftPartShaderEffectAttribute));
		private StringQDItem ChallengeUnlock = new StringQDItem();
		private CraftPartDesignerTuning DesignerTuning = new CraftPartDesignerTuning();
		
		private CraftPartInGameVisual InGameVisual = new CraftPartInGameVisual();
		private CraftPartHudVisual HudData = new CraftPartHudVisual();
		/// <summary>
		/// Slot is neither saved nor editable; ExportBinaryData fills it from GetSlotType on every
		/// export.
		/// </summary>
		private EnumFromFileQDItem Slot = new EnumFromFileQDItem("WeaponSlots.enum", true);
		public StringQDItem PartName = new StringQDItem();
		private StringQDItem PartDescription = new StringQDItem();
		private CraftPartUserTweak UserTweak = new CraftPartUserTweak();
		private Vector3DQDItem ExtraMuzzleOffset = new Vector3DQDItem();
		
		public CraftPartBase()
		{
			UnlockKey.HideChildData = true;
			RootTable.Editable = false;
			RootTable.Serialize = false;
			RootTable.Export = false;
			RootTable.DefaultValue = RootPath.GetFullPath("data\\contra\\qdata\\craftpart\\craftpart_globaltable.qd");
			// Flags lets several chassis types be chosen at once, and export reads the combined
			// choice as one uint bit mask.
			DisableForChasis.Flags = true;
			Slot.Serialize = false;
			Slot.Editable = false;
			// Registers this part as the source of the user tweak's run-time comments, which
			// GenerateRunTimeComment answers.
			UserTweak.SetDynamicComments(this);
			ChallengeUnlock.ExportType = StringQDItem.ExportAs.KEY_STRING;
		}

		public override void ExportBinaryData(Quickdata.Export.ExportBuilder builder, Quickdata.Export.TypeReference typeReference)
		{	
			// Check that I am in the Global Table!
			CraftPartGlobalTable gt = RootTable.GetQDResource() as CraftPartGlobalTable;
			// A missing entry raises only a warning, and export goes on.
			if (!gt.Contains(this))
			{
				builder.SendExportWarning(this, new QDEventArgs(" is not a part of the global table, it must added to the global table or remove all references!", GetLocation(), QDEventArgs.EventKind.WARNING));
			}
			// This is set before base.ExportBinaryData so the record is written with the subtype's
			// slot name. A subtype without a GetSlotType override makes export throw here.
			Slot.SetProgrammaticValue(GetSlotType());
			
			uint forbiddenChasis = DisableForChasis.GetBinaryExportedValue(null);
			uint mandatoryChasis = forbiddenChasis;
			
			// The unlock-key check runs once per export, whether or not the part has alternates.
			if (!string.IsNullOrEmpty(UnlockKey.FullFileName))
			{
				// Registers the unlock key file as a dependency of this export, then warns if that
				// key file does not list this part's file name.
				builder.AddFileDependency(UnlockKey.FullFileName);
				if (!(UnlockKey.GetQDResource() as CraftPartKey).ContainsKey(GetLocation().Filename))
				{
					builder.SendExportWarning(this, new QDEventArgs("\"" + UnlockKey.FullFileName + "\" is missing reference to \"" + GetLocation().Filename + "\"", GetLocation(), QDEventArgs.EventKind.WARNING));
				}
			}

			foreach (CraftPartChasisSwap item in AlternateParts)
			{
				item.ValidateType(builder, this);
				
				// An alternate entry must share at least one chassis bit with DisableForChasis, or
				// a warning is raised. With disabled bits 0101, an alternate for 0010 gives 0 and
				// warns, while an alternate for 0100 gives 0100 and passes.
				if ((item.Chasis.GetBinaryExportedValue(null) & mandatoryChasis) == 0)
				{
					
					builder.SendExportWarning(this, new QDEventArgs("Alternate support for non Alternate Part", GetLocation(), QDEventArgs.EventKind.WARNING));					
				}
				forbiddenChasis &= ~item.Chasis.GetBinaryExportedValue(null);
			}
			
			base.ExportBinaryData (builder, typeReference);
		}

		protected virtual string GetSlotType()
		{
			throw new Exception("Undefined Slot type");
		}

		/// <summary>
		/// These are the default labels for the two user-tweak contexts; subtypes override this to
		/// name a context that applies to them.
		/// </summary>
		protected virtual void GetContextNames(out string context1, out string context2)
		{
			context1 = "Does nothing in this context!";
			context2 = "Does nothing in this context!";
		}

		/// <summary>
		/// Hands the dataset maker to the HUD visual first, then to the in-game visual.
		/// </summary>
		public void ExtractUIDataSet(DatasetMaker dsMaker)
		{
			HudData.ExtractUIDataSet(dsMaker);
			InGameVisual.ExtractUIDataSet(dsMaker);
		}

		#region RunTimeComments Members

		/// <summary>
		/// For USRTWK_Context1 or USRTWK_Context2, sets comment to the matching label from
		/// GetContextNames and returns true. Any other identifier returns false and leaves comment
		/// as it was.
		/// </summary>
		public bool GenerateRunTimeComment(string identifier, ref string comment)
		{
			bool result = false;
			string context1;
			string context2;

			GetContextNames(out context1, out context2);
			
			if (identifier == "USRTWK_Context1")
			{
				comment = context1;
				result = true;
			}
			else if( identifier == "USRTWK_Context2")
			{
				comment = context2;
				result = true;
			}
			
			return result;
		}
		#endregion
	}
}
