/*
 * Tracks which animation an object plays and steps a keyed graphic script through its frames.
 * SetGraphicScriptIfNotSet switches to a script id and builds a KeyBase_Game for it. The Update
 * overloads wrap a position, sprite or trigger into a SpriteData3D and pass it to that script's
 * NextFrame. Draw passes a sprite to DrawFrame. An m_AnimId of 0 means nothing is playing, and
 * only the GRAPHIC_SCRIPT type advances.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using TheGame;

namespace ENGINE
{
    public class Animation_3D
    {
        public enum TYPE 
        {
            NONE,
            FRAME,
            ANIMATION,
            GRAPHIC_SCRIPT,
        };

        public TYPE m_Type;
        public int m_AnimId;

        public float m_Ticks;

        public float m_Frame_Delay;
        public int m_Frame_Current;

        public int m_Display_Frame;            

        public string m_sDisplayText; //only used to draw text on a sprite

        public KeyBase_Game m_pGraphicScript;

        /// <summary>
        /// m_Type is left at its default, NONE, so no Update call advances anything until a script
        /// is set.
        /// </summary>
        public Animation_3D()
        {
            m_AnimId = 0;
            m_Display_Frame = 1;
            m_Frame_Delay = 1;
            m_Frame_Current = 1;
            m_Ticks = 1;
        }

        public void SetGraphicScriptIfNotSet(int _NewGS)
        {
            // Clearing the id when another type is active makes any nonzero id count as a change,
            // even one that equals the stale id.
            if (m_Type != TYPE.GRAPHIC_SCRIPT)
            {
                m_AnimId = 0;
            }
            // Asking again for the script already running does nothing, so the script keeps its
            // progress instead of restarting. An id of 0 never starts a script.
            if (_NewGS != m_AnimId)
            {
                m_Type = TYPE.GRAPHIC_SCRIPT;
                m_AnimId = _NewGS;
                m_Frame_Current = -1;
                GetGraphicScriptData(m_AnimId);
                m_Display_Frame = -1;

                m_Frame_Delay = -1;

                m_pGraphicScript = new KeyBase_Game(m_AnimId, true);

                // Runs the first frame at once, with no sprite and no collision check.
                this.Update();
            }
        }

        public static GScriptData_3D GetGraphicScriptData(int id)
        {
            return (Game1.m_gGameData.m_GraphicScript3D.m_pGraphicScript[id]);
        }

        // for triggers that attach to main character
        public void Update()
        {
            SpriteData3D _Spr = null;
            Update(_Spr, false);
        }

        // for player update
        public void Update(Vector3 _Pos, bool _bCheckCollision)
        {
            SpriteData3D _Spr = new SpriteData3D();
            _Spr.m_Position = _Pos;
            Update(_Spr, _bCheckCollision);
        }

        // for triggers that attach to main character
        public void Update(SpriteData3D _Spr, bool _bCheckCollision) 
        {
            if (m_AnimId == 0)
                return;

            if (m_Type == TYPE.GRAPHIC_SCRIPT)
            {
                // The frame is reset to -1 on every tick before NextFrame runs.
                m_Display_Frame = -1;

                m_pGraphicScript.NextFrame(this, _Spr, _bCheckCollision);
            }
        }

        public void Update(SpriteData3D _Spr)
        {

            if (m_AnimId == 0)
                return;

            if (m_Type == TYPE.GRAPHIC_SCRIPT)
            {
                m_Display_Frame = -1;

                m_pGraphicScript.NextFrame(this, _Spr, false);
            }
        }

        /// <summary>
        /// Trigger fields are copied into a temporary sprite. The script runs on that sprite.
        /// </summary>
        public void Update(TriggerData_Base _Trigger,bool _bCheckCollision)
        {
            SpriteData3D _Spr = new SpriteData3D();
            _Spr.SetBaseItemId( _Trigger.GetBaseItemId() );
            for (int q = 0; q < 4; q++)
            {
                _Spr.m_Links[q] = _Trigger.m_Links[q];
            }

            _Spr.m_Position = _Trigger.GetVector3();

            _Spr.m_Message = _Trigger.m_Message;
            _Spr.m_ReceivedMessages = _Trigger.m_ReceivedMessages;
            _Spr.m_TalkOn = _Trigger.m_TalkOn;

            _Spr.m_Message = _Trigger.m_Message;

            this.Update(_Spr, _bCheckCollision);

            // Only the received messages are copied back to the trigger. Any other change the
            // script makes to the temporary sprite is discarded.
            _Trigger.m_ReceivedMessages = _Spr.m_ReceivedMessages;
        }

       public void Draw(SpriteData3D _pSprite3D)
        {
            // Unlike the position overload, this does not check m_AnimId.
            if(m_pGraphicScript != null)
            {
                m_pGraphicScript.DrawFrame(_pSprite3D);
            }
        }

       public void Draw(Vector3 _Pos)
        {
            if (m_AnimId == 0)
                return;

            SpriteData3D _Spr = new SpriteData3D();
            _Spr.m_Position = _Pos;
            if (m_pGraphicScript != null)
            {
                m_pGraphicScript.DrawFrame(_Spr);
            }
        }


       /// <summary>
       /// Ignores its arguments and reports every move as allowed.
       /// </summary>
       public bool CanWeMoveTo(BoundingSphere _BoundingSphere, SpriteData3D _Sprite3D, Vector3 _Pos)
       {
            return true;
       }
    }
}
