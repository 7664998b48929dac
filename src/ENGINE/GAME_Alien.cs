/*
 * Animation_2D holds what a sprite currently shows, which is either one fixed frame, a frame-list
 * animation from the global animation table, or a graphic script stepped by KeyBase_Game. The Set
 * methods choose the mode and reset the counters, Update advances it once per call, and Draw sends
 * the picture either to the script or to m_gDisplayBase. Frame lists are read from index 1 and end
 * at the first 0 entry. Many Update and Draw overloads copy a trigger, position or message into a
 * temporary SpriteData, run the real method on it, and copy some fields back afterwards.
 */
using System;

// Monogame / Xna
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
namespace ENGINE
{
	public enum ANIMDATAS { MAX = 20 };

	// ----------------------------------------------------------------
	// This is a simple animation class.
	// Can hold a character set.
	// Advance frames.
	//
	// ----------------------------------------------------------------
	public class Animation_2D
	{
		/// <summary>
		/// Selects which source drives m_Display_Frame; ClearGraphicScript sets NONE.
		/// </summary>
		public enum TYPE
		{
			NONE = 0,
			FRAME = 1,//Has an ID of 0
			ANIMATION = 2,
			GRAPHIC_SCRIPT = 3
		}

		// Type of the images that is used.
		public TYPE m_Type;
		//ID into the animation set of current animation
		public int m_AnimId;
		// Current ticks.
		public float m_Ticks;
		// Current time delay.
		public float m_Frame_Delay;
		// The current frame.
		public int m_Frame_Current;
		/// <summary>
		/// Frame id handed to DrawFrame; while a graphic script is running it is set to -1.
		/// </summary>
		public int m_Display_Frame;
		// None animation strings
		public String m_sDisplayText;
		/// <summary>
		/// Every Draw overload tests this field rather than m_Type, so a script keeps drawing after
		/// SetFrame or SetAnimIfNotSet until ClearGraphicScript nulls it.
		/// </summary>
		public KeyBase_Game m_pGraphicScript;
		// ----------------------------------------------------------------
		// Constructure
		// ----------------------------------------------------------------

		public Animation_2D()
		{
			// The frame index starts at 1 because slot 0 of a frame list is never read as a frame.
			m_AnimId = 0;
			m_Display_Frame = 1;
			m_Frame_Delay = 1;
			m_Frame_Current = 1;
			m_Ticks = 1;
		}
		public void ClearGraphicScript()
		{
			m_pGraphicScript = null;
			m_Type = ENGINE.Animation_2D.TYPE.NONE;
		}
		public CharacterData GetCharacterSet(int id)
		{
			return TheGame.Game1.m_gGameData.m_Characters.m_Characters[id];
		}
		/// <summary>
		/// True only for a play-once animation whose next list entry is the 0 terminator while
		/// m_Frame_Delay equals exactly 2.
		/// </summary>
		public bool IsAnimStopped()
		{
			AnimData _Anim = GetAnimationData(m_AnimId);
			if (_Anim != null)
			{
				if (_Anim.m_PlayBackType == ANIMPLAYBACK_TYPE.ANIMPLAY_ONCE)
				{
					if (_Anim.m_FrameList[m_Frame_Current + 1] == 0)
						if (m_Frame_Delay == 2)
							return true;
				}
			}
			return false;
		}
		public static GScriptData GetGraphicScriptData(int id)
		{
			return TheGame.Game1.m_gGameData.m_GraphicScript.m_pGraphicScript[id];
		}
		public AnimData GetAnimationData(int _AnimId)
		{
			return TheGame.Game1.m_gGameData.m_Animations.m_Anims[_AnimId];
		}
		public void SetGraphicScriptIfNotSet( TheGame.GRAPHICSSTAGE _NewGS)
		{
			SpriteData pSpriteData=null;
			SetGraphicScriptIfNotSet((int)_NewGS, pSpriteData);
		}
		public void SetGraphicScriptIfNotSet(int _NewGS)
		{
			SpriteData pSpriteData = null;
			SetGraphicScriptIfNotSet(_NewGS, pSpriteData);
		}
		public void SetGraphicScriptIfNotSet(TheGame.GRAPHICSSTAGE _NewGS, SpriteData _Spr)
		{
			SetGraphicScriptIfNotSet((int)_NewGS, _Spr);
		}
		/// <summary>
		/// Zeroing m_AnimId when another mode is active makes any nonzero id restart; for example,
		/// with animation 5 running, a request for script 5 still switches to it. A request for id
		/// 0 never starts a script.
		/// </summary>
		public void SetGraphicScriptIfNotSet(int _NewGS, SpriteData _SpriteData)
		{
			if (m_Type != TYPE.GRAPHIC_SCRIPT)
			{
				m_AnimId = 0;
			}
			{
				if (_NewGS != m_AnimId)
				{
					m_Type = ENGINE.Animation_2D.TYPE.GRAPHIC_SCRIPT;
					m_AnimId = _NewGS;
					// The -1 values mark frame, delay and display frame as owned by the script;
					// the new KeyBase_Game is stepped once at once through Update, so its first
					// frame is set before any Draw.
					m_Frame_Current = -1;
					GetGraphicScriptData(m_AnimId);
					m_Display_Frame = -1;
					m_Frame_Delay = -1;
					m_pGraphicScript = new KeyBase_Game(m_AnimId);
					Update(_SpriteData);
				}
			}
		}
		/// <summary>
		/// Unlike SetGraphicScriptIfNotSet, this always restarts the script, even when the same one
		/// is already playing.
		/// </summary>
		public void SetGraphicScript(TheGame.GRAPHICSSTAGE _NewGS, SpriteData _SpriteData)
		{
			if (m_Type != TYPE.GRAPHIC_SCRIPT)
			{
				m_AnimId = 0;
			}
			{
				m_Type = ENGINE.Animation_2D.TYPE.GRAPHIC_SCRIPT;
				m_AnimId =(int) _NewGS;
				m_Frame_Current = -1;
				GetGraphicScriptData(m_AnimId);
				m_Display_Frame = -1;
				m_Frame_Delay =-1;
				m_pGraphicScript = new KeyBase_Game(m_AnimId);
				Update(_SpriteData);				
			}
		}
		// This will set the animations.
		public void SetAnimIfNotSet(TheGame.ANIMS _Anim)
		{
			SetAnimIfNotSet((int)_Anim);
		}
		public void SetAnimIfNotSet(int _NewAnim)
		{		
			// Script ids and animation ids share m_AnimId, so it is cleared here; with script 3
			// running, SetAnimIfNotSet(3) still starts animation 3.
			if (m_Type == TYPE.GRAPHIC_SCRIPT)
			{
				m_AnimId = 0;
			}
			if (_NewAnim != m_AnimId)
			{
				m_Type = ENGINE.Animation_2D.TYPE.ANIMATION;
				m_AnimId = _NewAnim;
				m_Frame_Current = 1;
				AnimData _Data = GetAnimationData(m_AnimId);
				if (_Data != null)
				{
					// Shows list entry 1 and loads the full frame rate as the countdown. If the
					// data is null, the id and type change but the frame and delay are left as
					// they were.
					m_Display_Frame = _Data.m_FrameList[m_Frame_Current];
					m_Frame_Delay = _Data.m_Frame_Rate;
				}
			}
		}
		// This will set the frame only, clearing out any animation.
		public void SetFrame(int _NewFrame)
		{
			// With m_AnimId at 0, Update only reports m_Display_Frame to the sprite and never
			// steps anything.
			m_Type = ENGINE.Animation_2D.TYPE.FRAME;
			m_AnimId = 0;
			// New Frame.
			m_Display_Frame = _NewFrame;
		}
		public void SetFrame(TheGame.FRAMES _NewFrame)
		{
			m_Type = ENGINE.Animation_2D.TYPE.FRAME;
			m_AnimId =0;
			m_Display_Frame = (int)_NewFrame;// Display Frame.
		}
		/// <summary>
		/// Only the shown frame changes; type and animation id stay, so a running animation
		/// replaces this frame at its next step.
		/// </summary>
		public void SetFrameOnly(TheGame.FRAMES _NewFrame)
		{		
			m_Display_Frame = (int)_NewFrame;// Display Frame.
		}
		/// <summary>
		/// Counts from index 1 up to the first 0 entry, so the result is the number of frames plus
		/// one; a list {x,10,11,12,0} gives 4.
		/// </summary>
		public int GetFramesCount()
		{
			AnimData _Anim = GetAnimationData(m_AnimId);
			int nSize = 1;
			while (_Anim.m_FrameList[nSize] != 0)
			{
				nSize++;
			}		
			return nSize;
		}
		public void SetRandomFrame()
		{
			AnimData _Anim = GetAnimationData(m_AnimId);
			// The type becomes FRAME but m_AnimId stays, so Update goes on to UpDateAnimations,
			// which ignores non-ANIMATION types, and the chosen frame stays fixed.
			m_Type = ENGINE.Animation_2D.TYPE.FRAME;
			int nSize = GetFramesCount();
			
			// Next(nSize-1)+1 gives list indices 1 to nSize-1 when Next(n) returns 0 to n-1; with
			// nSize 4 that is Next(3)+1, so index 1, 2 or 3.
			m_Display_Frame = _Anim.m_FrameList[TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(nSize-1)+1];
		}
		public void SetRandomStartFrameAndDelay()
		{
			AnimData _Anim = GetAnimationData(m_AnimId);
			int nSize = GetFramesCount();

			m_Display_Frame = _Anim.m_FrameList[TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(nSize - 1) + 1];
			int time = _Anim.m_Frame_Rate;
			// The countdown starts anywhere from 1 to the frame rate, so copies of the same
			// animation begin at different points.
			m_Frame_Delay =  TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(time) +1;
		}
		//----------------------
		public void Update()
		{
			 SpriteData _Spr=null;
			Update(_Spr);
		}
		/// <summary>
		/// The throwaway SpriteData only carries the message into the script; anything the step
		/// writes to it is discarded.
		/// </summary>
		public void Update(int _Message)
		{
			SpriteData _Spr = new SpriteData();
			_Spr.m_Message = _Message;
			_Spr.m_ReceivedMessages =_Message;
			Update(_Spr);
		}
		public void Update(int _Message, float _xOffSet)
		{
			SpriteData _Spr = new SpriteData();
			_Spr.m_Message = _Message;
			_Spr.m_ReceivedMessages = _Message;
			_Spr.m_xStart = _xOffSet;
			Update(_Spr);
		}
		public void Update(SpriteData _Spr)
		{
			// Id 0 means nothing is playing: the caller's sprite just receives the current display
			// frame.
			if (m_AnimId == 0)
			{
				if (_Spr != null)
					_Spr.m_nFrame = m_Display_Frame;
				return;
			}
			else if (m_Type == TYPE.GRAPHIC_SCRIPT)
			{
				m_Display_Frame = -1;
				m_pGraphicScript.NextFrame(this, _Spr);
			}
			else
				UpDateAnimations(_Spr);
		}
		/// <summary>
		/// One step runs on a copy of the trigger's links and messages; only m_ReceivedMessages is
		/// written back to the trigger.
		/// </summary>
		public void Update(TriggerData_Base _Trigger, TheGame.FRAMES _nFrames)
		{			
			SpriteData  _Spr = new SpriteData();			
			_Spr.SetBaseItemId(_Trigger.GetBaseItemId());
			for (int i = 0; i < 4; i++)
			{
				_Spr.m_Links[i] = _Trigger.m_Links[i];
			}				
			_Spr.m_Message = _Trigger.m_Message;
			_Spr.m_ReceivedMessages = _Trigger.m_ReceivedMessages;
			_Spr.m_TalkOn = _Trigger.m_TalkOn;			
			_Spr.m_Message = _Trigger.m_Message;
			_Spr.m_nFrame =(int) _nFrames;
			Update(_Spr);
			_Trigger.m_ReceivedMessages = _Spr.m_ReceivedMessages;
		}
		public void Update(TriggerData_Script _Trigger)
		{

			SpriteData _Spr = new SpriteData();
			_Spr.SetBaseItemId(_Trigger.GetBaseItemId());
			for (int i = 0; i < 4; i++)
			{
				_Spr.m_Links[i] = _Trigger.m_Links[i];
			}
			_Spr.SetX(_Trigger.m_X);
			_Spr.SetY(_Trigger.m_Y);
			_Spr.m_bHitByPlayer = _Trigger.m_bHitByPlayer;
			_Spr.m_Message = _Trigger.m_Message;
			_Spr.m_ReceivedMessages = _Trigger.m_ReceivedMessages;
			_Spr.m_TalkOn = _Trigger.m_TalkOn;
			_Spr.m_Message = _Trigger.m_Message;
			_Spr.m_Anims.m_AnimId = _Trigger.m_pAnims.m_AnimId;
			_Spr.m_State = _Trigger.m_State;
			Update(_Spr);
			// A script step can change the trigger's received messages, animation id, hit flag and
			// state, so all four are copied back after the step.
			_Trigger.m_ReceivedMessages = _Spr.m_ReceivedMessages;
			_Trigger.m_pAnims.m_AnimId = _Spr.m_Anims.m_AnimId;
			_Trigger.m_bHitByPlayer = _Spr.m_bHitByPlayer;
			_Trigger.m_State = _Spr.m_State;
		}
		// This will run any current animaions
		private void  UpDateAnimations(SpriteData _Spr)
		{
			// Single frames and graphic scripts are not advanced here; scripts are stepped in
			// Update.
			if (m_Type == TYPE.ANIMATION)
			{
				AnimData _Anim = GetAnimationData(m_AnimId);
				if (_Anim != null)
				{
					// Update delay.
					m_Frame_Delay = m_Frame_Delay - m_Ticks;

					//Move periors fast version of Frame_Delay%DelayTime == 0;
					if (m_Frame_Delay <= 1)
					{
						//go to next frame.
						m_Frame_Current++;
						// drop back down to zero..
						m_Frame_Delay = _Anim.m_Frame_Rate;
						// Check sets standards
						if (_Anim.m_FrameList[m_Frame_Current] == 0)
						{
							// The index has reached the 0 terminator. JUMPANIM switches to the
							// next animation and returns; if that is the same id, nothing resets.
							// LOOP goes back to index 1, ONCE steps back to the last real frame,
							// and any other type lets the 0 entry become the display frame.
							switch (_Anim.m_PlayBackType)
							{
								case ANIMPLAYBACK_TYPE.ANIMPLAY_JUMPANIM:
									int id = _Anim.m_NextAnimIndex;
									SetAnimIfNotSet(id);
									return;
								case ANIMPLAYBACK_TYPE.ANIMPLAY_LOOP:
									m_Frame_Current = 1;
									break;
								case ANIMPLAYBACK_TYPE.ANIMPLAY_ONCE:
									m_Frame_Current--;
									break;
								default:
									break;
							}
						}
						m_Display_Frame = _Anim.m_FrameList[m_Frame_Current];
					}
				}
			}
		}

		public void Draw(SpriteData _pSprite)
		{
			// This overload passes the caller's own sprite to the script; the others build a
			// temporary one holding only position and a few fields.
			if (m_pGraphicScript != null)
			{
				m_pGraphicScript.DrawFrame(_pSprite);
			}
			else{
				Draw( new Vector2(_pSprite.GetX(), _pSprite.GetY())) ;
			}
		}
		public void Draw(Vector2 _position)
		{
			if (m_pGraphicScript != null)
			{
				SpriteData _Spr = new SpriteData();
				_Spr.SetX(_position.X);
				_Spr.SetY(_position.Y);
				m_pGraphicScript.DrawFrame(_Spr);
			}
			else
			{
				// Without a script, m_Display_Frame is drawn at the position with default
				// settings.
				TheGame.Game1.m_gDisplayBase.DrawFrame(_position, m_Display_Frame);
			}
		}
		public void Draw(Vector2 _position, int nMapId)
		{
			if (m_pGraphicScript != null)
			{
				SpriteData _Spr = new SpriteData();
				_Spr.SetX(_position.X);
				_Spr.SetY(_position.Y);
				_Spr.m_BaseMap = nMapId;

				m_pGraphicScript.DrawFrame(_Spr);
			}
			else
			{
				TheGame.Game1.m_gDisplayBase.DrawFrame(_position, m_Display_Frame);
			}
		}
		public void Draw(Vector2 _position,Color _col, float _fScale)
		{
			Draw(_position, _col, _fScale, 0f);
		}
		public void Draw(Vector2 _position, Color _col, float _fScale, float _fRot)
		{
			if (m_pGraphicScript != null)
			{
				SpriteData _Spr= new SpriteData();
				_Spr.SetX(_position.X);
				_Spr.SetY(_position.Y);
				m_pGraphicScript.DrawFrame(_Spr,_col);
			}
			else
			{
				TheGame.Game1.m_gDisplayBase.DrawFrame(_position, m_Display_Frame, _fRot, _col, _fScale);
			}
		}

		public void Draw(Vector2 _position, float _fScale, bool _bDir)
		{
			if (m_pGraphicScript != null)
			{
				SpriteData _Spr = new SpriteData();
				_Spr.SetX(_position.X);
				_Spr.SetY(_position.Y);
				// Direction is inverted when mapped: true becomes 0 and false becomes 1.
				_Spr.m_Dir = _bDir ? 0 : 1;
				m_pGraphicScript.DrawFrame(_Spr);
			}
			else
			{
				TheGame.Game1.m_gDisplayBase.DrawFrame(_position, m_Display_Frame, 0, _fScale, _bDir);
			}
		}
		public void Draw(Vector2 _position, int _Message, float _XOffSet)
		{
			SpriteData _Spr = new SpriteData();
			_Spr.SetX(_position.X);
			_Spr.SetY(_position.Y);
			_Spr.m_Message = _Message;
			_Spr.m_xStart = _XOffSet;
			// Plain frames are never drawn here; only a script uses the message and x offset.
			if (m_pGraphicScript != null)
			{			
				m_pGraphicScript.DrawFrame(_Spr);
			}		
		}
		public void Draw(TriggerData_Base _Trigger)
		{
			Draw(_Trigger, 1, 1);
		}
		public void Draw(TriggerData_Base _Trigger,float _ScaleX,float _ScaleY)
		{
			SpriteData _Spr = new SpriteData();
			_Spr.SetX(_Trigger.m_X);
			_Spr.SetY(_Trigger.m_Y);
			_Spr.m_ScaleX = _ScaleX;
			_Spr.m_ScaleY = _ScaleY;
			// Trigger drawing always uses map 0; the trigger's received messages go to the script
			// as its message.
			_Spr.m_BaseMap = 0;
			_Spr.m_Message = _Trigger.m_ReceivedMessages;
			if (m_pGraphicScript != null)
			{
				m_pGraphicScript.DrawFrame(_Spr);
			}	
		}
		public void Draw(TriggerData_Base _Trigger, float _ScaleX, float _ScaleY, TheGame.PAGES _nPageId)
		{
			SpriteData _Spr = new SpriteData();
			_Spr.SetX(_Trigger.m_X);
			_Spr.SetY(_Trigger.m_Y);
			_Spr.m_ScaleX = _ScaleX;
			_Spr.m_ScaleY = _ScaleY;
			_Spr.m_Message = _Trigger.m_ReceivedMessages;
			if (m_pGraphicScript != null)
			{
				m_pGraphicScript.DrawFrame(_Spr,_nPageId);
			}
		}
		public void Draw_Flat3D(TriggerData_Base _TriggerBase)
		{
			SpriteData _Spr = new SpriteData();
			_Spr.SetX(_TriggerBase.m_X);
			_Spr.SetY(_TriggerBase.m_Y);
			_Spr.SetZ(_TriggerBase.m_Z);
			_Spr.m_Message = _TriggerBase.m_ReceivedMessages;
			if (m_pGraphicScript != null)
			{
				m_pGraphicScript.DrawFrame_Flat3D(_Spr);
			}
		}
		public void Draw_Flat3D(TriggerData_Base _TriggerBase, TheGame.PAGES nPageID)
		{
			SpriteData _Spr = new SpriteData();
			_Spr.SetX(_TriggerBase.m_X);
			_Spr.SetY(_TriggerBase.m_Y);
			_Spr.SetZ(_TriggerBase.m_Z);
			_Spr.m_Message = _TriggerBase.m_ReceivedMessages;
			if (m_pGraphicScript != null)
			{
				m_pGraphicScript.DrawFrame_Flat3D(_Spr, nPageID);
			}
		}
		// The Layout get the Size of the Graphic on the screen
		// PosX is the x left corner more specialist value.
		public Microsoft.Xna.Framework.Rectangle GetGraphicsSize()
		{
			// 16 by 16 at the origin is returned when there is no script and no frame data for
			// m_Display_Frame.
			Microsoft.Xna.Framework.Rectangle GRect= new Microsoft.Xna.Framework.Rectangle();
			GRect.X = 0;
			GRect.Y = 0;
			GRect.Width = 16;
			GRect.Height = 16;
			if (m_pGraphicScript != null)
			{
				GRect = m_pGraphicScript.GetGraphicsScriptSize();
			}
			else
			{

				FrameData _Frame = TheGame.Game1.m_gDisplayBase.GetFrameData(m_Display_Frame);
				if (_Frame != null)
				{
					GRect = new Microsoft.Xna.Framework.Rectangle(_Frame.m_XOffSet, _Frame.m_YOffSet,_Frame.m_Width,_Frame.m_Height);
				}
			}
			return GRect;
		}
		public void  SetAnimDatFromCSet(FrameTypes _FramtType, int _CharacterSet, int _Dir)
		{
		// Entry FrameType 0 sets a fixed frame, 1 an animation and 2 a graphic script. A _Dir of 0
		// takes Left and any other value takes Right. Other types, or a null set, change nothing.
		CharacterData _CSet = GetCharacterSet(_CharacterSet);
		if (_CSet != null)
		{
		if (_CSet.SetArray[(int)_FramtType].FrameType == 0)
		{
			if (_Dir == 0)
			{
				int nID = _CSet.SetArray[(int)_FramtType].Left;
				SetFrame(nID);
			}
			else
			{
				int nID = _CSet.SetArray[(int)_FramtType].Right;
				SetFrame(nID);
			}
		}
		if (_CSet.SetArray[(int)_FramtType].FrameType == 1)
		{
			if (_Dir == 0)
			{
				int nID = _CSet.SetArray[(int)_FramtType].Left;
				SetAnimIfNotSet(nID);
			}
			else
			{
				int nID = _CSet.SetArray[(int)_FramtType].Right;
				SetAnimIfNotSet(nID);
			}	
		}
		if (_CSet.SetArray[(int)_FramtType].FrameType == 2)
		{
			if (_Dir == 0)
			{
				int nID = _CSet.SetArray[(int)_FramtType].Left;
				SetGraphicScriptIfNotSet(nID);
			}
			else
			{
				int nID = _CSet.SetArray[(int)_FramtType].Right;
				SetGraphicScriptIfNotSet(nID);
			}	
		}
		
		}}
		/// <summary>
		/// Returns the frame id for type 0. For type 1 it returns the entry at this object's
		/// current m_Frame_Current in that animation, which is not always the first frame.
		/// Otherwise it returns -1.
		/// </summary>
		public int GetFristFrameDatFromCSet(FrameTypes _FramtType, int _CharacterSet, int _Dir)
		{
			int nID = -1;
			CharacterData _CSet = GetCharacterSet(_CharacterSet);
			if (_CSet != null)
			{
				if (_CSet.SetArray[(int)_FramtType].FrameType == 0)
				{
					if (_Dir == 0)
					{
						nID = _CSet.SetArray[(int)_FramtType].Left;
					}
					else
					{
						nID = _CSet.SetArray[(int)_FramtType].Right;
					}
				}
				if (_CSet.SetArray[(int)_FramtType].FrameType == 1)
				{
					int nAnim=-1;
					if (_Dir == 0)
					{
						nAnim = _CSet.SetArray[(int)_FramtType].Left;
					}
					else
					{
						nAnim = _CSet.SetArray[(int)_FramtType].Right;
					}
					AnimData _Data = GetAnimationData(nAnim);
					if (_Data != null)
					{
						nID = _Data.m_FrameList[m_Frame_Current];
					}
				}
			}
			return nID;
		}
	}
}
