/*
 * Runs two roaming characters and one animated prop for the 3D driving level. The UFO hovers above
 * the height map, picks the nearest trigger whose model id is 3, and flies to it. It then lifts
 * and shrinks that trigger under a pulsing beam, credits the main player and flies on. The mole
 * travels unseen between open triggers with model id 4, surfaces at each one, and closes it if the
 * player drives within 60 units. The flag-post modifier keeps one copy of a model's vertices in
 * static arrays, bends a fixed set of them on each draw and uploads the result.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using ENGINE;
using CAR_3D;

namespace WORLD_3D
{
    /// <summary>
    /// Runs a fly, chase and beam mode machine inside Update. m_fShipYOffSet is written by the draw
    /// methods and read by the beam step, so the lift height uses the bob offset from the last
    /// draw.
    /// </summary>
    public class Alien_UFO : ENGINE.SpriteData3D
    {
        /// <summary>
        /// Starts at 1.0. MoveToPoint then keeps it roughly between 0.5 and 2.5, changing it by
        /// 0.01 per call.
        /// </summary>
        float m_fSpeed=1.0f;
        TriggerData_Model3D m_TargetTrigger;
        PlayerData_World3D m_MainPlayer;
        /// <summary>
        /// Current heading in radians, turned gradually toward the target each MoveToPoint call.
        /// </summary>
        float m_DifRotate;
        /// <summary>
        /// Vertical bob equal to cos(timer*2)*15, so it lies between -15 and 15.
        /// </summary>
        float m_fShipYOffSet;

        /// <summary>
        /// Yaw added on every Update. It starts at zero and settles near 0.05 per frame outside the
        /// beam.
        /// </summary>
        float m_fSpinSpeed;
        /// <summary>
        /// These two flags keep the buzz from restarting every frame, and start or pause the beam
        /// sound once per mode change.
        /// </summary>
        bool m_bPlayingSound_Buzz = false;
        bool m_bPlayingSound_Beam = false;

        public Alien_UFO()
	    {
	    }

        
        /// <summary>
        /// Starts the ship in flying mode. The beam model is preloaded because it is drawn only
        /// while beaming.
        /// </summary>
        public override void Init()
        {
            SetTriggerBase();
            SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE3D);
            m_BaseType = 0;
            m_Mode = ALIEN_MODE.CAR_UFO_FLY;
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_UFO_Base_Beam);
        }

        /// <summary>
        /// Scans item slots 0 to 189 and returns the nearest model-3D trigger whose m_nModelId is
        /// 3, or null if there is none.
        /// </summary>
        public TriggerData_Model3D GetCloestAvatar()
        {
            float fDist = 99999.0f;
            TriggerData_Model3D pCutsten = null;
  
            for (int i = 0; i < 190; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidTrigger())
                    {
                        TriggerData_Base pT = (TriggerData_Base)Base_Items.GetItem(i);
                        if (pT.GetTriggerType() == TRIGGER_TYPES.MODEL_3D)
                        {
                            TriggerData_Model3D pC =pT  as TriggerData_Model3D;
                            if (pC != null && pC.m_nModelId == 3)
                            {
                                // Flat distance from the GetX and GetY of both objects. For
                                // example, offsets of 30 and 40 give 50.
                                float fx = GetX() - pT.GetX();
                                float fz = GetY() - pT.GetY();
                                float fdis = (float)(Math.Sqrt(fx * fx + fz * fz));

                                // The first candidate overwrites fDist, so the 99999 start value
                                // never decides. Later candidates replace it only when strictly
                                // closer, so on a tie the lower slot wins.
                                if (pCutsten == null) { fDist = fdis; pCutsten = pC; }
                                if (fDist > fdis) { pCutsten = pC; fDist = fdis; }
                            }
                        }
                    }
                }
            }

            return pCutsten;
        }

        /// <summary>
        /// Steers one step toward _pos in the X-Z plane and ignores _pos.Y.
        /// </summary>
        public void MoveToPoint(Vector3 _pos)
        { 
            Vector2 pDirCalc = new Vector2(_pos.X - m_Position.X, _pos.Z - m_Position.Z);
            
            float fDist = MATH_LIB.Math_Lib.GetSqrt(pDirCalc.X, 0, pDirCalc.Y);

            // Within 100 units the speed drops by 0.01 per call until it is no longer above 0.5.
            // Beyond 300 it rises by 0.01 until it reaches 2.5. In between it is unchanged.
            if (fDist < 100 && m_fSpeed > 0.5f) { m_fSpeed -= 0.01f; }
            
            if (fDist > 300 && m_fSpeed < 2.5f) { m_fSpeed += 0.01f; }

            float fAngle = MATH_LIB.Math_Lib.GetAngleFromXY(pDirCalc.X, pDirCalc.Y);
            // The angle is shifted a quarter turn and negated before turning. The movement below
            // adds the quarter turn back and subtracts Z, so these conventions must change
            // together.
            fAngle += (float)(Math.PI / 2);
            
            // The heading moves toward the target at a rate of 0.05 instead of snapping, so the
            // ship arcs into its path.
            m_DifRotate = MATH_LIB.Math_Lib.TurnToFaceAngle(m_DifRotate,  -fAngle, 0.05f);

            float fX = (float)(Math.Cos((double)(m_DifRotate + (float)(Math.PI / 2))));
            float fZ = (float)(Math.Sin((double)(m_DifRotate + (float)(Math.PI / 2))));
            
            // For example, at m_DifRotate 0, cos(pi/2) is 0 and sin(pi/2) is 1. At speed 2 the
            // ship therefore moves 2 units toward -Z.
            fX *= m_fSpeed;
            fZ *= m_fSpeed;
            m_Position.X += fX;
            m_Position.Z -= fZ;

            Vector3 a = m_Position;
             
            a.X += fX * 150;
            a.Z -= fZ * 150;
        }
       

        /// <summary>
        /// Hovering and spin run every frame. The target and beam logic runs only while the main
        /// player exists and is in CAR_PLAY.
        /// </summary>
        public override void Update()
        {
            m_bOverdraw= true;
            
            // GetCurrentMap3D is called unguarded. A frame with no map will throw.
            Vector3 vHight = GetCurrentMap3D().GetHightMap(m_Position);

            // Spin settles around 0.05. Above that value it drops by 0.01, otherwise it rises by
            // 0.005, giving roughly 0.05, 0.055, 0.045, 0.05.
            m_Rotation.Y += m_fSpinSpeed;

            if (m_fSpinSpeed > 0.05f)
            {
                m_fSpinSpeed -= 0.01f;
            }
            else
            {
                m_fSpinSpeed +=0.005f;
            }


            // The ship aims for 100 units above the ground and climbs or sinks 0.5 per frame. A
            // 20-unit rise in terrain therefore takes 40 frames to follow.
            vHight.Y += 100;
            if (vHight.Y > m_Position.Y) { m_Position.Y += 0.5f; }
            if (vHight.Y < m_Position.Y) { m_Position.Y -= 0.5f; }

            if (GetMainPlayer() == null) { return; }
            // The >= test relies on ALIEN_MODE order: any mode from CAR_POST_GOAL onward starts
            // the buzz, and the flag limits it to once.
            if ( GetMainPlayer().m_Mode >= ALIEN_MODE.CAR_POST_GOAL && m_bPlayingSound_Buzz==false)
            {
                Base_Items.GetSound().Play_UFO_Buzz();
                m_bPlayingSound_Buzz = true;
            }


            if (GetMainPlayer().m_Mode != ALIEN_MODE.CAR_PLAY) { return; }
            // The modes are tested with separate ifs. A switch from fly to chase therefore also
            // runs the chase step in the same frame.
            if (m_Mode == ALIEN_MODE.CAR_UFO_FLY)
            {
                            // Returning from the beam to flying pauses the beam sound. The flag
                            // lets the next beam start it again.
                            if (m_bPlayingSound_Beam == true) 
                            {
                                 Base_Items.GetSound().Play_UFO_BEAM_Pause();
                                 m_bPlayingSound_Beam = false;
                            }
                            m_TargetTrigger = GetCloestAvatar();
                            if (m_TargetTrigger != null)
                            { m_Mode = ALIEN_MODE.CAR_UFO_CHASE;   }
                            else
                            {

                                // With no candidate, the ship drifts toward the fixed point (-500,
                                // 0, -500).
                                Vector3 v = new Vector3(-500, 0, -500);
                                MoveToPoint(v);
                            }
            }
            
            if (m_Mode == ALIEN_MODE.CAR_UFO_CHASE)
            {
                // ITEM_BASE is how a collected target is marked at the end of the beam. The ship
                // returns to flying, but it still moves toward that target for this one frame.
                if(m_TargetTrigger.GetBaseItemType() == Base_Items.ITEMS.ITEM_BASE)
                {
                     m_Mode = ALIEN_MODE.CAR_UFO_FLY; 
                }

                MoveToPoint(m_TargetTrigger.GetVector3());

                // Arrival uses X-Z distance only, so the ship's hover height does not block the
                // beam.
                Vector3 pDirCalc = m_TargetTrigger.GetVector3() - m_Position;

                float fDist = MATH_LIB.Math_Lib.GetSqrt(pDirCalc.X, 0, pDirCalc.Z);

                    // Under 5 units, the ship starts the beam-start animation on the avatar
                    // control picked by the trigger's avatar index and flags the trigger as
                    // beamed.
                    if (fDist < 5)
                    {
                        m_Mode = ALIEN_MODE.CAR_UFO_BEAM;

                        AvatarControl pAvv2 = Table_Car_Discription.GetAvatarControl(m_TargetTrigger.m_nAvatarIndex);

                        pAvv2.PlayAnimationIfNot(TheGame.AVATARANIMS.AVAM_UFO_BeamStart);
                        m_TargetTrigger.m_bAvatarBeam = true;
                    }
            }

            if (m_Mode == ALIEN_MODE.CAR_UFO_BEAM)
            {
                if (m_bPlayingSound_Beam == false)
                {
                    Base_Items.GetSound().Play_UFO_BEAM();
                    m_bPlayingSound_Beam = true;
                }

                                // Combined with the spin decay earlier in Update, this gives a net
                                // gain of 0.01 to 0.025 per frame while spin is below 0.1, so the
                                // ship spins faster while beaming.
                                if (m_fSpinSpeed < 0.1f)
                                    {
                                        m_fSpinSpeed += 0.02f;
                                    }

                                AvatarControl p = Table_Car_Discription.GetAvatarControl(m_TargetTrigger.m_nAvatarIndex);

                                // Lifting waits until the avatar's current animation is
                                // AVAM_UFO_Beam. While another animation plays, the target stays
                                // where it is.
                                if (p.GetCurrentAnimID() == TheGame.AVATARANIMS.AVAM_UFO_Beam)
                                    {
                                        // The target rises 0.4 per frame until it reaches the
                                        // ship's Y minus the last bob offset. Its scale shrinks by
                                        // 0.005 per frame down to 0.01, so starting from 1.0 the
                                        // floor is hit after 198 frames.
                                        if (m_TargetTrigger.m_Y < m_Position.Y - m_fShipYOffSet)
                                        {
                                            m_TargetTrigger.m_Y += 0.4f;

                                            
                                            m_TargetTrigger.m_fScale -= 0.005f;
                                            if (m_TargetTrigger.m_fScale < 0.01f) { m_TargetTrigger.m_fScale = 0.01f; }
                                        }
                                        else
                                        {
                                            // GetMainPlayer is not null here, because Update
                                            // returned earlier otherwise. Marking the trigger
                                            // ITEM_BASE makes the chase step treat it as taken.
                                            PlayerData_World3D pBase = GetMainPlayer();
                                            pBase.m_UFO_Avatars++;
                                            m_TargetTrigger.SetBaseItemType(Base_Items.ITEMS.ITEM_BASE);
                                            m_Mode = ALIEN_MODE.CAR_UFO_FLY;

                                            Base_Items.GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_Scream);
                                        }
                                    }

                                    // Ends the beam whenever the target is ITEM_BASE, including
                                    // the frame in which it was just collected.
                                    if (m_TargetTrigger.GetBaseItemType() == Base_Items.ITEMS.ITEM_BASE)
                                    {
                                        m_Mode = ALIEN_MODE.CAR_UFO_FLY; 
                                    }
            
            }
        }

        /// <summary>
        /// Caches the first visible item with base type 1 on pad 0. The cast assumes that base type
        /// 1 items are PlayerData_World3D. Until a match is found, every call rescans and returns
        /// null.
        /// </summary>
        public PlayerData_World3D GetMainPlayer()
        {
            if (m_MainPlayer == null)
            { 
                for (int i = 0; i < 190; i++)
                {
                    if (Base_Items.GetItem(i) != null)
                    {
                        if (Base_Items.GetItem(i).IsItemValidSprite3D())
                        {
                            SpriteData3D pC = (SpriteData3D)Base_Items.GetItem(i);

                                if (pC.m_BaseType == 1)
                                {
                                    PlayerData_World3D pS = (PlayerData_World3D)pC;

                                    if (pS.m_bDisplay == true && pS.m_ControllPad == 0) { m_MainPlayer = pS; break; }
                                }
                            
                        }
                    }
                }
            }
            
            return m_MainPlayer;
        }

        /// <summary>
        /// Nothing is drawn while the pause-menu-only flag is set. The hull is drawn at its bobbed
        /// height, and in beam mode the overdraw flag is raised so the beam is drawn in the
        /// overdraw pass.
        /// </summary>
        public override void Draw3D()
        {            
                        if (TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == true)
                        {
                               return;
                        }

             Vector3 vp = m_Position;
            Vector3 vr = m_Rotation;

            // At timer 0 the cosine is 1, so the hull is drawn 15 units below m_Position.Y.
            m_fShipYOffSet = (float)Math.Cos(TheGame.Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 2) * 15;

            vp.Y -= m_fShipYOffSet;

            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(vp, vr, TheGame.MODELS.MOD_UFO_Base, 1, -1, m_fScale);

        

          
            if (m_Mode == ALIEN_MODE.CAR_UFO_BEAM)
            {
                vr.Y = 0;

                float fFade =(float)Math.Cos(TheGame.Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 2);
                
                fFade = (float)Math.Abs(fFade);

                fFade = fFade / 4 + 0.2f;


                GraphicsDevice gr_Dev = TheGame.Game1.graphics.GraphicsDevice;

                gr_Dev.BlendState = BlendState.AlphaBlend;
                gr_Dev.DepthStencilState = DepthStencilState.DepthRead;
                gr_Dev.RasterizerState = RasterizerState.CullNone;
                gr_Dev.SamplerStates[0] = SamplerState.LinearClamp;

                // Beam mode sets the overdraw flag here. Every other mode clears it at the else
                // branch below.
                SetOverdraw(true);

                gr_Dev.BlendState = BlendState.NonPremultiplied;
                gr_Dev.DepthStencilState = DepthStencilState.Default;
                gr_Dev.RasterizerState = RasterizerState.CullCounterClockwise;
            }
            else
            {
                SetOverdraw(false);
            }    
                        
        }

        /// <summary>
        /// Draws the beam only in beam mode, at the hull's bobbed position. Yaw is zeroed so the
        /// beam does not spin with the hull.
        /// </summary>
        public override void Draw3D_OverDraw()
        {            
                        if (m_Mode == ALIEN_MODE.CAR_UFO_BEAM)
                        {
                            GraphicsDevice gr_Dev = TheGame.Game1.graphics.GraphicsDevice;

                                        gr_Dev.DepthStencilState = DepthStencilState.Default;

                                    Vector3 vp = m_Position;
                                    Vector3 vr = m_Rotation;

                                    m_fShipYOffSet = (float)Math.Cos(TheGame.Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 2) * 15;
 
                                    vp.Y -= m_fShipYOffSet;
                                    
                                    vr.Y = 0;
  
                     
                // Fade equals |cos(timer*2)|/4 + 0.2, which ranges from 0.2 to 0.45. It is passed
                // where the hull draw passes 1, so the beam pulses between faint and half visible.
                float fFade =(float)Math.Cos(TheGame.Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 2);
                
                fFade = (float)Math.Abs(fFade);

                fFade = fFade / 4 + 0.2f;

                TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(vp, vr, TheGame.MODELS.MOD_UFO_Base_Beam, fFade, -1, m_fScale);

                // Restores the blend, depth and cull states so draws after the beam are not
                // affected.
                gr_Dev.BlendState = BlendState.NonPremultiplied;
                gr_Dev.DepthStencilState= DepthStencilState.Default;
                gr_Dev.RasterizerState = RasterizerState.CullCounterClockwise;
            }
        }

      
    };

    /// <summary>
    /// Cycles through wait, appear, show and disappear modes. m_nMarkerIndex selects the hole it
    /// heads for while waiting underground.
    /// </summary>
    public class Alien_Mole : ENGINE.SpriteData3D
    {
        /// <summary>
        /// Index among model-id-4 triggers in slot order. It advances after each surfacing or
        /// skipped hole and wraps from 16 back to 0 when a hole is missing.
        /// </summary>
        public int m_nMarkerIndex;
        TriggerData_Model3D m_TargetTrigger;

        float m_fSpeed;
        float m_DifRotate;
        /// <summary>
        /// Toggles between 0 and 1, so dirt is emitted on every other waiting frame.
        /// </summary>
        int m_nParticleEffectDelay;
        PlayerData_World3D m_PlayerBase;
        /// <summary>
        /// Stays false until the mole is first placed directly onto a hole.
        /// </summary>
        bool m_bSetFirstHole = false;
        public Alien_Mole()
	    {
            m_pAnim3D = new Animation_3D();
	    }

        
        /// <summary>
        /// Puts the mole in waiting mode and preloads its models. It also registers a dirt particle
        /// effect with the game code and stores that effect's item id in m_Links[0], where
        /// AddDirtEffect looks it up.
        /// </summary>
        public override void Init()
        {
            SetTriggerBase();
            m_nMarkerIndex = 0;
            SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE3D);
            m_BaseType = 0;
            m_Mode = ALIEN_MODE.CAR_MOLE_WAIT;
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Mole_MudRing);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Mole_MudRock);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Mole);
            Effect_Particle e=new Effect_Particle();

            if (e != null)
            {
                if (e != null)
                {
                    e.m_Position.X =  0;
                    e.m_Position.Y = 100;
                    e.m_Position.Z =  0;
                    TheGame.Game1.m_gGameBase.GetGameCode().SetItem(e);
                    e.SetParticleType(PARTICLE_TYPE.CAR_MOLE_DIRT);
                    e.Init();
                    m_Links[0] = e.GetBaseItemId();
                }
            }
            m_bSetFirstHole = false;
        }

        

        /// <summary>
        /// Unlike GetMainPlayer, this applies no display or pad test and does not break early, so
        /// the last base-type-1 item in slots 0 to 189 is kept. Once the field is set it is not
        /// rescanned.
        /// </summary>
        public void CheckPlayerCache()
        {
            if (m_PlayerBase == null)
            { 
                for (int i = 0; i < 190; i++)
                {
                    if (Base_Items.GetItem(i) != null)
                    {
                        if (Base_Items.GetItem(i).IsItemValidSprite3D())
                        {
                            SpriteData3D pC = (SpriteData3D)Base_Items.GetItem(i);

                                if (pC.m_BaseType == 1)
                                {
                                    m_PlayerBase = (PlayerData_World3D)pC;
                                }
                            
                        }
                    }
                }
            }

        }

        public void CheckPlayerDrivingOver()
        {
                if (m_PlayerBase != null)
                {
                    Vector2 pDirCalc = new Vector2( m_PlayerBase.m_Position.X - m_Position.X, m_PlayerBase.m_Position.Z - m_Position.Z);

                    float fDist = MATH_LIB.Math_Lib.GetSqrt(pDirCalc.X, 0, pDirCalc.Y);

                    // When the player is under 60 units away on the X-Z plane, the mole counts as
                    // driven over and its hole is closed.
                    if (fDist < 60)
                    {
                        SetMoleDrivenOver(false);
                    }
                }
        }
        
        /// <summary>
        /// Counts every model-id-4 trigger, including closed ones, so an index always refers to the
        /// same trigger. It returns that trigger only if it is open. For example, with such
        /// triggers in slots 5, 9 and 12, index 1 yields slot 9 if it is open, otherwise null.
        /// </summary>
        public TriggerData_Model3D GetIndexHole(int _nIndex)
        {
            int m_nCount = 0;

            for (int i = 0; i < 190; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidTrigger() )
                    {
                        TriggerData_Base pT = (TriggerData_Base)Base_Items.GetItem(i);

                        if (pT.GetTriggerType() == TRIGGER_TYPES.MODEL_3D)
                        {
                            TriggerData_Model3D pC = pT as TriggerData_Model3D;
                            if (pC != null && pC.m_nModelId == 4)
                            {
                                if (m_nCount == _nIndex)
                                {
                                    if (pC.m_bOpen == true) { return pC; }
                                }
                                m_nCount++;
                            }                           
                        }
                    }
                }
            }
            return null;
        }

        public void SetRumble_OverMole()
        {
            // Requires m_PlayerBase to be set. The only caller shown, CheckPlayerDrivingOver,
            // checks that first.
            RumbleControll pR = m_PlayerBase.GetRumbleControll();
            pR.SetUsingRumble(true);
            

            pR.Set((Microsoft.Xna.Framework.PlayerIndex)ENGINE.GameCode.m_Controls.GetMainActivePad(), 1.0f, 1, 0.05f);
        }
        
        

        /// <summary>
        /// With true, the mole leaves on its own: the dig sound plays and the hole stays open for
        /// later visits. With false, the player hit it: the completion sound and rumble play and
        /// the hole is closed, so GetIndexHole skips it from then on. Both paths start a 60-frame
        /// disappear using script 11.
        /// </summary>
        public void   SetMoleDrivenOver(bool bTimeout)
        {
            if (bTimeout == true)
            {
                Base_Items.GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_Mole_Digging);
            }
            else
            {
                Base_Items.GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_TaskCompleted);  
                SetRumble_OverMole();
                m_TargetTrigger.m_bOpen = false;
            }
            
            m_Mode = ALIEN_MODE.CAR_MOLE_DISAPPEAR;
            m_Delay = 60;
            m_pAnim3D.SetGraphicScriptIfNotSet(11);
           

        }


        /// <summary>
        /// Surfaces by starting script 10 at frame 0, snapping Y to the ground and playing the dig
        /// sound. The yaw is nudged by 0.5 rad so each appearance faces a new way.
        /// </summary>
        public void StartAppear()
        {
                m_Mode = ALIEN_MODE.CAR_NOLE_APPEAR;
        	m_pAnim3D.SetGraphicScriptIfNotSet(10);
            m_pAnim3D.m_pGraphicScript.m_CurrentFrame = 0;

            Vector3 vHight = GetCurrentMap3D().GetHightMap(m_Position);

            m_Position.Y = vHight.Y;

            Base_Items.GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_Mole_Digging);

             
            m_Delay = 110;
            m_Rotation.Y += 0.5f;
        }

        public void Update_MoleAppear()
        {
                m_pAnim3D.Update(this);

                // Because the decrement happens after the test, a delay of 110 passes on the 111th
                // call. The mole then switches to show for 550 frames.
                if (m_Delay-- == 0)
                {
                    m_Mode = ALIEN_MODE.CAR_MOLE_SHOW;
                    m_Delay = 550;
                }           
        }

 

        public override void Update()
        {

                // The first frames only fill the player cache. After that, all mole logic pauses
                // unless the player is in CAR_PLAY.
                if (m_PlayerBase != null) { if (m_PlayerBase.m_Mode != ALIEN_MODE.CAR_PLAY) { return; } }
                else { CheckPlayerCache(); return; }
           

                switch (m_Mode)
                {
                    case ALIEN_MODE.CAR_MOLE_WAIT:        UpdateUnderGroundPossition();   
 
                                                          AddDirtEffect();            break;
 
                    case ALIEN_MODE.CAR_NOLE_APPEAR:      Update_MoleAppear();        break;

                    case ALIEN_MODE.CAR_MOLE_SHOW:        m_pAnim3D.Update(this);
                                                          CheckPlayerDrivingOver();
                                                       
                                                            if (m_Delay == 0)
                                                            {
                                                                // Once the 550-frame delay has reached 0, Next(100)
                                                                // > 95 passes for 96 to 99 only, a 4% chance per
                                                                // frame to leave. The player can still drive over
                                                                // the mole meanwhile.
                                                                if (GetRandomClass().Next(100) > 95)
                                                                {
                                                                    SetMoleDrivenOver(true);
                                                                }
                                                            }
                                                            else { m_Delay--; }

                                                            break;

                    case ALIEN_MODE.CAR_MOLE_DISAPPEAR:   m_pAnim3D.Update(this);
                                                          // A delay of 60 lasts 61 frames. The mole then moves
                                                          // to the next hole index and travels underground
                                                          // again.
                                                          if (m_Delay-- == 0)
                                                          {
                                                            m_nMarkerIndex += 1;
                                                            
                                                            m_Mode = ALIEN_MODE.CAR_MOLE_WAIT;
                                                          }
                                                          
                                                          break; 

                    case ALIEN_MODE.CAR_MOLE_HIDE :       break;
                }
  

        }

        /// <summary>
        /// Advances to the next enum value, so it depends on the ALIEN_MODE order.
        /// </summary>
        public void SetNextMode()
        {
            m_Mode += 1;
        }

        public void AddDirtEffect()
        {
            if (m_nParticleEffectDelay == 0)
            {
                m_nParticleEffectDelay = 1;

                Effect_Particle pEff = (Effect_Particle)Base_Items.GetItem(m_Links[0]);

                if (pEff != null)
                {
                    Vector3 pPos = m_Position;
    
                    Vector3 pRot = m_Rotation;
                    
                        // Rotates about X, then Z, then yaw offset by a quarter turn.
                        // TransformNormal ignores translation, so the results are offsets relative
                        // to the mole.
                        Matrix mq = Matrix.CreateRotationX(pRot.X) * Matrix.CreateRotationZ(pRot.Z) * Matrix.CreateRotationY(m_Rotation.Y - (float)Math.PI / 2);
       
                    // The dirt spawns 20 units along local Z. The rotated (0, 10, 50) vector gives
                    // it an upward and forward direction.
                    Vector3 vLocal = new Vector3(0, 0, 20);
                    vLocal = Vector3.TransformNormal(vLocal, mq);
                   
                    Vector3 vLocal2 = new Vector3(0, 10, 50);
                     Vector3 vDir = Vector3.TransformNormal(vLocal2, mq);

                    // The effect is found by the id stored in Init. If that slot holds nothing,
                    // the emission is skipped.
                    pEff.AddExtra(pPos + vLocal, vDir);
                    
                }
                
                
            }
            else
            {
                m_nParticleEffectDelay--;
            }
        }

        public void UpdateUnderGroundPossition()
        {
                       // On the first successful lookup the mole jumps straight onto the hole
                       // instead of travelling there.
                       if (m_bSetFirstHole == false)
                       {
                             m_TargetTrigger = GetIndexHole( m_nMarkerIndex);
                                if (m_TargetTrigger != null)
                                {
                                    m_Position = m_TargetTrigger.GetVector3();
                                    m_bSetFirstHole = true;
                                }
                       }

                        m_TargetTrigger = GetIndexHole(m_nMarkerIndex);


                        if (m_TargetTrigger != null)
                        {
                            Vector3 v = m_TargetTrigger.GetVector3();

                            Vector2 pDirCalc =new Vector2( v.X - m_Position.X, v.Z - m_Position.Z);

                            float fDist = MATH_LIB.Math_Lib.GetSqrt(pDirCalc.X, 0, pDirCalc.Y);

                            // Under 60 units the mole slows by 0.001 per frame to 0.5. Over 200 it
                            // speeds up by 0.005 to 3.5. In between it rises by 0.0025 to 1.5.
                            // m_fSpeed starts at 0, so the first trip begins from rest.
                            if (fDist < 60)
                            {
                                if (m_fSpeed > 0.5f) { m_fSpeed -= 0.001f; }
                            }
                            else
                                if (fDist > 200)
                                {
                                    if (m_fSpeed < 3.5f) { m_fSpeed += 0.005f; }
                                }
                                else
                                {
                                    if (m_fSpeed < 1.5f) { m_fSpeed += 0.0025f; }
                                }


                            float fAngle = MATH_LIB.Math_Lib.GetAngleFromXY(pDirCalc.X, pDirCalc.Y);
                            fAngle += (float)(Math.PI / 2);
                            // Near the hole the turn rate is 1 and the mole swings toward the hole
                            // quickly. Far away it uses 0.03 and moves in wide arcs.
                            if (fDist < 60)
                            {
                                m_DifRotate = MATH_LIB.Math_Lib.TurnToFaceAngle(m_DifRotate, -fAngle, 1f);
                            }
                            else
                            {
                                m_DifRotate = MATH_LIB.Math_Lib.TurnToFaceAngle(m_DifRotate, -fAngle, 0.03f);
                            }
                            float fX = (float)(Math.Cos((double)(m_DifRotate + (float)(Math.PI / 2))));
                            float fZ = (float)(Math.Sin((double)(m_DifRotate + (float)(Math.PI / 2))));

                            fX *= m_fSpeed;
                            fZ *= m_fSpeed;

                            m_Position.X += fX;
                            m_Position.Z -= fZ;

                            // Y follows the terrain on every step.
                            Vector3 vHight = GetCurrentMap3D().GetHightMap(m_Position);

                            m_Position.Y = vHight.Y;

                          

                            // This arrival test is three-dimensional and includes the height gap
                            // between the mole and the trigger. Under 10 units the mole snaps onto
                            // the trigger and surfaces.
                            v = m_Position - v;

                            fDist = MATH_LIB.Math_Lib.GetSqrt( v.X, v.Y, v.Z);

                            if (fDist < 10)
                            {
                                m_Position = m_TargetTrigger.GetVector3();   
                                StartAppear();
                            }


     
                        }
                        else
                        {
                            // A missing or closed hole moves the search to the next index,
                            // wrapping after 15. Indices 0 to 15 are tried one per frame.
                            m_nMarkerIndex += 1;
                            if (m_nMarkerIndex > 15) { m_nMarkerIndex = 0; }
                        }




        }

         
        /// <summary>
        /// Only the appear, show and disappear modes draw the animated model. Wait and hide draw
        /// nothing.
        /// </summary>
        public override void Draw3D()
        {
            
                        if (TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == true)
                        {
                               return;
                        }

            bool bDraw = false;


            switch (m_Mode)
            {
                case ALIEN_MODE.CAR_NOLE_APPEAR:    m_pAnim3D.Draw(this);  break;

                case ALIEN_MODE.CAR_MOLE_SHOW:      m_pAnim3D.Draw(this);  break;

                case ALIEN_MODE.CAR_MOLE_DISAPPEAR: m_pAnim3D.Draw(this);  break;

                case ALIEN_MODE.CAR_MOLE_WAIT:    break;

                case ALIEN_MODE.CAR_MOLE_HIDE:      break;
            }


            if (bDraw==true)
            {
                Vector3 vp = m_Position;

                Vector3 vr = m_Rotation;

                Vector3 vHight = GetCurrentMap3D().GetHightMap(m_Position);
                vp.Y = (float)vHight.Y + 64;
                TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(vp, vr, TheGame.MODELS.MOD_ArrowDown, 1, -1, m_fScale);
            }
            
                        
        }
        
    };

    /// <summary>
    /// The first instance that finds the model mesh loaded becomes the master and bends the
    /// vertices. Any other instance only draws the model.
    /// </summary>
    public class MOD_CLOTH_FLAGPOST : ModiferStack_Base
    {
        bool m_bInit;
        bool m_bMaster;
        /// <summary>
        /// Static total of vertices counted. Zero means the vertex arrays have not been read yet.
        /// </summary>
        public static int m_nClothTotalVetCount=0;

        /// <summary>
        /// Bytes per vertex, taken from the first mesh part.
        /// </summary>
        static int ms_vertexStride = 0;
 
        TheGame.MODELS m_nModel;

        public void Init(TheGame.MODELS _nModel)
        {
            m_nModel = _nModel;
            
            m_sName = "MOD_CLOTH_FLAGPOST";
        }

       
        /// <summary>
        /// The working array is edited and uploaded. The master array keeps the values as first
        /// read, so the offsets are applied fresh each draw instead of accumulating.
        /// </summary>
        static float[] ms_vertexDataBuffer = null;
        static float[] ms_vertexData_MasterBuffer = null;
        static float ms_fDelay;
        public static bool ms_bMasterSet = false;
  
        public static void InitLevel()
        {
        }


        /// <summary>
        /// Retries on every update until the model's mesh is loaded, then initialises once.
        /// </summary>
        public override void MOD_Updater()
        {
            if (m_bInit == false)
            {
                ENGINE.ModelData r_Mod = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)m_nModel];

                if (r_Mod.m_Mesh != null)
                {
                    if (m_nClothTotalVetCount == 0)
                    {
                        foreach (Microsoft.Xna.Framework.Graphics.ModelMesh mesh in r_Mod.m_Mesh.Meshes)
                        {
                            Microsoft.Xna.Framework.Graphics.ModelMeshPart pPart = null;

                            foreach (Microsoft.Xna.Framework.Graphics.ModelMeshPart meshPart in mesh.MeshParts)
                            {
                                if (pPart == null)
                                {
                                    pPart = meshPart;
                                }

                                m_nClothTotalVetCount += meshPart.NumVertices;
                            }

                            ms_vertexStride = pPart.VertexBuffer.VertexDeclaration.VertexStride;

                            // nLen is in bytes and dividing by 4 gives floats. For example, 100
                            // vertices at a 32-byte stride give 3200 bytes, which is 800 floats or
                            // 8 per vertex.
                            int nLen = m_nClothTotalVetCount * ms_vertexStride;
                            int vertexStride_4Byte = ms_vertexStride / 4;
                            ms_vertexDataBuffer = new float[nLen / 4];
                            ms_vertexData_MasterBuffer = new float[nLen / 4];

                            // Reading the same buffer twice fills both the working copy and the
                            // untouched copy.
                            pPart.VertexBuffer.GetData<float>(ms_vertexDataBuffer);
                            pPart.VertexBuffer.GetData<float>(ms_vertexData_MasterBuffer);


                        }
                        m_bMaster = true;
                        ms_bMasterSet = true;
                    }
                    else
                    {
                        // A later instance becomes the master only if no master has been set.
                        if (ms_bMasterSet == false)
                        {
                            m_bMaster = true;
                            ms_bMasterSet = true;
                        }
                    }

                    m_bInit = true;
                }
            }
        }

        public override void MOD_Draw(ENGINE.TriggerData_Base _THIS)
        {
            
            if (m_bInit == true && m_bMaster == true)
            {
                 // The phase advances 0.03 per master draw, so one full cycle takes about 209
                 // draws.
                 ms_fDelay += 0.03f;
                 // The height offset swings from -7 to 7, and the width offset is |cos*3|/2, from
                 // 0 to 1.5. At phase 0 they are 7 and 1.5.
                 float fHeightChanger = (float)Math.Cos(ms_fDelay) * 7.0f;

                 float fWideChanger = (float)Math.Cos(ms_fDelay) * 3.0f;
                 fWideChanger = Math.Abs(fWideChanger);
                        fWideChanger = fWideChanger / 2.0f;
                 
                 int vertexStride_4Byte = ms_vertexStride / 4;

                 // For each start index n, vertices n, n+3 and n+6 are edited. The two blocks
                 // below add 77 and 80, then 84 and 87, for 16 vertices in total. The +2 and +1
                 // select each vertex's third and second float.
                 int[] aIndex = { 41, 51, 59, 69 };
                
                 for (int i = 0; i < 4; i++)
                 {
                            int nById = aIndex[i];

                            ms_vertexDataBuffer[nById * vertexStride_4Byte + 2] = ms_vertexData_MasterBuffer[nById * vertexStride_4Byte + 2] + fHeightChanger;
                            ms_vertexDataBuffer[(nById + 3) * vertexStride_4Byte + 2] = ms_vertexData_MasterBuffer[(nById + 3) * vertexStride_4Byte + 2] + fHeightChanger;
                            ms_vertexDataBuffer[(nById + 6) * vertexStride_4Byte + 2] = ms_vertexData_MasterBuffer[(nById + 6) * vertexStride_4Byte + 2] + fHeightChanger;

                            ms_vertexDataBuffer[nById * vertexStride_4Byte + 1] = ms_vertexData_MasterBuffer[nById * vertexStride_4Byte + 1] + fWideChanger;
                            ms_vertexDataBuffer[(nById + 3) * vertexStride_4Byte + 1] = ms_vertexData_MasterBuffer[(nById + 3) * vertexStride_4Byte + 1] + fWideChanger;
                            ms_vertexDataBuffer[(nById + 6) * vertexStride_4Byte + 1] = ms_vertexData_MasterBuffer[(nById + 6) * vertexStride_4Byte + 1] + fWideChanger;
                 }

                        {
                            int nById = 77;
                            ms_vertexDataBuffer[nById * vertexStride_4Byte + 2] = ms_vertexData_MasterBuffer[nById * vertexStride_4Byte + 2] + fHeightChanger;
                            ms_vertexDataBuffer[(nById + 3) * vertexStride_4Byte + 2] = ms_vertexData_MasterBuffer[(nById + 3) * vertexStride_4Byte + 2] + fHeightChanger;

                            ms_vertexDataBuffer[nById * vertexStride_4Byte + 1] = ms_vertexData_MasterBuffer[nById * vertexStride_4Byte + 1] + fWideChanger;
                            ms_vertexDataBuffer[(nById + 3) * vertexStride_4Byte + 1] = ms_vertexData_MasterBuffer[(nById + 3) * vertexStride_4Byte + 1] + fWideChanger;
                        }

                        {
                            int nById = 84;
                            ms_vertexDataBuffer[nById * vertexStride_4Byte + 2] = ms_vertexData_MasterBuffer[nById * vertexStride_4Byte + 2] + fHeightChanger;
                            ms_vertexDataBuffer[(nById + 3) * vertexStride_4Byte + 2] = ms_vertexData_MasterBuffer[(nById + 3) * vertexStride_4Byte + 2] + fHeightChanger;

                            ms_vertexDataBuffer[nById * vertexStride_4Byte + 1] = ms_vertexData_MasterBuffer[nById * vertexStride_4Byte + 1] + fWideChanger;
                            ms_vertexDataBuffer[(nById + 3) * vertexStride_4Byte + 1] = ms_vertexData_MasterBuffer[(nById + 3) * vertexStride_4Byte + 1] + fWideChanger;
                        }


                        // Uploads the working copy into the first part of each mesh in the shared
                        // model, so later draws of this model show the bend.
                        ENGINE.ModelData r_Mod = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)m_nModel];

                        if (r_Mod.m_Mesh != null)
                        {
                            foreach (Microsoft.Xna.Framework.Graphics.ModelMesh mesh in r_Mod.m_Mesh.Meshes)
                            {
                                Microsoft.Xna.Framework.Graphics.ModelMeshPart pPart = null;

                                foreach (Microsoft.Xna.Framework.Graphics.ModelMeshPart meshPart in mesh.MeshParts)
                                {
                                    if (pPart == null)
                                    {
                                        pPart = meshPart;
                                        break;
                                    }
                                }

                                if (pPart != null)
                                {
                                    pPart.VertexBuffer.SetData<float>(ms_vertexDataBuffer);
                                }
                            }
                        }

            }

                     // Every instance draws the model, shifted 65 units toward -X from its
                     // trigger.
                     Vector3 v1 = _THIS.GetVector3();

                     v1.X -= 65.0f;
                    TheGame.Game1.m_gDisplay3DBase.DrawModel_Jeep(v1, new Vector3(0, 0, 0), m_nModel, 1.0f, 93);
                       
        }

    };

}
