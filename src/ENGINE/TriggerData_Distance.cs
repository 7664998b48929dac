/*
 * A trigger that sends its message when players or bullets are near its position. Update runs each
 * check whose bit is set in m_TalkOn, in this order: INSTANTLY, PLAYERIN, PLAYEROUT, BULLETIN. So
 * several can run in the same update. PLAYERIN checks both 2D and 3D player sprites. PLAYEROUT
 * fires only when no 2D player is inside. BULLETIN also calls SetLasterFrame on each bullet it
 * catches. The radius is read from map data after the base trigger fields.
 */
using Microsoft.Xna.Framework;
using MATH_LIB;
using TheGame;


namespace ENGINE
{
    public class TriggerData_Distance : TriggerData_Base
    {
        /// <summary>
        /// m_TalkOn flags as int constants; TRI_DISTANCE is TALKON.PLAYERIN, players within
        /// m_Radius.
        /// </summary>
        public static class TRIGGERS_IMPECT
        {
            public const int TRI_DISTANCE = (int)TALKON.PLAYERIN;
        }

        /// <summary>
        /// Shared by every distance check in this class. The default is 64, replaced on load.
        /// </summary>
        public int m_Radius;

        // Default Constructor
        public TriggerData_Distance()
            : base()
        {
            SetTriggerType(TRIGGER_TYPES.DISTANCE);
            m_Radius = 64;
            // New triggers fire on player entry unless m_TalkOn is changed afterwards.
            m_TalkOn |= (int)     TALKON.PLAYERIN;


            Init_Base(); 
        }

        //===========================================================================
        public override void Clone(TriggerData_Base _CopyBaes)
        {
            // The cast requires a TriggerData_Distance; the radius is copied before the base
            // fields.
            TriggerData_Distance pDist = (TriggerData_Distance)_CopyBaes;
            m_Radius = pDist.m_Radius;
            base.Clone(pDist);
        }

        //===========================================================================
        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            // The radius is a single UInt16 following the base data.
            m_Radius = (int) _br.ReadUInt16();
        }

        public void Update_PlayerOut()
        {
            // Stays true until some 2D player is found within m_Radius. It is also true when there
            // are no players at all, so the message fires in that case too.
            bool bPlayerIn = true;
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidSprite())
                    {
                        SpriteData sprite = (SpriteData)Base_Items.GetItem(i);
                        if (sprite.m_BaseType == (int)SPRITE_TYPES.PLAYER)
                        {
                                float fdX = sprite.GetX() - m_X;
                                float fdY = sprite.GetY() - m_Y;
                                float fRange = Math_Lib.GetRangeOf(fdX, fdY);
                                // A strict comparison; a player exactly on the radius counts as
                                // outside.
                                if (fRange < m_Radius)
                                    bPlayerIn = false;
                        }
                    }
                }
            }

            if (bPlayerIn) 
            {
                // Fires on every update for as long as all players stay outside.
                SendMessageNow();
            }
        }

        public void Update_PlayerIn()
        {
            // Sends once per qualifying player, so two players inside give two SendMessageNow
            // calls in the same update.
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidSprite())
                    {
                        SpriteData sprite = (SpriteData)Base_Items.GetItem(i);
                        if (sprite.m_BaseType == (int)SPRITE_TYPES.PLAYER)
                        {

                                float fdX = sprite.GetX() - m_X;
                                float fdY = sprite.GetY() - m_Y;
                                float fRange = Math_Lib.GetRangeOf(fdX, fdY);
                                if (fRange < m_Radius)
                                {
                                    SendMessageNow();
                                }
                        }
                    }
                    // 3D sprites use an x, y, z distance that includes m_Z, and are checked
                    // separately from the 2D test above.
                    if (Base_Items.GetItem(i).IsItemValidSprite3D())
                    {
                        SpriteData3D sprite = (SpriteData3D)Base_Items.GetItem(i);
                        if (sprite.m_BaseType == (int)SPRITE_TYPES.PLAYER)
                        {

                                float fdX = sprite.GetX() - m_X;
                                float fdY = sprite.GetY() - m_Y;
                                float fdZ = sprite.GetZ() - m_Z;
                                float fRange = Math_Lib.GetRangeOf(fdX, fdY, fdZ);
                                if (fRange < m_Radius)
                                {
                                    SendMessageNow();
                                }
                        }
                    }
                }
            }
        }


        //===========================================================================
        public void Update_BulletIn()
        {
            // Only 2D sprites whose base type is BULLET are considered; each one in range triggers
            // its own message.
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidSprite())
                    {
                        SpriteData sprite = (SpriteData)Base_Items.GetItem(i);
                        if (sprite.m_BaseType == (int)SPRITE_TYPES.BULLET)
                        {

                                float fdX = sprite.GetX() - m_X;
                                float fdY = sprite.GetY() - m_Y;
                                float fRange = Math_Lib.GetRangeOf(fdX, fdY);
                                if (fRange < m_Radius)
                                {
                                    SendMessageNow();
                                    sprite.SetLasterFrame();
                                }
                        }
                    }
                }
            }
        }

        //===========================================================================
        public override void Update()
        {
            // INSTANTLY sends straight away and calls this trigger's SetLasterFrame. The later
            // flag checks still run in the same call.
            if ((m_TalkOn&(int)TALKON.INSTANTLY)>0)
            {
                SendMessageNow();
                SetLasterFrame();
            }
            if ( (m_TalkOn & (int)TALKON.PLAYERIN) > 0)
            {
                Update_PlayerIn();
            }
            if ((m_TalkOn & (int)TALKON.PLAYEROUT) > 0)
            {
                Update_PlayerOut();
            }
            if ((m_TalkOn & (int)TALKON.BULLETIN) > 0)
            {
                Update_BulletIn();
            }
        }
    }
}
