/*
 * Defines the weapon voice-over table as one .qd project record with sixteen event slots, covering
 * equip and swap, kills and misses, streaks, deaths, match results, random lines and taunts. Each
 * slot is its own WVO class holding a single table, named streamFile, whose rows are StreamItem
 * records. Each StreamItem holds one sound reference, so every event can list many sounds. The
 * constructor only attaches editor descriptions to the slots.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.Export;


namespace classlib
{
	/// <summary>
	/// Unlike the other ProjectAttribute uses in these files, this one passes four arguments, with
	/// "Weapons" between the name and the extension.
	/// </summary>
	[ProjectAttribute("Bro Weapon VO Table", "Weapons", ".qd", "Bro Weapon VO Quickdata (*.qd)|*.qd")]
	public class WeaponVOstreamTable : RecordQDItem
	{
		WVOEquip Equip					= new WVOEquip();
		WVOSwap Swap					= new WVOSwap();
		WVOKill Kill					= new WVOKill();
		WVOMiss Miss					= new WVOMiss();
		WVOSuicide Suicide				= new WVOSuicide();
		WVOIdle Idle					= new WVOIdle();
		WVOIdleBreak IdleBreak			= new WVOIdleBreak();
		WVOKillStreak KillStreak		= new WVOKillStreak();
		WVOKillStreak2 KillStreak2		= new WVOKillStreak2();
		WVODeathStreak DeathStreak		= new WVODeathStreak();
		WVODeathStreak2 DeathStreak2	= new WVODeathStreak2();
		WVODeath Death					= new WVODeath();
		WVOGameWin GameWin				= new WVOGameWin();
		WVOGameLose GameLose			= new WVOGameLose();
		WVORand Rand					= new WVORand();
		WVOTaunt Taunt					= new WVOTaunt();
		
		public WeaponVOstreamTable()
		{
			Equip.Description = "Plays whenever the weapon is equipped.";
			Swap.Description = "Play when the weapon is switched to. (y button)";

			Kill.Description = "Plays (occasionally) when the player kills another player.";
			Miss.Description = "Plays when the player misses several shots in a row.";
			Suicide.Description = "Plays whenever the player commits suicide.";
			
			Idle.Description = "Plays when the player is idle - not shooting or moving";
			IdleBreak.Description = "Plays when the player breaks the idle state";
			
			// KillStreak2 and DeathStreak2 are separate slots for the heightened version of each
			// streak, each with its own table.
			KillStreak.Description = "Plays when the player kills a number of players before getting killed";
			KillStreak2.Description = "Heightened excitment version of KillStreak";
			
			DeathStreak.Description = "Plays when the player dies a number of times without killing anyone";
			DeathStreak2.Description = "Heightened disappointment version of DeadStreak";
			
			Death.Description = "Player dies.";
			
			GameWin.Description = "Plays when the player's team wins a match";
			GameLose.Description = "Plays when the player's team loses a match";
			
			Rand.Description = "Non-event-specific VO that can play in place of any other VO.";
			Taunt.Description = "Weapon taunts the player just killed";
		}

	}

	/// <summary>
	/// The sixteen WVO classes below have identical bodies and differ only in type name, which
	/// gives each slot of WeaponVOstreamTable its own record type.
	/// </summary>
	public class WVOEquip : RecordQDItem
	{
		/// <summary>
		/// The table is built from a StreamItem instance alone, without the extra "Frame" argument
		/// that the ElectrocutionDeathEffect tables pass; every WVO class builds its table the same
		/// way.
		/// </summary>
		TableQDItem streamFile	= new TableQDItem(new StreamItem());		
	}

	public class WVOSwap : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}

	public class WVOKill : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}
	
	public class WVOMiss : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}
	
	public class WVOSuicide : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}

	public class WVOIdle : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}

	public class WVOIdleBreak : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}

	public class WVOKillStreak : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}

	public class WVOKillStreak2 : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}
	
	public class WVODeathStreak : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}	
	
	public class WVODeathStreak2 : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}	
	
	public class WVODeath : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}	

	public class WVOGameWin : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}	
	
	public class WVOGameLose : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}
	
	public class WVOTaunt : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}	
	
	public class WVORand : RecordQDItem
	{
		TableQDItem streamFile	= new TableQDItem(new StreamItem());
	}	
	
	/// <summary>
	/// This is the row type for every WVO table. Its single field shares the name streamFile with
	/// the tables that contain it.
	/// </summary>
	public class StreamItem : RecordQDItem
	{
		SoundReferenceQDItem streamFile = new SoundReferenceQDItem();
	}
}
