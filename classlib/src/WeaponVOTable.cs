using Quickdata;
using Quickdata.Export;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

/*
 *	WeaponVOTable
 * 
 *	This file define a custom quickdata object created from scratch... it is
 *	added to the FileTypes dropdown menu in the "Project Creator" window, as 
 *	well as the create new file mode of the "Quickdata Building Block Editor" 
 *	window... where it can be browsed for and edited in much the same way 
 *	standard quickdata objects are worked with.
 */
namespace classlib
{
    /// <summary>
    /// Every field is a sound reference, and its Description is the text designers see when they
    /// pick a clip.
    /// </summary>
    [Project("Bro Weapon VO Table", "Weapons", ".qd", "Bro Weapon VO Quickdata (*.qd)|*.qd", null)]
    public class WeaponVOTable : RecordQDItem
    {
        SoundReferenceQDItem Equip = new SoundReferenceQDItem();
        SoundReferenceQDItem Swap = new SoundReferenceQDItem();
        SoundReferenceQDItem Kill = new SoundReferenceQDItem();
        SoundReferenceQDItem Miss = new SoundReferenceQDItem();
        SoundReferenceQDItem Suicide = new SoundReferenceQDItem();
        SoundReferenceQDItem Idle = new SoundReferenceQDItem();
        SoundReferenceQDItem IdleBreak = new SoundReferenceQDItem();
        SoundReferenceQDItem KillStreak = new SoundReferenceQDItem();
        SoundReferenceQDItem KillStreak2 = new SoundReferenceQDItem();
        SoundReferenceQDItem DeadStreak = new SoundReferenceQDItem();
        SoundReferenceQDItem DeadStreak2 = new SoundReferenceQDItem();
        SoundReferenceQDItem Death = new SoundReferenceQDItem();
        SoundReferenceQDItem GameWin = new SoundReferenceQDItem();
        SoundReferenceQDItem GameLose = new SoundReferenceQDItem();
        SoundReferenceQDItem RandTalk = new SoundReferenceQDItem();
        SoundReferenceQDItem Taunt = new SoundReferenceQDItem();

        /// <summary>
        /// The constructor only fills in editor descriptions, so it has no effect on which sounds
        /// are stored.
        /// </summary>
        public WeaponVOTable()
        {
            Equip.Description = "Plays whenever the weapon is equipped.";
            Swap.Description = "Play when the weapon is switched to. (y button)";
            Kill.Description = "Plays (occasionally) when the player kills another player.";
            Miss.Description = "Plays when the player misses several shots in a row.";
            Suicide.Description = "Plays whenever the player commits suicide.";
            Idle.Description = "Plays when the player is idle - not shooting or moving";
            IdleBreak.Description = "Plays when the player breaks the idle state";
            KillStreak.Description = "Plays when the player kills a number of players before getting killed";
            // KillStreak2 and DeadStreak2 are separate clips from KillStreak and DeadStreak, so
            // each pair is filled in on its own.
            KillStreak2.Description = "Heightened excitment version of KillStreak";
            DeadStreak.Description = "Plays when the player dies a number of times without killing anyone";
            DeadStreak2.Description = "Heightened disappointment version of DeadStreak";
            Death.Description = "Player dies.";
            GameWin.Description = "Plays when the player's team wins a match";
            GameLose.Description = "Plays when the player's team loses a match";
            // RandTalk is described as able to stand in for any other event, so it does not need
            // an event of its own to play.
            RandTalk.Description = "Non-event-specific VO that can play in place of any other VO.";
            Taunt.Description = "Weapon taunts the player just killed";
        }
    }
}
