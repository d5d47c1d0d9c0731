using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.QDUtilities;
using Quickdata.Assertions;


namespace classlib
{
	/// <summary>
	/// A list of references to things that can be equipped.
	/// </summary>
	[Project("EquipmentList", "Equipment", ".qd", "EquipmentList (*.qd)|*.qd", null)]
	public class EquipmentList : RecordQDItem
	{
        /// <summary>
        /// A list of references restricted to EquipmentBase data.
        /// </summary>
        VectorQDItem Equipment = new VectorQDItem( new QuickdataReferenceQDItem() );

        public EquipmentList(  ) : base(  )
		{
			(Equipment.ChildTemplate as QuickdataReferenceQDItem).QuickdataType = typeof( EquipmentBase );
        }
	}
}
