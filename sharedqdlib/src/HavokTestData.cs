/*
 * Holds a list of object references for physics tests and feeds them into a dataset build.
 * AddResourcesToDataset passes each entry's objectResource to the maker in list order. An empty
 * list adds nothing, and foreach casts every element to ObjectItem.
 */
using System;
using Quickdata;
using Quickdata.Components;
using Quickdata.Engine;

namespace sharedqdlib
{
	public class HavokTestData : RecordQDItem
	{
        VectorQDItem havokTestObjects = new VectorQDItem(new ObjectItem());
        
        public HavokTestData() : base()
        {
            havokTestObjects.Description = "An array of havok test objects( should be non fixed types)";
            ((ObjectItem)havokTestObjects.ChildTemplate).Description = "A reference to an Object containing havok data.";
        }
        public void AddResourcesToDataset(DatasetMaker maker)
        {
            foreach (ObjectItem item in havokTestObjects)
            {
                maker.AddResource(item.objectResource);
            }           
        }
	}
}
