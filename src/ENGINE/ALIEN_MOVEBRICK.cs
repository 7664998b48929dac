/*
 * A brick sprite that slides across the tile grid one 32-pixel tile at a time, in a fixed
 * direction chosen by its alien type, and marks the map so the tiles it holds read as solid. Each
 * Update stamps BRK_BLOCKDRAWN on the tile under the brick. When m_Delay is zero, it clears the
 * tile it last recorded, tests the next tile with CanWeMoveInTo, reserves that tile and starts a
 * 16-frame slide. The slide moves 2 pixels a frame, so 16 × 2 = 32 covers exactly one tile. The
 * four subclasses only set the base map and zero the x velocity; the direction comes from
 * m_AlienType.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;
using TheGame;

namespace ENGINE
{
    public class Alien_MoveBrick_All : Aliens
    {
        /// <summary>
        /// Tile column and row last written by UpdateMapBricks. An m_LastX of 0 means nothing has
        /// been recorded yet, so a brick leaving column 0 never has its old tile cleared.
        /// </summary>
        int m_LastX, m_LastY;

        /// <summary>
        /// Frames left in the current slide. It is set to 16 when a move starts, and while it is
        /// nonzero Update moves the brick 2 pixels per frame instead of looking for a new move.
        /// </summary>
        public int m_Delay = 0;
        /// <summary>
        /// Counted down to zero once per Update while it is positive.
        /// </summary>
        public int m_RotateDelay = 0;
        /// <summary>
        /// Makes sure the rocks-moving script message is sent at most once per brick.
        /// </summary>
        bool m_bFirstMove = true;

        public Alien_MoveBrick_All()
        {
        }

        //--------------------------------------------
        public override void Init()
        {            
            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_6);
            // Adds half a tile so the position sits at the tile centre, and GetX()/32 then names
            // the intended cell. For example, placed at x 64 it becomes 80, and 80/32 = 2.
            SetX(GetX() + 16);
            SetY(GetY() + 16);
            m_Anims.SetAnimIfNotSet(ANIMS.ANI_MovingBricks);            
        }

        //--------------------------------------------
        public void UpdateMapBricks()
        {
         
            // Skips clearing until a tile has been recorded, using column 0 as the "none yet"
            // marker.
            if (m_LastX != 0)
            {
                // Frees the tile the brick left. SetMapBrick still refuses to overwrite any of the
                // four quad bricks.
                SetMapBrick(m_LastX, m_LastY, 0);
            }
            // Marks the current tile as solid and then remembers it, so the next call can clear
            // it.
            SetMapBrick((int)(GetX() / 32), (int)(GetY() / 32), MAP_BRICKTYPES.BRK_BLOCKDRAWN);
            m_LastX = (int)(GetX() / 32);
            m_LastY = (int)(GetY() / 32);
        }

        //--------------------------------------------
        public bool CanWeMoveInTo( int _x, int _y )
        {
            // Reads the map array directly, so callers must pass a column and row inside it.
            int nItem = GetCurrentMap().m_MapArray[_x, _y];
            if (nItem == MAP_BRICKTYPES.BRK_NOBRICK)
            {
                return true;
            }
            if (nItem == MAP_BRICKTYPES.BRK_ROCKS)
            {
                return true;
            }
            // A smashing rock counts as passable, but finding one fires a particle effect at that
            // tile's centre (tile*32+16), a pad rumble and a smash sound, every time it is
            // checked.
            if (nItem == MAP_BRICKTYPES.BRK_ROCKDROP_SMASHING)
            {
                MapData.CreateParticaleEffectFrom(-1, 1, -1, (_x * 32) + 16, (_y * 32) + 16, LAYERS.LAYER_8);
                RumbleControll rumble = GetRumbleControll();
                rumble.Set((Microsoft.Xna.Framework.PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 
                           0.5f, 10, 5.0f);
                GetSound().PlaySoundEffect(SOUNDS.SND_RockSmash);

                return true;
            }
            // Every other brick type blocks the move.
            return false;
        }

        //--------------------------------------------
        public void SetMapBrick(int _x, int _y, int _Brk)
        {
            // Only BRK_BLOCKDRAWN and BRK_NOBRICK are ever written; any other _Brk value does
            // nothing. A tile already holding a quad brick is left unchanged in both cases.
            if ((_Brk == MAP_BRICKTYPES.BRK_BLOCKDRAWN) &&
                GetCurrentMap().m_MapArray[_x, _y] != MAP_BRICKTYPES.BRK_QUAD3 &&
                GetCurrentMap().m_MapArray[_x, _y] != MAP_BRICKTYPES.BRK_QUAD1 &&
                GetCurrentMap().m_MapArray[_x, _y] != MAP_BRICKTYPES.BRK_QUAD4 &&
                GetCurrentMap().m_MapArray[_x, _y] != MAP_BRICKTYPES.BRK_QUAD2)
            {
                GetCurrentMap().m_MapArray[_x, _y] = MAP_BRICKTYPES.BRK_BLOCKDRAWN;
            }
            if (_Brk == MAP_BRICKTYPES.BRK_NOBRICK &&
                GetCurrentMap().m_MapArray[_x, _y] != MAP_BRICKTYPES.BRK_QUAD3 &&
                GetCurrentMap().m_MapArray[_x, _y] != MAP_BRICKTYPES.BRK_QUAD1 &&
                GetCurrentMap().m_MapArray[_x, _y] != MAP_BRICKTYPES.BRK_QUAD4 &&
                GetCurrentMap().m_MapArray[_x, _y] != MAP_BRICKTYPES.BRK_QUAD2)
            {
                GetCurrentMap().m_MapArray[_x, _y] = MAP_BRICKTYPES.BRK_NOBRICK;
            }
        }

        //--------------------------------------------
        public void CheckFristMove()
        {
            // Only on map 1 does the first successful move post the rocks-moving script message.
            // It goes to the nearest player, which is cast to the miner player type.
            if (Game1.m_gGameBase.GetGameCode().GetCurrentMapId() == 1)
            {
                if (m_bFirstMove)
                {
                    m_bFirstMove = false;
                    MINERMAN.PlayerData_MinerMan player = (MINERMAN.PlayerData_MinerMan)GetCloestPlayerTo(this);
                    player.SetScriptMessage(GRAPHICSSTAGE.GFS_Show_RocksMoving, true);
                }
            }
        }

        //--------------------------------------------
        public override void Update()
        {
            
            if (m_RotateDelay > 0)
            {
                m_RotateDelay--;
            }

            // Re-stamps the tile under the current position on every frame, including mid-slide.
            // Once the position crosses into the next cell, that cell is the one marked.
            SetMapBrick((int)(GetX() / 32), (int)(GetY() / 32), MAP_BRICKTYPES.BRK_BLOCKDRAWN);

            // rotate to move
            if (m_Delay == 0)
            {
                // Each alien type has one fixed direction: SPINCLOCKROCK goes down, 90 goes up,
                // 180 goes left and 270 goes right.
                switch ((ALIEN_CAST)m_AlienType)
                {
                    case ALIEN_CAST.SPINCLOCKROCK:
                        // Clears the tile just left and records the current one before testing, so
                        // the brick never blocks its own old cell.
                        UpdateMapBricks(); 
                        // bottom
                        if (CanWeMoveInTo((int)(GetX() / 32), (int)(GetY() / 32) + 1))
                        {      

                            // 16 frames at 2 pixels each move the brick exactly one 32-pixel tile.
                            m_Delay = 16;
                            // Reserves the target tile straight away, so it reads as solid before
                            // the brick arrives.
                            SetMapBrick((int)(GetX() / 32), (int)(GetY() / 32) + 1, MAP_BRICKTYPES.BRK_BLOCKDRAWN);
                            CheckFristMove();
                        }
                        break;
                    case ALIEN_CAST.SPINCLOCKROCK90:
                        // Sets the drawn rotation only; the movement axis is fixed by the switch
                        // in the else branch.
                        m_Rotation = MathHelper.Pi;
                        UpdateMapBricks(); 
                        // top
                        if (CanWeMoveInTo((int)(GetX() / 32), (int)(GetY() / 32) - 1))
                        {
                         
                            m_Delay = 16;
                            SetMapBrick((int)(GetX() / 32), (int)(GetY() / 32) - 1, MAP_BRICKTYPES.BRK_BLOCKDRAWN);
                            CheckFristMove();
                        }
                        break;
                    case ALIEN_CAST.SPINCLOCKROCK180:
                        m_Rotation = MathHelper.PiOver2;
                        UpdateMapBricks(); 
                        // left
                        if (CanWeMoveInTo((int)(GetX() / 32) - 1, (int)(GetY() / 32)))
                        {
                          
                            m_Delay = 16;
                            SetMapBrick((int)(GetX() / 32) - 1, (int)(GetY() / 32), MAP_BRICKTYPES.BRK_BLOCKDRAWN);
                            CheckFristMove();
                        }
                        break;
                    case ALIEN_CAST.SPINCLOCKROCK270:
                        m_Rotation = -MathHelper.PiOver2;
                        UpdateMapBricks(); 
                        // right
                        if (CanWeMoveInTo((int)(GetX() / 32) + 1, (int)(GetY() / 32)))
                        {
                            
                            m_Delay = 16;
                            SetMapBrick((int)(GetX() / 32) + 1, (int)(GetY() / 32), MAP_BRICKTYPES.BRK_BLOCKDRAWN);
                            CheckFristMove();
                        }
                        break;
                }
            }
            else
            {
                // During a slide, the brick advances the animation and moves 2 pixels along its
                // type's axis each frame until m_Delay reaches zero.
                m_Delay--;
                m_Anims.Update();
                switch ((ALIEN_CAST)m_AlienType)
                {
                    case ALIEN_CAST.SPINCLOCKROCK:
                        SetY(GetY() + 2);
                        break;
                    case ALIEN_CAST.SPINCLOCKROCK90:
                        SetY(GetY() - 2);
                        break;
                    case ALIEN_CAST.SPINCLOCKROCK180:
                        SetX(GetX() - 2);
                        break;
                    case ALIEN_CAST.SPINCLOCKROCK270:
                        SetX(GetX() + 2);
                        break;
                }
            }
        }
    }

    //--------------------------------------------
    public class Alien_MoveBrick_Down : Alien_MoveBrick_All
    {

        /// <summary>
        /// The subclasses add no behaviour of their own. The map-id constructor only zeroes the x
        /// velocity and sets the base map.
        /// </summary>
        public Alien_MoveBrick_Down()
        {
        }

        //--------------------------------------------
        public Alien_MoveBrick_Down(int _MapID)
        {
            SetVX(0);
            m_BaseMap = _MapID;
        }
    }

    //--------------------------------------------
    public class Alien_MoveBrick_Up : Alien_MoveBrick_All
    {
        public Alien_MoveBrick_Up()
        {
        }
        //--------------------------------------------
        public Alien_MoveBrick_Up(int _MapID)
        {
            SetVX(0);

            m_BaseMap = _MapID;
        }
    }

    //--------------------------------------------
    public class Alien_MoveBrick_Left : Alien_MoveBrick_All
    {
        public Alien_MoveBrick_Left()
        {

        }
        //--------------------------------------------
        public Alien_MoveBrick_Left(int _MapID)
        {
            SetVX(0);
            m_BaseMap = _MapID;
        }

    }

    //--------------------------------------------
    public class Alien_MoveBrick_Right : Alien_MoveBrick_All
    {
        public Alien_MoveBrick_Right()
        {

        }
        //--------------------------------------------
        public Alien_MoveBrick_Right(int _MapID)
        {
            SetVX(0);

            m_BaseMap = _MapID;
        }

    }
}
