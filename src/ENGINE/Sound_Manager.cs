/*
 * Holds the tables of sound banks and sounds, and plays a sound by its id. PlaySound uses the
 * SOUNDS value directly as an array index, so each SoundData must sit at the array position equal
 * to its own id. The numbered entries with no sound file and bank -1 keep the later entries on
 * their positions. Each SoundData is given an id, a file name, and either a BANK value or -1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace ENGINE
{
	public class Sound_Manager : GD_Manager
	{
		/// <summary>
		/// Entry 0 is null. Each other entry passes the same BANK value as its first and third
		/// argument, with the bank name between them.
		/// </summary>
		public BANK_DATA[] m_Banks = new BANK_DATA[] 
			{
				null, 
				new BANK_DATA ((int)TheGame.BANK.MENU,"Menu",(int)TheGame.BANK.MENU),
				new BANK_DATA ((int)TheGame.BANK.MAIN_GAME,"MainGame",(int)TheGame.BANK.MAIN_GAME),
				new BANK_DATA ((int)TheGame.BANK.MUSIC_GAME,"MusicGame",(int)TheGame.BANK.MUSIC_GAME),
			};		


		/// <summary>
		/// Order is what links an id to its file. Every literal id from 10 through 37 sits at the
		/// array position equal to it, so inserting or removing one entry moves every later sound
		/// off its id. Entry 0 is null to keep that count starting at 1.
		/// </summary>
		public SoundData[] m_Sounds = new SoundData[]
			{
				null,
				new SoundData((int)TheGame.SOUNDS.SND_T001_EXP_DISCO,"Ether Disco.mp3",-1),
				new SoundData((int)TheGame.SOUNDS.SND_FX_MOVE,"Move.mp3",-1),
				new SoundData((int)TheGame.SOUNDS.SND_FX_SELECT,"Select.wma",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Music_Track_A,"TrackA.mp3",(int)TheGame.BANK.MUSIC_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_Music_Menus,"Menu.mp3",(int)TheGame.BANK.MENU),
				new SoundData((int)TheGame.SOUNDS.SND_HitByPlayer,"HitByPlayer.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_MainMusic,"Frozen Star.mp3",(int)TheGame.BANK.MUSIC_GAME),
				new SoundData((int)TheGame.SOUNDS.SND__PickUpShape,"PickUp.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_CantMove,"CantMove.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(10,"None",-1),
				new SoundData(11,"None",-1),
				new SoundData(12,"None",-1),
				new SoundData(13,"None",-1),
				new SoundData(14,"None",-1),
				new SoundData(15,"None",-1),
				new SoundData(16,"None",-1),

				new SoundData((int)TheGame.SOUNDS.SND__MoveCursor,"MoveCursor.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND__DropShape,"DropShape.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND__PauseLevel,"Pause.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(20,"CantMove.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND__Level_Completed,"Completed.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND__UnlockLevel,"UnlockLevel.wav",(int)TheGame.BANK.MENU),
				new SoundData((int)TheGame.SOUNDS.SND__ItsLocked,"ItLocked.wav",(int)TheGame.BANK.MENU),
				new SoundData(24,"MenuBack.wav",(int)TheGame.BANK.MENU),

				new SoundData(25,"None",-1),
				new SoundData(26,"None",-1),
				new SoundData(27,"None",-1),
				new SoundData(28,"None",-1),
				new SoundData(29,"None",-1),
				new SoundData(30,"None",-1),
				new SoundData(31,"None",-1),

				new SoundData(32,"MenuDrops.wav",(int)TheGame.BANK.MENU),

				new SoundData((int)TheGame.SOUNDS.SND_Completed_Grid,"Completed_Grid.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(34,"DropShape.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(35,"MoveCursor.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(36,"PickUpShape.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(37,"None",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Music_Track_B,"TrackB.mp3",(int)TheGame.BANK.MUSIC_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_Music_Track_C,"TrackC.mp3",(int)TheGame.BANK.MUSIC_GAME),

				new SoundData((int)TheGame.SOUNDS.BEEP,"Beep.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_RockSmash,"RockSmash.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_ExitDoorOpen,"ExitDoorOpen.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Dig_Rock,"Dig_Rock.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Dig_Rock_B,"Dig_Rock_B.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Donkey_Eor,"Donkey_Eor.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Donkey_Walk_Clip,"Donkey_Walk_Clip.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Donkey_Walk_Clop,"Donkey_Walk_Clop.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Water,"Water.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Mud,"Mud.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Scream,"Scream.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_Mole_Digging,"Mole_Digging.wav",-1),
				new SoundData((int)TheGame.SOUNDS.SND_TaskCompleted,"TaskCompleted.wav",-1),
			};

		public Sound_Manager()
		{
		}

		/// <summary>
		/// Ids past the end of the table are dropped. Entry 0 is null, so id 0 would throw.
		/// </summary>
		public void PlaySound(TheGame.SOUNDS _snd)
		{
			if ((int)_snd < m_Sounds.Length)
				m_Sounds[(int)_snd].PlayNow();
		}

	}//class
}
