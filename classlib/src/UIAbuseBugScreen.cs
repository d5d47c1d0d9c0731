/*
 * Declares editor records for a bug and abuse reporting UI. A bug category list holds items that
 * each pair a GameText pointer with an id taken from "ReportTypes.bitenum". The screen record
 * references a Scaleform file, three quickdata files for bug categories, abuse categories and
 * abuse content, and one text pointer. When a dataset is built, the screen adds the Scaleform file
 * and the three quickdata references as resources, and it returns the same Scaleform item as its
 * screen reference. Every text pointer browses one localization file, resolved against the
 * workspace root.
 */
using System;
using System.Collections.Generic;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using sharedqdlib;

namespace classlib
{
	/// <summary>
	/// Description of UIBugCategoryItem.
	/// </summary>
	internal class UIBugCategoryItem : RecordQDItem
	{
		/// <summary>
		/// Points at a GameText entry. The constructor limits browsing to a single text file.
		/// </summary>
		PointerQDItem gameText = new PointerQDItem(typeof(GameText));
		#region Quickdata Members
		private EnumFromFileQDItem reportItemEnum = new EnumFromFileQDItem( "ReportTypes.bitenum", true );
		public UIBugCategoryItem()
		{
			gameText.Description = "String Key for the bug Category";
			// The path is resolved by RootPath.GetFullPath when the item is constructed, so it
			// depends on the workspace root at that moment.
			gameText.FilesToBrowse = new string[] 
			{ 
					Quickdata.Workspace.RootPath.GetFullPath(@"data\contra\qdata\localization\text_common.qd")
			};

			reportItemEnum.Description = "EnumerationID for this category.";
		}

		#endregion
	}

	/// <summary>
	/// Description of UIBugCategoryList.
	/// </summary>
	[Quickdata.ProjectAttribute("UIBugCategory", "Scaleform", ".qui", "UI Bug Category (*.qui)|*.qui")]
	internal class UIBugCategoryList : RecordQDItem
	{
		#region Quickdata Members
		/// <summary>
		/// Each entry is a UIBugCategoryItem built from this template.
		/// </summary>
		private VectorQDItem bugCategoryKeys = new VectorQDItem( new UIBugCategoryItem() );
		PointerQDItem defaultText = new PointerQDItem(typeof(GameText));
		public UIBugCategoryList() : base()
		{
			bugCategoryKeys.Description = "Report Items List";
			
			defaultText.Description = "String Key for the bug Category";
			defaultText.FilesToBrowse = new string[] 
			{ 
				Quickdata.Workspace.RootPath.GetFullPath(@"data\contra\qdata\localization\text_common.qd")
			};
		}

		#endregion
	}

	/// <summary>
	/// Description of UIAbuseBugScreen.
	/// </summary>
	[Quickdata.ProjectAttribute("UIAbuseBugScreen", "Scaleform", ".qui", "UI AbuseBug Screen(*.qui)|*.qui")]
	internal class UIAbuseBugScreen : ScaleformScreenBase
	{
		#region Quickdata Members
		private ScaleformReferenceQDItem AbuseUIScreen      = new ScaleformReferenceQDItem();
		/// <summary>
		/// These three references pass no type to their constructor, unlike typed references such
		/// as EffectsList.DefaultTable. The constructor gives each the "*.qui" filter and
		/// HideChildData.
		/// </summary>
		private QuickdataReferenceQDItem BugCategories = new QuickdataReferenceQDItem();
		private QuickdataReferenceQDItem AbuseContent = new QuickdataReferenceQDItem();
		private QuickdataReferenceQDItem AbuseCategories = new QuickdataReferenceQDItem();
		PointerQDItem EnterAbusivePlayerText = new PointerQDItem(typeof(GameText));

		public UIAbuseBugScreen() : base()
		{
            AbuseUIScreen.Description = "Scaleform file for the AbuseUI Screen.";

            this.BugCategories.Description = "Quickdata that has all the Bug Categories in it.";
            this.BugCategories.FileFilter = "UIBugList (*.qui)|*.qui";
            this.BugCategories.HideChildData = true;

            this.AbuseCategories.Description = "Quickdata that has all the Abuse Categories in it.";
            this.AbuseCategories.FileFilter = "UIBugList (*.qui)|*.qui";
            this.AbuseCategories.HideChildData = true;

            this.AbuseContent.Description = "Quickdata that has all the Abuse Content in it";
            this.AbuseContent.FileFilter = "UIBugList (*.qui)|*.qui";
            this.AbuseContent.HideChildData = true;

			EnterAbusivePlayerText.Description = "String Key for the bug Category";
			EnterAbusivePlayerText.FilesToBrowse = new string[] 
			{ 
				Quickdata.Workspace.RootPath.GetFullPath(@"data\contra\qdata\localization\text_common.qd")
			};
		}

        /// <summary>
        /// Adds the Scaleform file and the three referenced quickdata files to the dataset, in this
        /// order.
        /// </summary>
        public override void AppendExtraDataset( DatasetMaker dataset )
        {
			dataset.AddResource(AbuseUIScreen);
            dataset.AddResource(BugCategories);
            dataset.AddResource(AbuseContent);
            dataset.AddResource(AbuseCategories);
        }

        /// <summary>
        /// Returns the same AbuseUIScreen item that AppendExtraDataset adds, so the screen
        /// reference and the dataset resource agree.
        /// </summary>
        public override ScaleformReferenceQDItem GetScaleformReference()
        {
            return AbuseUIScreen;
        }

		#endregion
	}

}
