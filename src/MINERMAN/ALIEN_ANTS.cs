/*
 * An ant enemy that wanders in random headings, moving only onto ant-hill or tunnel tiles, and
 * turns toward the player when very close. Its distance to the player drives the background ant
 * sound. Init gives each ant a random draw scale. If the ant was placed on a spawn tile, Init
 * turns that tile into a hill and creates three more ants in free item slots. Update picks a new
 * heading when its timer runs out or when the next step would leave passable tiles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;
using TheGame;
using MATH_LIB;

namespace MINERMAN
{
    public class Alien_Ants : ENGINE.Aliens
    {        
        /// <summary>
        /// Draw scale only; it is randomised in Init.
        /// </summary>
        float m_fScale = 0.35f;
        float m_fWalkDelay = 0;
        float m_fWalkDirection = 0;       

        /// <summary>
        /// Looked up on the first Update and then reused.
        /// </summary>
        PlayerData_MinerMan m_MainPlayer = null;

        public float m_fAntVolume;

        //--------------------------------------------
        public Alien_Ants()
        {
            SetVX(0);
        }


        //--------------------------------------------
        public Alien_Ants(int _MapID)
        {
            SetVX(0);
            m_BaseMap = _MapID;
        }

        //--------------------------------------------
        public override void Init()
        {
            GetCurrentMap().SetHarmPlayer(m_BaseItemId);
            SetRamlable();
            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_7);
            int rands = GetRandomClass().Next(3000);
            // Next(3000) gives 0 to 2999. Integer division by 100 then by 100.0 gives 0 to 0.29,
            // so the scale lands in 0.2 to 0.49. For example, 1234 gives 12, which gives 0.12,
            // which gives 0.32.
            m_fScale = (rands / 100) / 100.0f;
            m_fScale += 0.2f;

            //a spawn brick turns into an ant hill and spawns more ants
            if (GetCurrentMap().m_MapArray[(int)(GetX() / 32), (int)(GetY() / 32)] == MAP_BRICKTYPES.BRK_ANT_SPAWN)
            {
                // The tile becomes a hill before the children are created. Each child's Init then
                // sees a hill rather than a spawn tile, so the spawning does not repeat.
                GetCurrentMap().m_MapArray[(int)(GetX() / 32), (int)(GetY() / 32)] = MAP_BRICKTYPES.BRK_ANT_HILL;
                for (int i = 0; i < 3; i++)
                {
                    Alien_Ants m_ant = new Alien_Ants();
                    if (m_ant != null)
                    {
                        m_ant.SetX(GetX());
                        m_ant.SetY(GetY());
                        m_ant.m_BaseMap = this.m_BaseMap;
                        int nFreeItem = SpriteData.FindEmptyNextItem(90);

                        TheGame.Game1.m_gGameBase.GetGameCode().SetItem(nFreeItem, m_ant);
                        // Each child's Init adds its own 16-pixel offset, and the parent adds 16
                        // afterwards, so every ant ends up at the tile centre.
                        m_ant.Init();
                       
                    }
                }
            }

            SetX(GetX() + 16);
            SetY(GetY() + 16);
            m_fWalkDelay = 0;
        }

        
        //--------------------------------------------
        public override void Update()
        {
            if (m_MainPlayer == null)
            {
                m_MainPlayer = GetMainPlayer();
            }

            
            if (m_fWalkDelay > 0)
            {
                m_fWalkDelay--;
            }
            else
            {
                // Holds the new heading for 20 to 169 frames.
                m_fWalkDelay = GetRandomClass().Next(150) + 20; 
                int rand = GetRandomClass().Next(12566);
                // 0 to 12565 divided by 2000 gives 0 to about 6.28 radians, which covers a full
                // turn.
                m_fWalkDirection = (float)rand / 2000.0f;
            }

            // Turns gradually from the current rotation toward the chosen heading, passing 0.1 as
            // the turn amount.
            m_Rotation = Math_Lib.TurnToFaceAngle(m_Rotation, m_fWalkDirection, 0.1f);
            m_Anims.SetAnimIfNotSet(ANIMS.ANI_Ant_A_Walk_Down);
            m_Anims.Update();

            // add x
            float fxForce = 0.2f;

            // The walking direction is m_Rotation plus a quarter turn, scaled by 0.2 pixels per
            // frame.
            float fAddX = (float)Math.Cos(m_Rotation + MathHelper.PiOver2) * fxForce;
            float fAddY = (float)Math.Sin(m_Rotation + MathHelper.PiOver2) * fxForce;

            // Probes two steps ahead and converts that point to a tile index.
            int nNextX = (int)(GetX() + (fAddX * 2));
            int nNextY = (int)(GetY() + (fAddY * 2));

            nNextX = nNextX / 32;
            nNextY = nNextY / 32;

            if (CanWeMoveInTo(nNextX, nNextY))
            {
                SetX(GetX() + fAddX);
                SetY(GetY() + fAddY);
            }
            else
            {
                // When blocked, the timer is zeroed so a new heading is picked on the next frame.
                m_fWalkDelay = 0;
            }

            //chase the player
            if (m_MainPlayer != null)
            {
                fAddX = m_MainPlayer.GetX() - GetX();
                fAddY = m_MainPlayer.GetY() - GetY();
                float range = Math_Lib.GetRangeOf(fAddX, fAddY);
                // Within 24 pixels (three quarters of a tile), the ant snaps its rotation to face
                // the player.
                if (range < (32 * 0.75f))
                {
                    float angle = Math_Lib.GetAngleFromXY(fAddX, fAddY);
                    fxForce = 0.4f;

                    m_Rotation = angle + MathHelper.PiOver2;
                }

                // The sound is fed the distance to the player every frame, whether or not the ant
                // is chasing.
                GetSound().Play_AntBackGround(range);
            }
        }

        //--------------------------------------------
        public bool CanWeMoveInTo(int _x, int _y)
        {
            // Reads the map array directly, so the probed tile must lie inside it.
            int nItem = GetCurrentMap().m_MapArray[_x, _y];
            if (nItem == MAP_BRICKTYPES.BRK_ANT_HILL)
            {
                return true;
            }

            // ant tunnel brick can also be moved in to
            if (nItem == 1069)
            {
                return true;
            }

            return false;
        }

        //--------------------------------------------
        public PlayerData_MinerMan GetMainPlayer()
        {
            // Returns the miner player found in the lowest valid slot from 0 to 189, or null if
            // there is none.
            for (int i = 0; i < 190; i++)
            {
                if (ENGINE.Base_Items.GetItem(i) != null &&
                    ENGINE.Base_Items.GetItem(i).IsItemValidSprite())
                {
                    PlayerData_MinerMan player  = ENGINE.Base_Items.GetItem(i) as PlayerData_MinerMan;
                    if (player != null)
                    {
                        return player;
                    }
                }
            }

            return null;
        }

        //--------------------------------------------
        public override void Draw()
        {
            // Converts the world position to screen space by subtracting the current map's scroll
            // offsets.
            Vector2 vDraw = new Vector2(GetX() - GetCurrentMap().m_xOffSet, GetY() - GetCurrentMap().m_yOffSet);
            m_Anims.Draw(vDraw, Color.White, m_fScale, m_Rotation);
        }
    }
}
