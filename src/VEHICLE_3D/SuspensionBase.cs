/*
 * Models one suspended wheel as a body-relative mount point plus a travel value kept between
 * m_fMin and m_fMax. The wheel's world position is the mount point, lowered by the travel and
 * rotated by the car's matrix, added to the car position. Callers must set that position through
 * SetWorldPosition, FixWheels or DrawWorld before the ground test runs. The ground test reads the
 * stored position against the current 3D map's height map. Update pulls the travel toward its
 * maximum and re-clamps it, and SetUpDown then turns the travel into move-up and move-down flags.
 */
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace VEHICLE_3D
{
    public class SuspensionBase
    {
        /// <summary>
        /// Mount point relative to the car body, in the car's local axes; SetWorldPosition and
        /// SetCarBodyPos rotate it into world space.
        /// </summary>
        Vector3 m_vecPosOffSet = new Vector3();

        /// <summary>
        /// Last world position from SetWorldPosition; the ground checks read this stored value, so
        /// it must be set before them.
        /// </summary>
        Vector3 m_vecWorldPosition = new Vector3();
        public MODELS m_ModelID;

        public bool m_bMoveUp;
        public bool m_bMoveDown;

        /// <summary>
        /// Travel range and current value; a larger current hangs the wheel lower, because
        /// GetFinalOffSet subtracts it from the mount Y.
        /// </summary>
        float m_fMax = 15;
        float m_fMin = 2;
        float m_fCurrent = 9;



        public float m_yAngle;
        public float m_fRoll;



        /// <summary>
        /// Filled on the first GetWorldMap call and kept afterwards.
        /// </summary>
        MapData3D_Item m_CachedMap = null;




        public SuspensionBase(CAR_3D.Table_Car_Discription.Car_Parts_Detials CarParts)
        {

            //Direct Copy
            m_vecPosOffSet = CarParts.m_vecOffSetPos;
            m_ModelID = CarParts.m_ModelID;
        }
        public SuspensionBase(Vector3 vec , MODELS _eModel)
        {

            //Direct Copy
            m_vecPosOffSet = vec;
            m_ModelID = _eModel;
        }





        public MapData3D_Item GetWorldMap()
        {

            if (m_CachedMap == null)
            {
                m_CachedMap = ENGINE.Base_Items.GetCurrentMap3D();

            }

            return m_CachedMap;
        }


        /// <summary>
        /// Does not clamp at once; the next ModOffSet, SetOffSet or Clamp applies the new limit.
        /// SetUpDown has its own bands only for a maximum of exactly 15, 13 or 24.
        /// </summary>
        public void SetMax(float _fMax)
        {

            m_fMax = _fMax;

        }


        public float GetCurrent()
        {

            return m_fCurrent;


        }


        public void ModOffSet(float _fOffSet)
        {

            m_fCurrent += _fOffSet;

            Clamp();
        }

        public void SetOffSet(float _fOffSet)
        {

            m_fCurrent = _fOffSet;

            Clamp();
        }





        /// <summary>
        /// The maximum is applied before the minimum, so if the maximum is set below 2 the result
        /// ends at the minimum.
        /// </summary>
        public void Clamp()
        {
            if (m_fCurrent > m_fMax)
            {

                m_fCurrent = m_fMax;
            }

            if (m_fCurrent < m_fMin)
            {

                m_fCurrent = m_fMin;
            }


        }

        /// <summary>
        /// Sets the travel to 2, the default minimum, without clamping.
        /// </summary>
        public void Test()
        {

            m_fCurrent = 2;
        }

        /// <summary>
        /// For a mount offset of (10, 0, 20) and a travel of 9 this gives (10, -9, 20).
        /// </summary>
        public Vector3 GetFinalOffSet()
        {
            Vector3 vecFinalOffSet = m_vecPosOffSet;

            vecFinalOffSet.Y -= m_fCurrent;

            return vecFinalOffSet;

        }




        public Vector3 GetWorldPosition()
        {

            return m_vecWorldPosition;
        }


        /// <summary>
        /// Sets m_bMoveDown when the travel is above an upper band and m_bMoveUp when it is below a
        /// lower band. The bands are chosen by an exact float match on m_fMax: 15 uses 11 and 8, 13
        /// uses 10 and 5, 24 uses 18 and 10, and any other maximum uses 7 and 4. With a maximum of
        /// 15, a travel of 12 sets only the down flag and a travel of 9 clears both.
        /// </summary>
        public void SetUpDown()
        {



            float _fCurrent = m_fCurrent;



            if (m_fMax == 15)
            {
                if (_fCurrent > 11)
                {
                    m_bMoveDown = true;
                }
                else
                {
                    m_bMoveDown = false;
                }

                if (_fCurrent < 8)
                {
                    m_bMoveUp = true;
                }
                else
                {
                    m_bMoveUp = false;
                }
            }
            else
                if (m_fMax == 13)
                {
                    if (_fCurrent > 10)
                    {
                        m_bMoveDown = true;
                    }
                    else
                    {
                        m_bMoveDown = false;
                    }

                    if (_fCurrent < 5)
                    {
                        m_bMoveUp = true;
                    }
                    else
                    {
                        m_bMoveUp = false;
                    }
                }
                else
                 if (m_fMax == 24)
                 {
                     if (_fCurrent > 18)
                     {
                         m_bMoveDown = true;
                     }
                     else
                     {
                         m_bMoveDown = false;
                     }

                     if (_fCurrent < 10)
                     {
                         m_bMoveUp = true;
                     }
                     else
                     {
                         m_bMoveUp = false;
                     }
                 }
                 else
                {
                    if (_fCurrent > 7)
                    {
                        m_bMoveDown = true;
                    }
                    else
                    {
                        m_bMoveDown = false;
                    }

                    if (_fCurrent < 4)
                    {
                        m_bMoveUp = true;
                    }
                    else
                    {
                        m_bMoveUp = false;
                    }
                }



        }



        public void SetWorldPosition(Matrix _maxRotation, Vector3 _vecPos, Vector3 _vecRot)
        {

            // TransformNormal applies the car's rotation to the lowered offset without
            // translation; the car position is then added.
            Vector3 pos = Vector3.TransformNormal(GetFinalOffSet(), _maxRotation);

            m_vecWorldPosition = _vecPos + pos;
        }

        /// <summary>
        /// Works like SetWorldPosition but uses the raw mount offset with no travel, and returns
        /// the point instead of storing it.
        /// </summary>
        public Vector3 SetCarBodyPos(Matrix _maxRotation, Vector3 _vecPos, Vector3 _vecRot)
        {

            Vector3 pos = Vector3.TransformNormal(m_vecPosOffSet, _maxRotation);

            return _vecPos + pos;
        }

        public void UpdateWithGround()
        {
            Vector3 _vecPos = GetWorldPosition();

            Vector3 vecMapPos = GetWorldMap().GetHightMap(_vecPos);

            // Acts only when the stored wheel Y is less than 17 above the ground. The
            // wheel-to-ground difference is added to the travel: a wheel at 95 over ground at 100
            // gives -5, so a travel of 9 becomes 4 and the wheel rises. The stored world position
            // is not recomputed here.
            if (vecMapPos.Y + 17 > _vecPos.Y)
            {

                //Get Diference
                float _fDiference = _vecPos.Y - vecMapPos.Y;


                ModOffSet(_fDiference);

            }
      

        }

        /// <summary>
        /// The order matters, because the world position must be fresh before the ground test reads
        /// it. The extra Clamp also applies a maximum changed by SetMax when the ground test made
        /// no change.
        /// </summary>
        public void FixWheels(Matrix _maxRotation, Vector3 _vecPos, Vector3 _vecRot)
        {

            SetWorldPosition(_maxRotation, _vecPos, _vecRot);

            UpdateWithGround();

            Clamp();

            SetUpDown();
        }


        public void Update()
        {


            UpdateWithGround();

            // Relaxes the travel toward m_fMax by 1/35 of the remaining gap on each call: with a
            // maximum of 15, a travel of 8 gains 0.2 and becomes 8.2. Uses the world position from
            // the last SetWorldPosition or DrawWorld.
            float _fDiference = m_fMax - m_fCurrent;
            _fDiference /= 35;
            m_fCurrent += _fDiference;

     

            Clamp();
            SetUpDown();


        }
        public void DrawWorld(int _nIndex, Matrix _maxRotation, Vector3 _vecPos, Vector3 _vecRot)
        {
            Vector3 _vecPosBase = GetWorldPosition();
            Vector3 vecMapPos = GetWorldMap().GetHightMap(_vecPosBase);


            // _vecRot is a struct passed by value, so adding the wheel's yaw and roll leaves the
            // caller's rotation untouched.
            _vecRot.Y += m_yAngle;
            _vecRot.X += m_fRoll;

            // Recomputes the world position with the current travel, so the model is drawn where
            // the latest Update left the wheel.
            SetWorldPosition(_maxRotation, _vecPos, _vecRot);

            Game1.m_gDisplay3DBase.DrawModel_Basic(m_vecWorldPosition, _vecRot, m_ModelID, 1, -1);
        }
    }
}
