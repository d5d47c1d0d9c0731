/*
 * Defines the .qd project for game texts: a table built from a GameText template with the column
 * name "Name". The constructor sets descriptions on both the table and its template.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
    [Quickdata.ProjectAttribute("Game Texts", "Text", ".qd", "Game Texts (*.qd)|*.qd")]
    public class GameTexts : RecordQDItem
    {
        TableQDItem vGameText = new TableQDItem(new GameText(), "Name");

        public GameTexts() 
        {
            vGameText.Description = "Reference table for texts used by the game.";
            ((GameText)vGameText.ChildTemplate).Description = "Text used by the game.";            
        }
    }


}
