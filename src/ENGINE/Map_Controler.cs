/*
 * A sprite that owns a second map layer, scrolls it by its own position and wraps it on both axes.
 * Init loads map data and collision for the id taken from m_CurrentSpeed. It copies each collision
 * line into a free slot of the current map and stores that slot in the line's m_IndexRef. Each
 * Update wraps the position, sets the layer offsets, and rewrites each linked copy as its stored
 * coordinates minus the offset, shifted by one map span when out of range. Init must run first,
 * because the links are made there.
 */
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
    public class Map_Controler : SpriteData
    {
        /// <summary>
        /// Map number of the layer, taken from m_CurrentSpeed in Init.
        /// </summary>
        public int m_MadID;
        public MapData m_MapData;

        //--------------------------------------------
        public Map_Controler(int _MapId)
        {
            m_BaseMap = _MapId;
        }

        //--------------------------------------------
        public override void Init()
        {        
            // The layer's map number is carried in the speed field.
            m_MadID = (int)m_CurrentSpeed;
        
            m_MapData = new MapData();
            m_MapData.LoadMapData(m_MadID);
            m_MapData.LoadMapCollision(m_MadID);
            m_MapData.m_DrawLevel = m_MadID;

            //fix for infinite map
            for (int i = 0; i < 1300; i++)
            {
                // Scans all 1300 collision slots. Each non-null line is copied into the current
                // map by its stored coordinates and type, and m_IndexRef keeps the slot of that
                // copy so Update can rewrite it.
                if (m_MapData.m_CollisionList[i] != null)
                {
                    int nNextId = GetCurrentMap().FindEmptyLineData();
                    CollisionData_Lines lineEx = (CollisionData_Lines)m_MapData.m_CollisionList[i];
                    GetCurrentMap().m_CollisionList[nNextId] = new CollisionData_Lines
                        (   lineEx.GetStoreStartX(), 
                            lineEx.GetStoreStartY(), 
                            lineEx.GetStoreEndX(), 
                            lineEx.GetStoreEndY(), 
                            lineEx.GetLineType());

                        m_MapData.m_CollisionList[i].m_IndexRef = nNextId;
                }
            }

            //fixes bug on setting map withthe sprite
            float X = GetX();
            float Y = GetY();
            // A position of exactly 512 on either axis is reset to 0 before the layer starts.
            if (X == 512)
            {
                SetX(0.0f);
            }
            if (Y == 512.0f)
            {
                SetY(0f);
            }

            SetLayer(LAYERS.LAYER_5);
        }

        //--------------------------------------------
        public override void Update()
        {
            // Does nothing until Init has loaded map data.
            if (m_MapData != null)
            {
                UpdateStage();
                // The sprite position is the layer's scroll offset.
                m_MapData.m_xOffSet = (int)GetX();
                m_MapData.m_yOffSet = (int)GetY();

                // This wills set the sprite pos in a loop if you want a o 
                // looping map e.g snake mimic
                if (GetY() < 0)
                {
                    // The vertical wrap span is m_MapHeight*16 pixels, while the horizontal span
                    // is m_MapWidth*32. For example, with a height of 40 the span is 640, and a Y
                    // of -1 jumps to 640.
                    SetY(m_MapData.m_MapHeight * 16);
                }
                if (GetY() > m_MapData.m_MapHeight * 16)
                {
                    SetY(0);
                }
                if (GetX() < 0)
                {
                    SetX(m_MapData.m_MapWidth * 32);
                }
                if (GetX() > m_MapData.m_MapWidth * 32)
                {
                    SetX(0);
                }

                // Moves every linked collision copy to match the current scroll.
                for (int i = 0; i < 1300; i++)
                {
                    if (m_MapData.m_CollisionList[i] != null)
                    {
                        int nNextId = m_MapData.m_CollisionList[i].m_IndexRef;
                        CollisionData_Lines lineEx = (CollisionData_Lines)m_MapData.m_CollisionList[i];
                        CollisionData_Lines lineExIndex = (CollisionData_Lines)GetCurrentMap().m_CollisionList[nNextId];
                        float fStartY = lineEx.GetStoreStartY() - m_MapData.m_yOffSet;
                        float fEndY =  lineEx.GetStoreEndY() - m_MapData.m_yOffSet;

                        // Pulls a line back into range by one span. For example, with span 640,
                        // stored Y 10 and offset 100: 10 - 100 = -90, and -90 + 640 = 550.
                        if (fStartY < 0 || fEndY < 0)
                        {
                            fStartY += m_MapData.m_MapHeight * 16;
                            fEndY += m_MapData.m_MapHeight * 16;
                        }
                        // Only one shift per axis is applied. Both ends move together, so a line
                        // is never split across the seam.
                        if (fStartY > m_MapData.m_MapHeight * 16 ||
                            fEndY > m_MapData.m_MapHeight * 16)
                        {
                            fStartY -= m_MapData.m_MapHeight * 16;
                            fEndY -= m_MapData.m_MapHeight * 16;
                        }

                        float fStartX = lineEx.GetStoreStartX() - m_MapData.m_xOffSet ;
                        float fEndX = lineEx.GetStoreEndX() - m_MapData.m_xOffSet;
                        if (fStartX < 0 || fEndX < 0)
                        {
                            fStartX += m_MapData.m_MapWidth * 32;
                            fEndX += m_MapData.m_MapWidth * 32;
                        }
                        if (fStartX > m_MapData.m_MapWidth * 32 ||
                            fEndX > m_MapData.m_MapWidth * 32)
                        {
                            fStartX -= m_MapData.m_MapWidth * 32;
                            fEndX -= m_MapData.m_MapWidth * 32;
                        }

                        // Writes into the linked copy in the current map; the layer's own stored
                        // coordinates stay unchanged.
                        lineExIndex.SetStoreStartX(fStartX);
                        lineExIndex.SetStoreStartY(fStartY);
                        lineExIndex.SetStoreEndX(fEndX);
                        lineExIndex.SetStoreEndY(fEndY);
                        GetCurrentMap().m_CollisionList[nNextId] = lineExIndex;
                    }
                }            
            }          
        }

        //--------------------------------------------
        public override void Draw()
        {
            // Draws the layer with the current offsets through the warp map draw.
            Game1.m_gDisplayBase.DrawMap_Warp(m_MapData);
        }

        //--------------------------------------------
        public override bool ContactWithSprite(int _SpriteId, int _CollisionID)
        {            
            // This sprite never reacts to contact.
            return false;
        }
    }   
}
