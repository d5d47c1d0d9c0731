/*
 * Defines a credits table record that holds an ordered vector of credit lines. Each line holds
 * localized text, a style name from CreditsStyle.enum that defaults to Normal, and a logo texture
 * reference.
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
	[Project(
		"CreditsTable", 
		"CreditsTable", 
		".qd", 
		"CreditsTable (*.qd)|*.qd")
	]
	public class Credits : RecordQDItem
	{
		private VectorQDItem vCreditLines = new VectorQDItem(new CreditLine());
		public Credits()
		{
			vCreditLines.Description = "Vector of credit lines.";
		}
	}

	public class CreditLine : RecordQDItem
	{
		private LocalizedStringQDItem Text = new LocalizedStringQDItem();
		/// <summary>
		/// Style names come from CreditsStyle.enum, and the default "Normal" has to be one of them.
		/// </summary>
		private EnumFromFileQDItem TextFieldType = new EnumFromFileQDItem("CreditsStyle.enum", true);
		private TextureReferenceQDItem LogoTexture = new TextureReferenceQDItem();

		public CreditLine()
		{
			TextFieldType.DefaultValue = "Normal";
			TextFieldType.Description = "Type of Textfield for this entry.";
			LogoTexture.Description = "Reference to the texture to be used for this logo.";
			Text.Description = "Text to be displayed.";
		}
	}
}
