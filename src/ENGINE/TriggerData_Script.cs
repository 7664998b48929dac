/*
 * Script trigger that runs a 2D or 3D animation script chosen by m_ScriptID. The constructor sets
 * default state bits, and Init builds the matching animation, registers collision and
 * harm-to-player, and puts the trigger on layer 5, so Init must run before Update or Draw.
 * GetActive holds the trigger back until its position first comes on screen, and Update can test
 * the script's box against aliens on the map's harm list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;



namespace ENGINE
{
    public class TriggerData_Script : TriggerData_Pathed
    {
        public bool         m_bUsing3D;
        public int          m_ScriptID;
        public int          m_CollisionID = -1; //the collision of the player screen (scripts can test against player, map screen collision, and/ or alien collision). 
        public bool         m_bHitByPlayer;
        public Animation_2D m_pAnims;
        public Animation_3D m_pAnim3D;

        public TriggerData_Script()
            :
            base()
        {
            SetTriggerType(TRIGGER_TYPES.SCRIPT);

            // Default script 11 and state bits 16, 64 and 512 apply until loaded data replaces
            // them; bit 16 is what Init checks before adding collision.
            m_ScriptID = 11;
            m_State |= 16;
            m_State |= 64;
            m_State |= 512;
            
         
            Init_Base();
        }

        public override void Init()
        {
            base.Init();

            // Only one of m_pAnim3D and m_pAnims is created, chosen by m_bUsing3D.
            if (m_bUsing3D == true)
            {
                m_pAnim3D = new Animation_3D();
                m_pAnim3D.SetGraphicScriptIfNotSet(m_ScriptID);
            }
            else
            {
                m_pAnims = new Animation_2D();
                m_pAnims.SetGraphicScriptIfNotSet((GRAPHICSSTAGE)m_ScriptID);
            }

            if (( m_State & 16) > 0)
                TriggerData_Base.GetCurrentMap().AddToCollision(this);

            // Every script trigger goes onto the map's harm-player list, whatever its state bits.
            TriggerData_Base.GetCurrentMap().SetHarmPlayer(m_BaseItemId);
            SetLayer(LAYERS.LAYER_5);
        }

        public override void Clone(TriggerData_Base _CopyBaes)
        {
            // The cast throws unless the source is also a TriggerData_Script.
            TriggerData_Script pScript = (TriggerData_Script)_CopyBaes;
            m_ScriptID = pScript.m_ScriptID;
            base.Clone(_CopyBaes);
        }

        public override Animation_2D GetAnimation()
        {
            return m_pAnims;
        }

        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);

                // The script id is read after the base fields, so it must follow them in the
                // trigger data.
                m_ScriptID = _br.ReadUInt16();
        }

        //Override this to test if the trigger is active.
        public override bool GetActive()
        {
            // Bit 4096 holds the trigger inactive until the map reports its position on screen.
            // That call clears the bit and runs SetTriggerBase but still returns false, so
            // m_bActive is only returned from the next call on.
            if ((m_State & 4096) > 0)
            {
                if (TriggerData_Base.GetCurrentMap().AreWeOnScreen((int)m_X, (int)m_Y))
                {
                    m_State &= ~4096;
                    SetTriggerBase();
                    
                }
                return false;
            }
                

            return m_bActive;
        }

#region OVERRIDES
        public override void Update()
        {
            // Bit 2048 enables the harm-to-aliens check, with action taken on contact.
            if ((m_State & 2048) > 0)
                CheckHarmfulToAliens(true);

            if (m_bUsing3D == true)
            {
                 m_pAnim3D.Update(this,true);
                // An animation id of 0 counts as finished: SetLasterFrame runs and, in 3D mode,
                // the update ends there.
                if (m_pAnim3D.m_AnimId == 0)
                {
                    SetLasterFrame();
                    return;
                }
            }
            else
            {
                
                UpdatePath();

                //Run Trigger
                m_pAnims.Update(this);

                if (m_pAnims.m_AnimId == 0)
                {
                    SetLasterFrame();
                }
            }
        }

        public override  void SetMessage(int _Messages)
        {
            m_ReceivedMessages = _Messages;
           
            base.SetMessage(_Messages); 
        }

        public override void Draw()
        {
            // Only 2D graphic-script animations are drawn here; 3D ones go through Draw3D.
            if (m_pAnims != null)
                if (m_pAnims.m_Type == Animation_2D.TYPE.GRAPHIC_SCRIPT)
                {
                    m_pAnims.Draw(this);
                }
        }


        public override void Draw3D()
        {

            if ((m_bUsing3D == true) && m_pAnim3D != null)
            {
                m_pAnim3D.Draw(GetVector3());
            }
        }

        public override bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
        {
                // Records this trigger as what the hitting sprite stands on, and always accepts
                // the hit.
                _HitBy.m_StandingOn = m_BaseItemId;
            return true;
        }

        public bool ContactWith_Harmful_ToAlien(SpriteData _ContactWith, int _CollisionID)
        {
            // Only alien type 75 reacts, by setting m_ReceivedMessages to 1; the result is always
            // false, so contact shows up only through that message.
            if (_ContactWith.m_AlienType == 75)
            {
                m_ReceivedMessages = 1;
            }
           
            return false;
        }

        public bool CheckHarmfulToAliens(bool _bTakeAction)
        {
            
            foreach (int i in TriggerData_Base.GetCurrentMap().m_pHarmAliens)
            {

                if (i != m_BaseItemId)
                    try
                    {
                        SpriteData pSpr = (SpriteData)Base_Items.GetItem(i);
                        if (pSpr != null)
                        {
                            // Requires state bit 1 and a loaded graphic script. Any exception,
                            // such as a failed cast, is swallowed and the next id is tried.
                            if ( ((m_State & 1) > 0) && m_pAnims.m_pGraphicScript != null)
                            {
                                if (HarmAliens_TestCollisionWithScriptBox(pSpr, _bTakeAction))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    catch (Exception ex) { ex.ToString(); }

            }
            return false;
        }

        public bool HarmAliens_TestCollisionWithScriptBox(SpriteData _Spr, bool _bTakeAction)
        {
            // Sprites whose parent is this trigger are never hit by it.
            if (GetBaseItemId() == _Spr.m_ParentID)
                return false;

            Rectangle pRectAlien = new Rectangle((int)(_Spr.m_pPhysics.GetX() - _Spr.m_pPhysics.GetOffSetX()), (int)(_Spr.m_pPhysics.GetY() - _Spr.m_pPhysics.GetOffSetY()), (int)_Spr.m_pPhysics.GetWidth(), (int)_Spr.m_pPhysics.GetHeight());

            Rectangle pRect = m_pAnims.m_pGraphicScript.GetGraphicsScriptSize();

            // A box with equal left and right edges has zero width and counts as no box.
            if (pRect.Left == pRect.Right)
                return false;

            // The script box is relative to the trigger: a box at (-10, -20) sized 20x40 on a
            // trigger at (100, 200) becomes (90, 180, 20, 40).
            pRect.Offset((int)GetX(), (int)GetY());
            
            if (pRectAlien.Intersects(pRect))
            {
                if( _bTakeAction == true)
                  return  ContactWith_Harmful_ToAlien(_Spr, 0);
            }
            return false;
        }
#endregion

    }
}
