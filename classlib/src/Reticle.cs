/*
 * Describes reticle appearance. ReticleData is the type the payload part's ReticleQData reference
 * is typed to, and it wraps a ReticleClass union whose members are four reticle shapes. Each shape
 * is a record of texture references for its pieces: four tines for the cross, four corners for the
 * square brackets, left and right textures for the open circle, and one texture for the fixed
 * reticle.
 */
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
		"Bro Reticle Data", 
		"Weapons", 
		".qd", 
		"Bro Reticle Quickdata (*.qd)|*.qd")
	]
	public class ReticleData : RecordQDItem
	{
		private ReticleClass reticleClass = new ReticleClass();
		
		public ReticleData()
		{
			reticleClass.Description = "Defines what type of reticle to use.";
		}
	}

	/// <summary>
	/// The four shape fields are the members of this union.
	/// </summary>
	public class ReticleClass : UnionQDItem
	{
		private CrossReticle crossReticle = new CrossReticle();
		private SquareBracketReticle squareBracketReticle = new SquareBracketReticle();
		private OpenCircleReticle openCircleReticle = new OpenCircleReticle();
		private FixedReticle fixedReticle = new FixedReticle();

		public ReticleClass()
		{
		}
	}

	public class CrossReticle : RecordQDItem
	{
		private TextureReferenceQDItem topTexture = new TextureReferenceQDItem();
		private TextureReferenceQDItem bottomTexture = new TextureReferenceQDItem();
		private TextureReferenceQDItem leftTexture = new TextureReferenceQDItem();
		private TextureReferenceQDItem rightTexture = new TextureReferenceQDItem();
		
		public CrossReticle()
		{
			topTexture.Description = "Used for the top tines.";
			leftTexture.Description = "Used for the left tines.";
			rightTexture.Description = "Used for the right tines.";
			bottomTexture.Description = "Used for the bottom tines.";
		}
	}

	/// <summary>
	/// Unlike CrossReticle, the bracket, circle and fixed shapes set no descriptions on their
	/// textures.
	/// </summary>
	public class SquareBracketReticle : RecordQDItem
	{
		private TextureReferenceQDItem topLeftTexture = new TextureReferenceQDItem();
		private TextureReferenceQDItem topRightTexture = new TextureReferenceQDItem();
		private TextureReferenceQDItem bottomLeftTexture = new TextureReferenceQDItem();
		private TextureReferenceQDItem bottomRightTexture = new TextureReferenceQDItem();

		public SquareBracketReticle()
		{
		}
	}

	public class OpenCircleReticle : RecordQDItem
	{
		private TextureReferenceQDItem leftTexture = new TextureReferenceQDItem();
		private TextureReferenceQDItem rightTexture = new TextureReferenceQDItem();

		public OpenCircleReticle()
		{
		}
	}
	
	public class FixedReticle : RecordQDItem
	{
		private TextureReferenceQDItem texture = new TextureReferenceQDItem();
		
		public FixedReticle()
		{
		}
	}
}
