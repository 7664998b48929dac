/*
 * A checkpoint gate on the 3D map: two poles placed a set gap either side of a point and turned by
 * the gate's Y rotation. LoadGameData reads the gap and rotation from map data, and Init converts
 * the map position to world coordinates and places the poles. Update drops the poles onto the
 * terrain and tests the controlled player's recent travel line against the line between them. A
 * crossing marks the gate triggered and sends its message, and Draw3D shows a traffic cone at each
 * pole.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;
using WORLD_3D;
using MATH_LIB;

namespace ENGINE
{
    public class TriggerData_Gate3D : TriggerData_Base
    {
        public Vector3 m_vecRotate;

        /// <summary>
        /// Distance from the gate centre to each pole; the default constructor sets 150 and
        /// LoadGameData replaces it from the map data.
        /// </summary>
        public int m_nGap;

        public Vector3 m_GateLeftSide;
        public Vector3 m_GateRightSide;

        /// <summary>
        /// Set on the first crossing and not cleared in this class; it selects the gate line
        /// colour.
        /// </summary>
        public bool m_bTriggered;

        public TriggerData_Gate3D(int nMapId)
        {
            nMapId++;
        }

        public TriggerData_Gate3D()
        {
            SetTriggerType(TRIGGER_TYPES.GATE_3D);

            m_nGap = 150;
            
            m_vecRotate = new Vector3();

            Init_Base();
        }

        /// <summary>
        /// Map coordinates become world ones: X is tripled, the map Y becomes Z tripled, height is
        /// cleared, and both X and Z are shifted by -1500. For example, X=500 and Y=1000 give X=0
        /// and Z=1500. The poles are placed only after this, because they depend on the converted
        /// position.
        /// </summary>
        public override void Init()
        {
            m_X *= 3;
            m_Z = m_Y * 3;
            m_Y = 0;


            m_X -= 1500;
            m_Z -= 1500;
                       
           
            CreateGatePoles();

            


            SetTriggerBase();
        }

        /// <summary>
        /// Each gate has Left and Right side poles. As the gate can rotate we need to figure out these positions
        /// based on the rotation of the gate.
        /// </summary>
        public void CreateGatePoles()
        {
            // The poles sit at the gate position plus and minus (cos r, -sin r) times the gap,
            // where r is the Y rotation. With r=0 and a gap of 150 they are 150 units left and
            // right in X; with r=pi/2 they move to Z+150 and Z-150.
            Vector3 GatePos = GetVector3();
            float GateRot = m_vecRotate.Y ;

            float xPos, zPos;
            xPos = (float)(Math.Cos(GateRot) * m_nGap);
            zPos = (float)(Math.Sin(GateRot) * m_nGap);

            m_GateLeftSide = GatePos;
            m_GateLeftSide.X -= xPos;
            m_GateLeftSide.Z += zPos;


            m_GateRightSide = GatePos;
            m_GateRightSide.X += xPos;
            m_GateRightSide.Z -= zPos;

        }


        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            m_Z = -m_Z;

            // Reads the gap first, then the X, Y and Z rotations as unsigned 16-bit values in
            // thousandths of a radian. So 1571 gives about 1.571, and the range is 0 to 65.535.
            m_nGap = _br.ReadUInt16();

            float fX, fY, fZ;

            fX = (float)_br.ReadUInt16();
            fY = (float)_br.ReadUInt16();
            fZ = (float)_br.ReadUInt16();


            fX /= 1000f;
            fY /= 1000f;
            fZ /= 1000f;

            m_vecRotate = new Vector3(fX, fY, fZ);
        }


        public override void Update()
        {
            // Dumb way of calculating rotation
            m_GateLeftSide = Base_Items.GetCurrentMap3D().GetHightMap(m_GateLeftSide);
            // The poles are re-projected onto the terrain on every update, so their heights follow
            // the height map.
            m_GateRightSide = Base_Items.GetCurrentMap3D().GetHightMap(m_GateRightSide);

            Vector2 Gate_Left = new Vector2(m_GateLeftSide.X, m_GateLeftSide .Z );
            Vector2 Gate_Right = new Vector2(m_GateRightSide.X , m_GateRightSide.Z );

            WORLD_3D.PlayerData_World3D o;

            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidSprite3D() == true)
                    {
                        SpriteData3D gSprite = (SpriteData3D)Base_Items.GetItem(i);
                        // Base type 1 marks a player, and only a player that is displayed and on
                        // control pad 0 is tested.
                        if (gSprite.m_BaseType == 1)
                        {
                            o = (PlayerData_World3D)gSprite;

                            //Ignore if not displaying
                            if (o.m_bDisplay == true)
                            {
                                //Ignore only controlled player
                                if (o.m_ControllPad == 0)
                                {
                                    float LEN = 80;

                                    Vector3 Pos, Rot;

                                    Pos = o.m_Position;
                                    Rot = o.m_Rotation;

                                    Matrix matWorld2 = Matrix.CreateRotationX(Rot.X) * Matrix.CreateRotationZ(Rot.Z) * Matrix.CreateRotationY(Rot.Y);
                                    Vector3 lookUpVec = new Vector3(0, 0, LEN);
                                    // The facing vector is the local (0,0,80) turned by the
                                    // player's X, Z, Y rotation. Subtracting it gives a segment
                                    // from the player to a point 80 units behind, so the gate
                                    // registers while the player is within 80 units past it.
                                    Vector3 RotatedCameraPositionOffset = Vector3.TransformNormal(lookUpVec, matWorld2);

                                    Vector3 ePos, eTo;
                                    ePos = Pos;
                                    eTo = Pos - RotatedCameraPositionOffset;

              

                                    Vector2 _a = new Vector2(ePos.X, ePos.Z);
                                    Vector2 _b = new Vector2(eTo.X, eTo.Z);


                                    // The intersection is tested in the XZ plane only;
                                    // GetLinetoLine returning an X of -9999 means no crossing. The
                                    // message is sent on each update in which the segment still
                                    // crosses, since m_bTriggered isn't checked first.
                                    if (Math_Lib.GetLinetoLine(_a, _b, Gate_Left, Gate_Right).X != -9999)
                                    {
                                        m_bTriggered = true;
                                        SendMessageNow();
                                    }


                                    ePos.Y += LEN ;
                                    eTo.Y += LEN ;

                                }
                            }
                        }
                    }
                }
            }
        }


        public override void Draw3D()
        {
            // Both cones are drawn with the gate's own rotation, full alpha and the default page.
            Game1.m_gDisplay3DBase.DrawModel_Basic(m_GateLeftSide, m_vecRotate, MODELS.MOD_Traffic_Cone, 1, -1);
            Game1.m_gDisplay3DBase.DrawModel_Basic(m_GateRightSide, m_vecRotate, MODELS.MOD_Traffic_Cone, 1, -1);


            Vector3 Line_a, Line_b;
            Line_a = m_GateLeftSide;
            Line_b = m_GateRightSide;

            // The line end points sit 25 units above the poles and 2 units toward -X.
            Line_a.Y += 25.0f;
            Line_b.Y += 25.0f;

            Line_a.X -= 2;
            Line_b.X -= 2;

            // Green while untriggered, ghost white once a player has crossed.
            Color LineCol = Color .Green ;

            if (m_bTriggered == true)
                LineCol = Color.GhostWhite;
        }
    }
}
