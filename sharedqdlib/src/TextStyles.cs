/*
 * Defines a text-styles file type holding a table of TextStyle rows; the constructor casts the
 * table's child template back to TextStyle to give each row its description.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
    [ProjectAttribute( "Texts Styles", "Text", ".qd", "Texts Styles(*.qd)|*.qd" )]
    public class TextStyles : RecordQDItem
    {
        private TableQDItem vTextStyle = new TableQDItem( new TextStyle(), "Name" );

        public  TextStyles()
        {
            this.vTextStyle.Description    = "Reference table for text styles used by the game.";
            ( (TextStyle)this.vTextStyle.ChildTemplate ).Description = "Text style used by the game.";
        }
    }
}
