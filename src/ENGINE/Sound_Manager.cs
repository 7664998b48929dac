using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace ENGINE
{
	public class Sound_Manager : GD_Manager
	{
		/// <summary>
		/// Entry 0 is null so each entry's index matches the BANK value it holds.
		/// </summary>
		public BANK_DATA[] m_Banks = new BANK_DATA[] 
			{
				null, 
				new BANK_DATA ((int)TheGame.BANK.MENU,"Menu",(int)TheGame.BANK.MENU),
				new BANK_DATA ((int)TheGame.BANK.MAIN_GAME,"MainGame",(int)TheGame.BANK.MAIN_GAME),
				new BANK_DATA ((int)TheGame.BANK.MUSIC_GAME,"MusicGame",(int)TheGame.BANK.MUSIC_GAME),
			};		


		/// <summary>
		/// Table position must equal the sound id: the array is indexed by the SOUNDS value, so
		/// entries cannot be reordered or removed. Entry 0 is null.
		/// </summary>
		public SoundData[] m_Sounds = new SoundData[]
			{
				null,
				new SoundData((int)TheGame.SOUNDS.SND_T001_EXP_DISCO,"Ether Disco.mp3",-1),
				new SoundData((int)TheGame.SOUNDS.SND_FX_MOVE,"Move.mp3",-1),
				new SoundData((int)TheGame.SOUNDS.SND_FX_SELECT,"Select.wma",-1),
				new SoundData((int)TheGame.SOUNDS.SND_T001_MAIN_TRACKA,"TrackA.mp3",(int)TheGame.BANK.MUSIC_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_T001_MAIN_MS01_MENU,"Menu.mp3",(int)TheGame.BANK.MENU),
				new SoundData((int)TheGame.SOUNDS.SND_HIT_BY_PLAYER,"HitByPlayer.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_T001_MAIN_TRACKB,"Frozen Star.mp3",(int)TheGame.BANK.MUSIC_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_PICKUP,"PickUp.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_CANT_MOVE,"CantMove.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(10,"None",-1),
				new SoundData(11,"None",-1),
				new SoundData(12,"None",-1),
				new SoundData(13,"None",-1),
				new SoundData(14,"None",-1),
				new SoundData(15,"None",-1),
				new SoundData(16,"None",-1),

				new SoundData((int)TheGame.SOUNDS.SND_FX_MOVE_CURSOR,"MoveCursor.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_FX_DROP_SHAPES,"DropShape.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_FX_PAUSE_SHAPES,"Pause.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(20,"CantMove.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_SHAPES_STAGE_WIN,"Completed.wav",(int)TheGame.BANK.MAIN_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_FX_UNLOCK_LEVEL,"UnlockLevel.wav",(int)TheGame.BANK.MENU),
				new SoundData((int)TheGame.SOUNDS.SND_FX_LEVEL_LOCK,"ItLocked.wav",(int)TheGame.BANK.MENU),
				new SoundData(24,"MenuBack.wav",(int)TheGame.BANK.MENU),

				new SoundData(25,"None",-1),
				new SoundData(26,"None",-1),
				new SoundData(27,"None",-1),
				new SoundData(28,"None",-1),
				new SoundData(29,"None",-1),
				new SoundData(30,"None",-1),
				new SoundData(31,"None",-1),

				new SoundData(32,"MenuDrops.wav",(int)TheGame.BANK.MENU),

				new SoundData((int)TheGame.SOUNDS.SND_T001_MAIN_MS01_COMPLETED_GRID,"Completed_Grid.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(34,"DropShape.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(35,"MoveCursor.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(36,"PickUpShape.mp3",(int)TheGame.BANK.MAIN_GAME),
				new SoundData(37,"None",-1),
				new SoundData((int)TheGame.SOUNDS.SND_T001_MAIN_TRACKC,"TrackB.mp3",(int)TheGame.BANK.MUSIC_GAME),
				new SoundData((int)TheGame.SOUNDS.SND_T001_MAIN_TRACKD,"TrackC.mp3",(int)TheGame.BANK.MUSIC_GAME),
			};

		public Sound_Manager()
		{
		}

		/// <summary>
		/// Ids of 39 or more are dropped. Entry 0 is null, so id 0 would throw; the array holds 40
		/// entries, so id 39 is never played.
		/// </summary>
		public void PlaySound(TheGame.SOUNDS _snd)
		{
			if ((int)_snd < 39)
				m_Sounds[(int)_snd].PlayNow();
		}

	}//class
}
