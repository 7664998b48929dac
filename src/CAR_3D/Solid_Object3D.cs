/*
 * Places static scenery models (trees, rocks, pens and fences) in the 3D world, gives each one a
 * collision shape, lets it drop onto the terrain and draws it with a cached world matrix. Init
 * must run before any of the Set methods, because it creates the Collision_3D they configure. A
 * setter then picks the model and the collision kind, and SetUpCollision builds a bounding box
 * from that model at the current position. Update lowers a falling object one unit per call until
 * it reaches the height map, then tilts most models to the ground normal. HitByPlayer lifts the
 * object back up so that the fall repeats.
 */
using System;
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace CAR_3D
{
    public class Solid_Object3D : SpriteData3D
    {
        /// <summary>
        /// Collision shape: a range for trees and rocks, or a bounding box taken from the model for
        /// pens and fences.
        /// </summary>
        public Collision_3D m_Collision;

        /// <summary>
        /// Starts true, so a newly placed object drops to the terrain before it settles;
        /// HitByPlayer sets it again.
        /// </summary>
        public bool m_bFalling = true;

        public override void Init()
        {
            SetTriggerBase();

            SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE3D);
            m_BaseType = 0;

            m_Collision = new Collision_3D();
            m_Collision.Set_UseRange(18);
        }

        public void SetTree()
        {
            m_Collision.Set_UseRange(18);
            m_ModelId = MODELS. MOD_Tree;

            // Random yaw from Next(2000)/2000f, in radians from 0 up to 0.9995, so trees of one
            // model don't all face the same way.
            m_Rotation.Y = (GetRandomClass().Next(2000)) / 2000f;
            m_fScale = (GetRandomClass().Next(2000)) / 2000f;
            // Scale becomes 1 plus a random fraction, giving sizes from 1.0 up to just under 2.0.
            m_fScale += 1;

        }

        public void SetRock()
        {
            m_Collision.Set_UseRange(14);

            m_ModelId = MODELS.MOD_Rock;
            m_Rotation.Y = (GetRandomClass().Next(2000)) / 2000f;
        }

        public void SetPen()
        {
            m_Collision.Set_UseBoundingBox();

            m_ModelId = MODELS.MOD_Pen;
        }

        public void SetFence()
        {
            m_Collision.Set_UseBoundingBox();

            m_ModelId = MODELS.MOD_Fence_Long;
        }

        public void SetFence_EW()
        {
            m_Collision.Set_UseBoundingBox();

            m_ModelId = MODELS.MOD_Fence_Long_Rot;
        }

        public void SetFence_Small()
        {
            m_Collision.Set_UseBoundingBox();

            m_ModelId = MODELS.MOD_Fence;
        }

        public void SetFence_EW_Small()
        {
            m_Collision.Set_UseBoundingBox();

            m_ModelId = MODELS.MOD_Fence_Rot;
        }

        /// <summary>
        /// Only bounding-box collision needs work here; the range set by SetTree and SetRock uses
        /// no model data. Call this after the setter and after m_Position is final, because the box
        /// is taken from the model of m_ModelId at that position.
        /// </summary>
        public void SetUpCollision()
        {
            if (m_Collision != null)
            {
                if (m_Collision.m_CollisionType == Collision3DType.BoundingBox)
                {
                    m_Collision.GetBoundingBox(TheGame.Game1.m_gGameData.m_Models.m_Models[(int)m_ModelId], m_Position );
                }
            }
        }

        public override void Update()
        {

            // The object falls one unit per update, so from the height of 1200 set by HitByPlayer
            // onto ground at 0 it takes 1200 updates. The position is not snapped, so it stops
            // within one unit below the height-map value.
            if (m_bFalling)
            {
                Vector3 newPPos;
        
                newPPos = GetCurrentMap3D().GetHightMap(m_Position);
                if (newPPos.Y < m_Position.Y)
                {
                    m_Position.Y -= 1f;
                }
                else
                {
                    m_bFalling = false;

                    // Only the two long fence models keep their rotation; the short fences, trees,
                    // rocks and pens are tilted to the slope.
                    if (m_ModelId == MODELS.MOD_Fence_Long || m_ModelId == MODELS.MOD_Fence_Long_Rot)
                    {
                        // Fences do not set rotation
                    }
                    else
                    {
                        // Get Normal
                        Vector3 vecNormal;

                        vecNormal = new Vector3();
                        GetCurrentMap3D().GetHightMapNormal(m_Position, ref vecNormal);
                        // The tilt about Z is acos of the normal's X minus pi/2. On flat ground
                        // the normal is (0,1,0), acos(0) is pi/2, and the tilt is zero; the X tilt
                        // uses the normal's Z in the same way.
                        m_Rotation.Z = ((float)(Math.Acos(vecNormal.X)) - (1.5707963267948966192313216916398f));
                        // X is set from the negated tilt, so landing again on the same slope gives
                        // the same rotation.
                        m_Rotation.X = -((float)(Math.Acos(vecNormal.Z)) - (1.5707963267948966192313216916398f));


                    }
                }
            }
        }

        public override void Draw3D()
        {
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == true )
                return;
      
            Vector3 Pos = m_Position;

            Draw_SolidCache(Pos, m_Rotation, m_ModelId , 1  , -1, m_fScale);
        }

        private bool m_bHaveCache;
        private Matrix      m_CacheWorld;
        private Vector3     m_CachePosCheck;
        private Vector3     m_CacheRotCheck;


        /// <summary>
        /// Builds scale, then rotation X, Z, Y, then translation, and reuses that matrix while
        /// position and rotation equal those of the last build; scale, model and alpha are not part
        /// of the check. Both scale and position are multiplied by the display's world scale, so
        /// the model and its placement grow or shrink together.
        /// </summary>
        public void Draw_SolidCache(Vector3 _Pos, Vector3 _Rot, MODELS _ModelID, float _Alpha, int _PageID, float _fScale)
        {
            // NONE means no model. The model must also be loaded and have ModelData and a Model;
            // otherwise nothing is drawn.
            if (_ModelID == MODELS.NONE )
                return;

            _fScale *= Game1.m_gDisplay3DBase.m_fWorldScale;

            if (Game1.m_gDisplay3DBase.IsModelLoaded((int)_ModelID))
            {
                ModelData md = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID];

                if (md == null)
                    return;

                Model m = md.GetModel();
                if (m == null)
                    return;

                bool bUseCache = false;
                if (m_bHaveCache)
                {
                    if (_Pos == m_CachePosCheck &&
                        _Rot == m_CacheRotCheck)
                    {
                        bUseCache = true;

                    }
                }

                Matrix World;

                if (bUseCache == true)
                {
                    World = m_CacheWorld;
                }
                else
                {
                    Matrix matWorld = Matrix.CreateRotationX(_Rot.X) *
                                      Matrix.CreateRotationZ(_Rot.Z) *
                                      Matrix.CreateRotationY(_Rot.Y);

                    World = Matrix.CreateScale(_fScale) *
                                      matWorld *
                                      Matrix.CreateTranslation(_Pos * Game1.m_gDisplay3DBase.m_fWorldScale);


                    m_bHaveCache = true;

                    m_CacheWorld = World;
                    m_CachePosCheck = _Pos;
                    m_CacheRotCheck = _Rot;
                }


                // Environment-mapped models go through the effect path and use page 14 when no
                // positive page is given. Other models use the basic path and pass no page in that
                // case. Draw3D passes -1, so it always takes the default.
                if (md.m_eProcessor == CUSTOM_PROCESSOR.EnvironmentMappedModelProcessor)
                {
                    if (_PageID > 0)
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Effect(m, World, _Alpha, _PageID);
                    }
                    else
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Effect(m, World, _Alpha, 14);
                    }
                }
                else
                {
                    if (_PageID > 0)
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Basic(m, World, _Alpha, _PageID);
                    }
                    else
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Basic(m, World, _Alpha);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the object 1200 units up and restarts the fall in Update, which also re-tilts it
        /// when it lands.
        /// </summary>
        public void HitByPlayer(WORLD_3D.PlayerData_World3D _Player)
        {
            m_Position.Y = 1200;
            m_bFalling = true;

        }



    }
}
