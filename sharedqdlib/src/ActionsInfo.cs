/*
 * Describes an action record with two enum choices read from the same ActionType.enum file and a
 * table of action file references. Only the Action enum is exposed, and GetAction hands back the
 * field itself rather than its value.
 */
using System;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
    public class ActionsInfo : RecordQDItem
    {
        private EnumFromFileQDItem Action = new EnumFromFileQDItem(@"ActionType.enum", true);
        private EnumFromFileQDItem Response = new EnumFromFileQDItem(@"ActionType.enum", true);
        private TableQDItem Action_files = new TableQDItem(new ActionReferenceQDItem());

        public ActionsInfo()
        {
            this.Action.Description = "Classifies all the action files as being candidates for this action..";
            this.Response.Description = "The type of actions to check against targets, to see if they have their own special-case responses to the Action.";
        }

        public EnumFromFileQDItem GetAction()
        {
            return this.Action;
        }
    }
}
