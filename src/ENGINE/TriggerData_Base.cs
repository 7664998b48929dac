/*
 * Base class for map triggers. It keeps a position, a bit-flag state word, an outgoing message and
 * up to four links to other triggers. SetSTATEOptions copies the IS_ACTIVE and IS_VISIBLE bits
 * into m_bActive, m_bUpdate and m_bShow, and SetMessage changes the bits when a linked trigger
 * sends a message. LoadGameDataBase reads fields in a fixed order and offsets non-zero links, and
 * SendMessageNow resolves each link through GetTrigger. Most virtual members are empty hooks that
 * default to null or false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

using ENGINE;
using MATH_LIB;

namespace ENGINE
{
    public class TriggerData_Base : Base_Items {
		public TRIGGER_TYPES m_TriggerType;

		/// <summary>
		/// Starts as the name of the trigger type and is set in Init_Base.
		/// </summary>
		public string m_sName;
		public float m_X;
		public float m_Y;
		public float m_Z;

		public int m_UniqueID;
		public int m_State;
		public int m_TalkOn;
		public int m_Message;
		public int m_ReceivedMessages;
		/// <summary>
		/// Four slots. A value of 0 means no link; any other value is an item id once the load
		/// offset has been added.
		/// </summary>
		public int[] m_Links;


		/// <summary>
		/// SetTriggerType must come before Init_Base because Init_Base names the trigger after its
		/// type.
		/// </summary>
		public TriggerData_Base() {
			this.SetTriggerType(TRIGGER_TYPES.BASE);
			this.Init_Base();
		}

		/// <summary>
		/// Replaces m_Links with a new zeroed array, so links set before a repeated call are lost.
		/// </summary>
		public void Init_Base()
        {
			m_X = 0;
			m_Y = 0;
			m_Z = 0;
			m_Links = new int[4];
			m_sName = m_TriggerType.ToString();
			SetBaseItemType(Base_Items.ITEMS.ITEM_TRIGGER);
        }
		/// <summary>
		/// Only clears m_bActive when the active bit is off; it never sets m_bActive to true.
		/// </summary>
		public override void Init()
		{
			if ((m_State & (int)STATE.IS_ACTIVE) == 0)
			{
				m_bActive = false;
			}

		}

		public virtual void SetSTATEOptions()
		{
			if ((m_State & (int)STATE.IS_ACTIVE) == 0)
			{
				m_bActive = false;
				m_bUpdate = false;
			}
			else
			{
				m_bActive = true;
				m_bUpdate = true;
			}
			if ((m_State & (int)STATE.IS_VISIBLE) == 0)
			{
				m_bShow = false;
			}
			else
			{
				m_bShow = true;
			}
		}
		public virtual void ApplyRotateY(float _y)
		{
		}

		public virtual void ExtraBrickData(int _BrinkIDs)
		{
			
		}
		public virtual void ApplyTriggerData()
		{

		
		}

		/// <summary>
		/// Copies the links element by element into this trigger's own array, so both arrays need
		/// at least four slots, and the two triggers do not share an array afterwards.
		/// </summary>
		public virtual void Clone(TriggerData_Base _CopyFrom)
		{
			m_TriggerType = _CopyFrom.m_TriggerType;
			m_sName = _CopyFrom.m_sName;
			m_X = _CopyFrom.m_X;
			m_Y = _CopyFrom.m_Y;
			m_Z = _CopyFrom.m_Z;
			m_UniqueID = _CopyFrom.m_UniqueID;
			m_State = _CopyFrom.m_State;
			m_TalkOn = _CopyFrom.m_TalkOn;
			m_Message = _CopyFrom.m_Message;
			m_ReceivedMessages = _CopyFrom.m_ReceivedMessages;
			for (int c = 0; c < 4; c++)
			{
				m_Links[c] = _CopyFrom.m_Links[c];
			}
		
		}

		public override int GetLayerDrawY()
		{
			return (int)m_Y;
		}

		/// <summary>
		/// Sets the active and visible bits, then syncs the boolean flags from them.
		/// </summary>
		public void SetTriggerBase()
		{
			m_State |= (int)STATE.IS_ACTIVE;
			m_State |= (int)STATE.IS_VISIBLE;

			SetSTATEOptions();
		}

		/// <summary>
		/// Reads the state bit rather than m_bActive, so the two can differ until SetSTATEOptions
		/// runs.
		/// </summary>
		public override bool GetActive()
		{
			return (m_State & (int)STATE.IS_ACTIVE) > 0;
		}
		public override bool GetShow()
		{
			return (m_State & (int)STATE.IS_VISIBLE) > 0;
		}
		/// <summary>
		/// Changes only the bit; m_bShow follows it on the next SetSTATEOptions call.
		/// </summary>
		public override void SetShow(bool _bShow)
		{
			if (_bShow) m_State |= (int)STATE.IS_VISIBLE;
			else m_State &= ~((int)STATE.IS_VISIBLE);
		}

		public Vector3 GetVector3()
		{
			return new Vector3(m_X, m_Y, m_Z);
		}
		public Vector2 GetVector2()
		{
			return new Vector2(m_X, m_Y);
		}
		public float GetX()
		{
			return m_X;
		}
		public void SetX(float _X)
		{
			m_X = _X;
		}
		public float GetY()
		{
			return m_Y;
		}
		public void SetY(float _Y)
		{
			m_Y = _Y;
		}
		public float GetZ()
		{
			return m_Z;
		}
		public void SetZ(float _Z)
		{
			m_Z = _Z;
		}

		public void SetTriggerType(TRIGGER_TYPES _Trigger)
		{
			m_TriggerType = _Trigger;
		}

		public TRIGGER_TYPES GetTriggerType()
		{
			return m_TriggerType;
		}

		/// <summary>
		/// Returns map 0 in every case; the overload below takes a level index.
		/// </summary>
		public static MapData GetCurrentMap()
		{
			return TheGame.Game1.m_gGameData.m_Maps.Maps[0];
		}
		public MapData GetCurrentMap(int LevelID)
		{
			return TheGame.Game1.m_gGameData.m_Maps.Maps[LevelID];
		}
		

		public virtual Animation_2D GetAnimation()
		{
			return null;
		}
		public virtual Physics_2D_Base GetPhysics()
		{
			return null;
		}
		public virtual bool ContactWithSprite(TriggerData_Base _HitTrigger, int _CollisionID)
        {
			return false;
        }

		public virtual void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
		{
		
			LoadGameDataBase(_br, _LinkOffSet);
		}
		/// <summary>
		/// Each value is read as a 16-bit unsigned number, so coordinates are whole numbers from 0
		/// to 65535. With an offset of 100, a stored link of 5 becomes 105, while 0 stays 0 to mean
		/// no link.
		/// </summary>
		public void LoadGameDataBase(MapTriggerRaw _br, int _LinkOffSet)
		{
			m_X = _br.ReadUInt16();
			m_Y = _br.ReadUInt16();
			m_Z = _br.ReadUInt16();
			m_State = _br.ReadUInt16();
			m_TalkOn = _br.ReadUInt16();
			m_Message = _br.ReadUInt16();

			for (int c = 0; c < 4; c++)
			{
				m_Links[c] = _br.ReadUInt16();
				if (m_Links[c] != 0)
				{
					m_Links[c] += _LinkOffSet;
				}
			}
		}

		public void SendMessageNow()
		{
			SendMessageNow(m_Message);
		}
		/// <summary>
		/// Skips links that are 0 and links that resolve to no trigger.
		/// </summary>
		public void SendMessageNow(int _Message)
        {
			for (int c = 0; c < 4; c++)
			{
				if (m_Links[c] != 0)
				{
					TriggerData_Base gBrick = GetTrigger(m_Links[c]);
					if (gBrick != null)
					{
						gBrick.SetMessage(_Message);
					}
				}
			}
		}
		/// <summary>
		/// _LinkID indexes m_Links directly, so it must be between 0 and 3.
		/// </summary>
		public void SendMessageOnLine(int _Message, int _LinkID)
		{
			if (m_Links[_LinkID] != 0)
			{
				TriggerData_Base gBrick = GetTrigger(m_Links[_LinkID]);
				if (gBrick != null)
				{
					gBrick.SetMessage(_Message);
				}
			}
		}

		/// <summary>
		/// Each flag bit is checked separately, so one message can carry several commands, and a
		/// later check wins; for example, ON and OFF together leave the trigger inactive and
		/// hidden. m_ReceivedMessages keeps only the most recent message.
		/// </summary>
		public virtual void SetMessage(int _Messages)
        {
			m_ReceivedMessages = _Messages;

			if ((_Messages & (int)BRICK_MESSAGES.BRICK_MESSAGE_SET_INVISABLE) > 0)
			{
				m_State |= (int)STATE.IS_TRANSITION_SHOW_ON;
				m_State &= ~((int)STATE.IS_TRANSITION_SHOW_OFF);
			}


			if ((_Messages & (int)BRICK_MESSAGES.BRICK_MESSAGE_SET_VISABLE) > 0)
			{
				m_State |= (int)STATE.IS_TRANSITION_SHOW_OFF;
				m_State &= ~((int)STATE.IS_TRANSITION_SHOW_ON);
			}
			if ((_Messages & (int)BRICK_MESSAGES.BRICK_MESSAGE_ON) > 0)
			{
				m_State |= (int)STATE.IS_ACTIVE;
				m_State |= (int)STATE.IS_VISIBLE;
				m_bActive = true;

				SetSTATEOptions();
			}
			if ((_Messages & (int)BRICK_MESSAGES.BRICK_MESSAGE_OFF) > 0)
			{
				m_State &= ~((int)STATE.IS_ACTIVE);
				m_State &= ~((int)STATE.IS_VISIBLE);
				m_bActive = false;

				SetSTATEOptions();
			}
			// Restores visibility and m_bActive but not the IS_ACTIVE bit, so SetSTATEOptions then
			// resets m_bActive and m_bUpdate from whatever that bit already holds.
			if ((_Messages & (int)BRICK_MESSAGES.BRICK_MESSAGE_RESET_POS) > 0)
			{
				m_State |= (int)STATE.IS_VISIBLE;
				m_bActive = true;
				SetSTATEOptions();
			}
			
		}
		

		public void PlaySound(TheGame.SOUNDS _snd)
		{
			TheGame.Game1.m_gGameData.m_Sounds.PlaySound(_snd);
		}

		public virtual bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
		{
			return false;
		}
	}
}
