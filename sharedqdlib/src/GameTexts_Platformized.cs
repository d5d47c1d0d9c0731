/*
 * Same table layout as GameTexts, but filled with GameText_Platformized records; "Name" matches
 * that record's Name field. The constructor sets descriptions on both the table and its template.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
    [Quickdata.ProjectAttribute("Platformized Game Texts", "Text", ".qd", "Platformized Game Texts (*.qd)|*.qd")]
    public class GameTexts_Platformized : RecordQDItem 
    {
        TableQDItem vGameText = new TableQDItem(new GameText_Platformized(), "Name");

        public GameTexts_Platformized()
        {
            vGameText.Description = "Reference table for texts used by the game.";
            ((GameText_Platformized)vGameText.ChildTemplate).Description = "Text used by the game.";            
        }
    }

}
