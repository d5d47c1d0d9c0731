/*
 * Defines a particle finder record that holds a name and a table of particle entries. Each entry
 * pairs a name with a particle effect reference, an object reference and a lifetime. The export
 * override adds nothing of its own and passes straight to the base record.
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
	public class ParticleItem : RecordQDItem
	{
		private StringQDItem name = new StringQDItem();
		private ParticleEffectReferenceQDItem pclFile = new ParticleEffectReferenceQDItem();
		private ObjectReference objFile = new ObjectReference();
		private FloatQDItem lifetime = new FloatQDItem();
		
		public ParticleItem() : base()
		{
			// The default is 10 seconds; per the description, 0 or any negative value means the
			// object is never removed.
			lifetime.DefaultValue = 10;
			lifetime.Description = "The lifetime of the object in seconds.  Set to a value <= 0 for infinite.";
		}
		
	}

	[Project(
		"Particle Finder", 
		"General", 
		".qd", 
		"Particle Finder (*.qd)|*.qd")
	]
	public class ParticleFinder : RecordQDItem
	{
		private StringQDItem name = new StringQDItem();
		/// <summary>
		/// Unlike the craft part tables, this table is built with no key column name.
		/// </summary>
		private TableQDItem particles = new TableQDItem(new ParticleItem());

		public ParticleFinder()
		{
			name.Description = "Matches particle effects with game strings";
		}

		public override void ExportBinaryData(Quickdata.Export.ExportBuilder builder, Quickdata.Export.TypeReference typeReference)
		{
			base.ExportBinaryData (builder, typeReference);
		}
	}
}
