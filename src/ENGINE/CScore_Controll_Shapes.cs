/*
 * Drives the timed medal scoreboard for the shapes levels and the electric spark hazards.
 * CScore_Controll_Shapes advances a level clock from wall-clock deltas in each Update. It slides
 * the gold, silver and bronze labels away as the clock passes each medal time, and draws the clock
 * and a hint penalty; Draw also restarts the level at nine minutes. SparkData rebuilds a jagged
 * bolt between a start and an end point on every update, draws it as linked frames and shocks a
 * player whose circle touches any segment. Aliens_SparkController keeps up to 15 sparks in fixed
 * slots and passes Update, Draw and collision tests to each occupied slot.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework;
using TheGame;
namespace ENGINE
{
    public class CScore_Controll_Shapes : CScore_Controll
    {
        /// <summary>
        /// Gates Update: while false the level clock only keeps its last-tick time current, and
        /// neither the medals nor the timer advance.
        /// </summary>
        public bool m_bUpdate = false;
        public Medals m_GoldTime;
        public Medals m_SilverTime;
        public Medals m_BronzeTime;
        public Medals m_BestTime;

        /// <summary>
        /// Best medal still reachable: GOLD at level start, then SILVER, BRONZE and GONE as Update
        /// sees the clock pass each medal time.
        /// </summary>
        public METALTAG m_MetalId = METALTAG.NONE;

        /// <summary>
        /// Set by SetUsedHint; while true, Draw shows a wobbling "+20" and counts m_nHintDelay down
        /// before adding 20 seconds to the clock.
        /// </summary>
        bool m_bUsedHint = false;
        int m_nHintDelay = 0;

        public enum METALTAG
        {
            NONE,
            GOLD,
            SILVER,
            BRONZE,
            GONE
        }

        public CScore_Controll_Shapes() : base()
        {
            m_bDisplay = false;

            m_GoldTime = new Medals(720, 120, 342, TheGame.PAGES.PAG_LASTID);
            m_SilverTime = new Medals(720, 160, 342, TheGame.PAGES.PAG_LASTID);
            m_BronzeTime = new Medals(720, 200, 342, TheGame.PAGES.PAG_LASTID);
            m_BestTime = new Medals(700, 240, 0, TheGame.PAGES.PAG_FLYING_SLOAG);

            m_GoldTime.m_sExtraPreText = "Gold ";
            m_SilverTime.m_sExtraPreText = "Silver ";
            m_BronzeTime.m_sExtraPreText = "Bronze ";
            m_BestTime.m_sExtraPreText = "BestTime ";
        }
        public override void InitLevelScoreBoard()
        {
            m_LevelCurrentTime.AddMinutes(2);

            m_LevelStartTime = DateTime.Now;
            // The clock starts at midnight of a fixed date, so its Minute and Second fields read
            // directly as elapsed level time; GetStringTime and the nine-minute restart in Draw
            // depend on this, and it only holds for levels under an hour.
            m_LevelCurrentTime = new DateTime(2009, 1, 1, 0, 0, 0);
            // Resetting the last tick here keeps the first Diff in Update from counting time spent
            // before the level began.
            m_LastTime = DateTime.Now;
            m_bDisplay = true;
            // The clock stays frozen until m_bPauseTimer is cleared; Update keeps refreshing
            // m_LastTime meanwhile, so no jump is added on resume.
            m_bPauseTimer = true;

            // TIME STUFF
            m_MetalId = METALTAG.GOLD;
            m_TimePosition = new Vector2Effect(Vector2Effect.VetEffect.VE_SPRING, new Vector2(640, -360), new Vector2(640, 160));
            
            // The medal labels are stacked 32 pixels apart in gold, silver, bronze order; Update
            // moves each lower label up one slot when the one above it leaves.
            m_GoldTime.SetVec(640, 160, 800);
            m_SilverTime.SetVec(640, 192, 600);
            m_BronzeTime.SetVec(640, 224, 400);
            m_BestTime.SetVec(640, 300, 1000);

            m_TimePosition = new Vector2Effect(Vector2Effect.VetEffect.VE_SPRING, new Vector2(320, -200), new Vector2(320, 82));
        }
        //---------------------------------------------------------------------------------------------------
        public void SetPauseLevel_Shapes()
        {
            // Switches the game to level pause and raises m_bPauseMenuOnly, which makes Update
            // hold m_LastTime at the current time so the level clock gains nothing while the menu
            // is open.
            Game1.m_gGameBase.GetGameCode().SetStateLevelPause();

            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = true;
            GetGameCode().PauseAllItems();

            GAME.Menu_Pause_Shapes pTemp = new GAME.Menu_Pause_Shapes();
            Game1.m_gGameBase.GetGameCode().SetItemLower(pTemp);
            pTemp.SetOverdraw(true);
            // The menu goes on the top layer with overdraw so it is drawn over the paused scene.
            pTemp.SetLayer(Base_Items.LAYERS.LAYER_MAX);
        }
        //---------------------------------------------------------------------------------------------------
        public void SetGoldTime(float _time)
        {
            // Update compares the m_Time that SetTime produces against the level clock to decide
            // when this medal is lost.
            this.m_GoldTime.SetTime(_time);
        }
        //---------------------------------------------------------------------------------------------------
        public void SetSilverTime(float _time)
        {
            this.m_SilverTime.SetTime(_time);
        }
        //---------------------------------------------------------------------------------------------------
        public void SetBronzeTime(float _time)
        {
            this.m_BronzeTime.SetTime(_time);
        }
        //---------------------------------------------------------------------------------------------------
        public void SetBestTime(DateTime _time)
        {
            // Unlike the medal setters this takes a DateTime directly; Draw also overwrites it
            // with the level clock once the time panel is hidden.
            this.m_BestTime.m_Time = _time;
        }
        //---------------------------------------------------------------------------------------------------
        public void SetNewFinalTimePosition(Vector2 _NewPos)
        {
            // Changes only the end point; m_Vec is left alone, unlike the hide branch in Draw,
            // which sets both to snap the panel.
            this.m_TimePosition.m_FinalVec = _NewPos;
        }
        //---------------------------------------------------------------------------------------------------
        public void SetTimeEffect(Vector2Effect.VetEffect _efect, int _Delay)
        {
            m_TimePosition.SetEffect(_efect, _Delay);
        }
        //---------------------------------------------------------------------------------------------------
        public SpriteData3D GetPlayer()
        {
            // Linear scan over every item slot; returns the first valid 3D sprite whose base type
            // is PLAYER, or null when there is none. Update casts the result to PlayerData_Shapes
            // when the bronze time is lost.
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Game1.m_gGameBase.GetGameCode().GetItem(i) != null)
                {
                    if (Game1.m_gGameBase.GetGameCode().GetItem(i).IsItemValidSprite3D())
                    {
                        SpriteData3D pSpr_3d_Temp = (SpriteData3D)Game1.m_gGameBase.GetGameCode().GetItem(i);
                        if (pSpr_3d_Temp.m_BaseType == (int)ALIEN_CAST.PLAYER)
                        {
                            return pSpr_3d_Temp;
                        }
                    }
                }
            }
            return null;
        }
        //---------------------------------------------------------------------------------------------------
        public bool IsSetShowingHint()
        {
            return m_bUsedHint;
        }

        //---------------------------------------------------------------------------------------------------
        public void SetUsedHint()
        {
            m_bUsedHint = true;
            // 64 steps of countdown; the test in Draw compares the value before decrementing, so
            // the 20-second penalty lands on the 66th Draw call.
            m_nHintDelay = 8 * 8;
        }
        //---------------------------------------------------------------------------------------------------
        public string GetStringTime(DateTime _Time)
        {
            string StringTemp; 
            // Seconds are padded to two digits and minutes are not: 1 minute 5 seconds gives "1 :
            // 05" and 12 minutes 30 seconds gives "12 : 30". Hours are dropped.
            if (_Time.Second  < 10 )
                StringTemp = 
                    string.Format("{0} : 0{1}", _Time.Minute.ToString(), _Time.Second.ToString());
            else
                StringTemp =
                    string.Format("{0} : {1}", _Time.Minute.ToString(), _Time.Second.ToString());
            return StringTemp;
        }
        //---------------------------------------------------------------------------------------------------
        public void ReStartLevel()
        {
            // Sends the game back to level initialisation and clears the pause-menu flag, so that
            // Update again lets the clock run and the Start button work.
            Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(StateManager.GAMESTATE.INIT_LEVEL);
            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;

            GAME.Menu_Shapes_Level_Grid pTemp = new GAME.Menu_Shapes_Level_Grid();
            pTemp.m_BaseLevel = 1;
            int LevelId = GetGamePlayInfo().m_LevelId;
            if (LevelId == 0)
            {
                LevelId = GetGamePlayInfo().GetCurrentMapId();
            }
            // The level grid menu is placed on the top layer so it shows over the level being
            // reset.
            Game1.m_gGameBase.GetGameCode().SetItemLower(pTemp);
            pTemp.SetLayer(Base_Items.LAYERS.LAYER_MAX);
        }
        //---------------------------------------------------------------------------------------------------
        public override void Update()
        {
            // While updates are off, the last tick still follows the wall clock when the timer is
            // paused, so the first Diff after updates resume is one frame long and not the whole
            // wait.
            if (!m_bUpdate)
            {
                if (m_bPauseTimer)
                {
                    m_ThisTime = DateTime.Now;
                    m_LastTime = m_ThisTime;
                }
                return;
            }

            // Off-screen X target for a lost medal label; checking whether the target X already
            // equals it makes each medal's slide happen only once.
            int X = 1300;

            m_GoldTime.Update();
            m_SilverTime.Update();
            m_BronzeTime.Update();
            m_BestTime.Update();


            m_TimePosition.Update();

            // Gold lost: bronze takes silver's slot and silver takes gold's, each with a spring
            // effect and staggered delays of 55 and 40. Bronze reads silver's Y before silver is
            // moved, so it gets silver's old slot and not gold's.
            if (m_GoldTime.m_Time < m_LevelCurrentTime)
            {
                if (m_GoldTime.m_Position.m_FinalVec.X != X)
                {
                    m_BronzeTime.m_Position.m_FinalVec.Y = m_SilverTime.m_Position.m_FinalVec.Y;
                    m_BronzeTime.m_Position.SetEffect(Vector2Effect.VetEffect.VE_SPRING, 55);

                    m_SilverTime.m_Position.m_FinalVec.Y = m_GoldTime.m_Position.m_FinalVec.Y;
                    m_SilverTime.m_Position.SetEffect(Vector2Effect.VetEffect.VE_SPRING, 40);

                    m_GoldTime.m_Position.m_FinalVec.X = X;
                    m_MetalId = METALTAG.SILVER;
                }
            }
             // Silver lost: bronze moves into silver's current slot, which after the gold step is
             // gold's old slot. If gold and silver are both passed on the same frame, the gold
             // block runs first, so bronze ends at silver's updated target, the top slot.
             if (m_SilverTime.m_Time < m_LevelCurrentTime)
                 {
                if (m_SilverTime.m_Position.m_FinalVec.X != X)
                {
                    m_BronzeTime.m_Position.m_FinalVec.Y = m_SilverTime.m_Position.m_FinalVec.Y;
                    m_BronzeTime.m_Position.SetEffect(Vector2Effect.VetEffect.VE_SPRING, 40);

                    m_SilverTime.m_Position.m_FinalVec.X = X;
                    m_MetalId = METALTAG.BRONZE;
                }

				m_SilverTime.m_Position.m_FinalVec.X = X;
            }
            // Bronze lost: no medal remains, and the player avatar plays the crying animation
            // once, since the X target check blocks repeats.
            if (m_BronzeTime.m_Time < m_LevelCurrentTime)
                if (m_BronzeTime.m_Position.m_FinalVec.X != X)
                {
                    m_BronzeTime.m_Position.m_FinalVec.X = X;
                    m_MetalId = METALTAG.GONE;

                    SpriteData3D pSpr_3d_Temp = GetPlayer();
                    PlayerData_Shapes pPlayer = (PlayerData_Shapes)pSpr_3d_Temp;
                    pPlayer.SetAvatarAnim(AvatarHolder_Item.ANIM.MALECRY, 250);
                }




            m_ThisTime = DateTime.Now;

            // While the pause menu is open the last tick tracks the current time, so Diff is zero
            // and paused time is never counted; otherwise, pressing Start opens the pause menu.
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly)
                m_LastTime = m_ThisTime;//dont let this increse in time
            else
                if (GameCode.m_Controls.HaveWePressedStart_Buttons())
                    SetPauseLevel_Shapes();

            // Wall-clock delta since the previous Update. m_LastTime advances even while
            // m_bPauseTimer holds the clock, so clearing that flag never adds the paused span.
            // Example: ticks at 10.00 s and 10.05 s add 50 ms.
            TimeSpan Diff = m_ThisTime - m_LastTime;
            m_LastTime = m_ThisTime;
            if (!m_bPauseTimer)
                m_LevelCurrentTime += Diff;
        }
        //---------------------------------------------------------------------------------------------------
        public override void Draw()
        {
            if (!m_bDisplay)
                return;

            m_GoldTime.Draw();
            m_SilverTime.Draw();
            m_BronzeTime.Draw();
            m_BestTime.Draw();
            string sTemp = "Time " + GetStringTime(m_LevelCurrentTime);

            Color ColTemp = Color.White;
            Vector2 MyVec = m_TimePosition.GetVec();
            MyVec.X += 4; // offset js the text
            MyVec.Y += 4;

            // The text ends up 68 pixels right and 9 pixels down from the animated panel position.
            MyVec.X += 64;
            MyVec.Y += 5;
            Game1.m_gDisplayBase.Draw_Text_Middle( sTemp, MyVec, ColTemp, 1.0f, 1.0f);


            // Minute above 8 means the clock has reached 9:00; the level restart is triggered from
            // inside Draw.
            if (m_LevelCurrentTime.Minute > 8)
            {
                ReStartLevel();
            }

            if (m_bUsedHint)
            {
                // Post-decrement: the counter runs from 64 down through 0 without triggering. The
                // call that sees -1 clears the flag and adds 20 seconds to the clock, and that
                // same frame still draws "+20".
                if (m_nHintDelay-- < 0)
                {
                    m_bUsedHint = false;
                    TimeSpan Diff = new TimeSpan(0, 0, 20);
                    m_LevelCurrentTime += Diff;
                }
                sTemp = "+20";
                // m_nHintDelay / 2 is integer division, so the cosine argument changes every
                // second frame; times 5, this shifts the "+20" up to 5 pixels either side of a
                // point 160 pixels past the time text.
                float fSine = (float)(Math.Cos((double)(m_nHintDelay / 2)) * 5);
                MyVec.X += 160 + (int)fSine;
                Game1.m_gDisplayBase.Draw_Text_Middle(sTemp, MyVec, Color.Red, 1.0f, 1.0f);
            }

            // Once the time panel is hidden, the final level time is copied into the best-time
            // label. The panel's target and current X are both set to 2000 so it stays off screen.
            // This runs on every Draw while the panel is hidden.
            if (m_TimePosition.m_Effect == Vector2Effect.VetEffect.VE_HIDE)
            {
                m_BestTime.m_Time = m_LevelCurrentTime;
                m_TimePosition.m_FinalVec.X = 2000.0f;
                m_TimePosition.m_Vec.X = 2000.0f;
            }
             
        }
        public override void Draw3D()
        {
            if (!m_bDisplay)
                return;

        }

    }
    //---------------------------------------------------------------------------------------------------
	// SPARK STUFF
    //---------------------------------------------------------------------------------------------------
    public class LineData
    {
        /// <summary>
        /// Segment from (m_x, m_y) to (m_x2, m_y2); CreateLineData reads and writes both ends.
        /// </summary>
        public float m_x;
        public float m_y;
        public float m_x2;
        public float m_y2;
        //---------------------------------------------------------------------------------------------------
        public LineData()
        {
            // Only the start is set; the end fields keep their float default of zero until
            // CreateLineData writes them.
            m_x = 0.0f;
            m_y = 0.0f;
        }
        //---------------------------------------------------------------------------------------------------
        public LineData(float _x, float _y, float _x2, float _y2)
        {
            m_x = _x;
            m_y = _y;
            m_x2 = _x2;
            m_y2 = _y2;
        }
    }
    //---------------------------------------------------------------------------------------------------
    public class SparkElementData
    {
        /// <summary>
        /// One point of a bolt; Draw and TestCollisionWith join each point to the one before it,
        /// starting from the spark's own start point.
        /// </summary>
        public float m_EndX;
        public float m_EndY;
        public float m_Angle;
        public float m_Length;
        //---------------------------------------------------------------------------------------------------
        public SparkElementData()
        {
        }
        //---------------------------------------------------------------------------------------------------
        public SparkElementData(float _x, float _y)
        {
            m_EndX = _x;
            m_EndY = _y;
        }
    }
    //---------------------------------------------------------------------------------------------------
    public class SparkData
    {
        /// <summary>
        /// The eight bolt points rebuilt by ReSetSparks; the list is empty when the spark is out of
        /// range.
        /// </summary>
        private List<SparkElementData> m_pElementPoints = new List<SparkElementData>();
        //---------------------------------------------------------------------------------------------------
        protected bool m_bActive;
        protected float m_x;
        protected float m_y;
        protected float m_EndX;
        protected float m_EndY;
        protected int m_NumberOfSparks;
        protected int m_MaxLength;
        /// <summary>
        /// True only when the last ReSetSparks found start and end within m_MaxLength;
        /// TestCollisionWith skips the spark otherwise.
        /// </summary>
        protected bool m_bActiveRange;
        /// <summary>
        /// When false the spark never shocks; TestCollisionWith returns at once.
        /// </summary>
        protected bool m_bHardPlayer;
        //---------------------------------------------------------------------------------------------------
        public SparkData()
        {
            m_bHardPlayer = true;
            m_bActive = true;
            m_NumberOfSparks = 8;
            // Longest start-to-end distance, in position units, at which a bolt is built.
            m_MaxLength = 232;
            m_bActiveRange = false;
        }
        //---------------------------------------------------------------------------------------------------
        public void SetX(float _x)
        {
            m_x = _x;
        }
        //---------------------------------------------------------------------------------------------------
        public void SetY(float _y)
        {
            m_y = _y;
        }
        //---------------------------------------------------------------------------------------------------
        public void SetXEnd(float _x)
        {
            m_EndX = _x;
        }
        //---------------------------------------------------------------------------------------------------
        public void SetYEnd(float _y)
        {
            m_EndY = _y;
        }
        //---------------------------------------------------------------------------------------------------
        public float GetX()
        {
			return m_x;
        }
        //---------------------------------------------------------------------------------------------------
        public float GetY()
        {
            return m_y;
        }
        //---------------------------------------------------------------------------------------------------
        public float GetXEnd()
        {
            return m_EndX;
        }
        //---------------------------------------------------------------------------------------------------
        public float GetYEnd()
        {
            return m_EndY;
        }
        //---------------------------------------------------------------------------------------------------
        public void SetHardPlayer(bool _bVal)
        {
            m_bHardPlayer = _bVal;
        }
        //---------------------------------------------------------------------------------------------------
        public void SetActive(bool _bVal)
        {
            m_bActive = _bVal;
        }
        //---------------------------------------------------------------------------------------------------
        protected void ReSetSparks()
        {
            // A span longer than 232 produces no bolt: the points are cleared, so Draw draws
            // nothing and collisions are skipped.
            float LengthTemp = GetLengthOfSparks();
            if (LengthTemp > m_MaxLength)
            {
                m_bActiveRange = false;
                m_pElementPoints.Clear();//too far away
                return;
            }
            m_bActiveRange = true;
            m_pElementPoints.Clear();

            // Two rounds of splitting: the full line becomes two halves and each half becomes two
            // quarters, giving four segments that chain from start to end.
            LineData LineDataMy = new LineData(m_x, m_y, m_EndX, m_EndY);

            LineData Line1 = new LineData();
            LineData Line2 = new LineData();
            CreateLineData(LineDataMy, ref Line1, ref Line2);

            LineData Line11 = new LineData();
            LineData Line12 = new LineData();
            CreateLineData(Line1, ref Line11, ref Line12);

            LineData Line21 = new LineData();
            LineData Line22 = new LineData();
            CreateLineData(Line2, ref Line21, ref Line22);

            // Each quarter adds its start and its end, so every shared joint appears twice in a
            // row (Line11's end equals Line12's start, and so on). Draw's length check skips those
            // zero-length links and the one back to the spark's start, leaving four drawn
            // segments.
            SparkElementData NewSparkElement = new SparkElementData(Line11.m_x, Line11.m_y);
            m_pElementPoints.Add(NewSparkElement);
            
            
            NewSparkElement = new SparkElementData(Line11.m_x2, Line11.m_y2);
            m_pElementPoints.Add(NewSparkElement);

            NewSparkElement = new SparkElementData(Line12.m_x, Line12.m_y);
            m_pElementPoints.Add(NewSparkElement);


            NewSparkElement = new SparkElementData(Line12.m_x2, Line12.m_y2);
            m_pElementPoints.Add(NewSparkElement);


            NewSparkElement = new SparkElementData(Line21.m_x, Line21.m_y);
            m_pElementPoints.Add(NewSparkElement);


            NewSparkElement = new SparkElementData(Line21.m_x2, Line21.m_y2);
            m_pElementPoints.Add(NewSparkElement);

            NewSparkElement = new SparkElementData(Line22.m_x, Line22.m_y);
            m_pElementPoints.Add(NewSparkElement);

            NewSparkElement = new SparkElementData(Line22.m_x2, Line22.m_y2);
            m_pElementPoints.Add(NewSparkElement);

        }
        //---------------------------------------------------------------------------------------------------
        protected void CreateLineData(LineData _Main, ref LineData _r1, ref LineData _r2)
        {
            
            // Vector from the end back to the start; subtracting a vector along this angle below
            // walks from the start toward the end.
            float newX = _Main.m_x - _Main.m_x2;
            float newY = _Main.m_y - _Main.m_y2;
            float length = (float)Math.Sqrt((newX * newX + newY * newY));
            float angle = (float)Math.Atan2(newY, newX);

            // The split sits 40% of the way along the segment plus a random extra of up to 20%, so
            // between 40% and 60% of the way.
            float extraAsDisplacementFwd = length * .2f;
            length *= .4f;
            int TempVal;
            // Random.Next(0) returns 0, so very short segments get no extra. TempVal / 100 is
            // integer division, so randdis comes out in whole units: length 100 gives Next(2000),
            // and a roll of 1234 gives 12.
            TempVal = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next((int)(extraAsDisplacementFwd * 100));
            float randdis = TempVal / 100;
            TempVal = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(1000);
            // An offset in -500..499, divided by 480, turns the split direction by up to about
            // 1.04 radians either way, moving the joint off the straight line.
            float rand1000 = (TempVal - 500);
            angle += (rand1000 / 480);

            newX = (float)Math.Cos(angle) * (length + randdis);
            newY = (float)Math.Sin(angle) * (length + randdis);

            // _r1 runs from the main start to the split point and _r2 from the split point to the
            // main end. Example: for (0,0)-(100,0) with no angle offset and randdis 10, angle is
            // pi and newX is cos(pi)*50 = -50, so the split is at (50,0).
            _r1.m_x = _Main.m_x;
            _r1.m_y = _Main.m_y;
            _r1.m_x2 = _r2.m_x = _Main.m_x - newX;
            _r1.m_y2 = _r2.m_y = _Main.m_y - newY;
            _r2.m_x2 = _Main.m_x2;
            _r2.m_y2 = _Main.m_y2;
        }
        //---------------------------------------------------------------------------------------------------
        protected float GetLengthOfSparks()
        {
            float newX = this.m_x - this.m_EndX;
            float newY = this.m_y - this.m_EndY;
            return (float)Math.Sqrt((newX * newX + newY * newY));
        }
        //---------------------------------------------------------------------------------------------------
        protected float GetAngleOfSparks()
        {
            // Angle of the start as seen from the end, the same convention CreateLineData uses.
            float newX = this.m_x - this.m_EndX;
            float newY = this.m_y - this.m_EndY;
            return (float)Math.Atan2(newY, newX);
        }
		//---------------------------------------------------------------------------------------------------
	    public void Update()
        {
            // Inactive sparks keep their last points but are neither rebuilt nor drawn; an active
            // spark gets a new random bolt on every Update.
            if (m_bActive)
                ReSetSparks();
        }
		//---------------------------------------------------------------------------------------------------
	    public void Draw()
        {
            if (!m_bActive)
                return;
            // Frame id passed to DrawFrame for each segment.
            int Colour = 320 + 17;
		    float LastX = this.m_x;
            float LastY = this.m_y;

            foreach (SparkElementData element in m_pElementPoints)
            {
                float newX = LastX - element.m_EndX;
                float newY = LastY - element.m_EndY;
                // Adding pi reverses the vector (previous minus current), so the frame is drawn
                // from the previous point toward the current one; the length, cut to whole units,
                // is the last DrawFrame argument.
                float angle = (float)Math.Atan2(newY, newX);
                angle += (float)Math.PI;
                float length = (float)Math.Sqrt((newX * newX + newY * newY));

                if (length > 0.1f)
                {
                    // Positions are in map space; subtracting the map scroll offsets gives screen
                    // space.
                    Vector2 vec = new Vector2(LastX - GameCode.GetCurrentMap().GetMapXOffSet(), LastY - GameCode.GetCurrentMap().GetMapYOffSet());
                    Game1.m_gDisplayBase.DrawFrame(vec,
                        (int)Colour,
                        angle,
                        1.0f,
                        1.0f,
                        (int)length);
                }
                LastX = element.m_EndX;
                LastY = element.m_EndY;
            }// for each

        }
		//---------------------------------------------------------------------------------------------------
	    public bool TestCollisionWith(SpriteData _Spr, bool _bTakeAction)
        {
            // Every path returns false; the method's effect is the shock and switching the spark
            // off.
            if (!m_bActiveRange)
                return false;// too far away dont test!!

            if (!m_bActive)
                return false;
           if (!m_bHardPlayer)
                return false;

            Rectangle ColSpr = new Rectangle((int)(_Spr.m_pPhysics.GetX() - _Spr.m_pPhysics.GetOffSetX()),
                (int)(_Spr.m_pPhysics.GetY() - _Spr.m_pPhysics.GetOffSetY()),
                (int)(_Spr.m_pPhysics.GetWidth()),
                (int)(_Spr.m_pPhysics.GetHeight()));
		    float LastX = this.m_x;
            float LastY = this.m_y;

            foreach (SparkElementData element in m_pElementPoints)
            {
                Vector2 vec1 = new Vector2(LastX, LastY);
                Vector2 vec2 = new Vector2(element.m_EndX, element.m_EndY);
                Vector2 vec4 = new Vector2(_Spr.GetX(), _Spr.GetY());
                // The sprite is treated as a circle whose radius is half its physics width,
                // centred on its position; a hit is when the returned distance is below that
                // radius.
                float distance = Physics_2D_Base.IntersectCircleSegmentVal(vec4, _Spr.m_pPhysics.GetWidth() / 2.0f, vec1, vec2);
                if ( distance < _Spr.m_pPhysics.GetWidth() / 2.0f)
                {// COLLISION
                    // The sprite passed in is expected to be a PlayerData. After the shock the
                    // spark stays off until ReStartAllSparks turns it on again, and the remaining
                    // segments are not checked.
                    PlayerData playerTemp = (PlayerData)_Spr;
                    playerTemp.SetPlayer_Electric_Shock();
                    m_bActive = false;// kill it
                    return false;
                }
			    LastX = element.m_EndX;
                LastY = element.m_EndY;
            }// for each
            return false;
        }
    }// For Class
    //---------------------------------------------------------------------------------------------------
    public class Aliens_SparkController : SpriteData
    {
        /// <summary>
        /// Fixed 15 slots; null slots are free. UpdatePosition indexes without checks, so callers
        /// pass indices from AddNewSpark that MarkLastFrame has not yet cleared.
        /// </summary>
        public SparkData[] m_pSparks = new SparkData[15];
        public Aliens_SparkController(int _MapID) 
        {
            m_BaseMap = _MapID;
        }
        public override void Init()
        {
            this.SetLayer(LAYERS.LAYER_5);
            // Registers this item's id with the current map as something that harms the player.
            TriggerData_Base.GetCurrentMap().SetHarmPlayer(m_BaseItemId);
        }
        public void UpdatePosition(int _Index, bool _bEnd, float _x, float _y)
        {
            // _bEnd chooses which end moves: false sets the start and true sets the end.
            if (!_bEnd)
            {
                m_pSparks[_Index].SetX(_x);
                m_pSparks[_Index].SetY(_y);
            }
            else
            {
                m_pSparks[_Index].SetXEnd(_x);
                m_pSparks[_Index].SetYEnd(_y);
            }
        }
        public void UpdatePosition(int _Index, int _IndexStart, float _x, float _y)
        {
            // Copies the start of spark _IndexStart so several bolts can fan out from one point;
            // _x and _y become this spark's end.
            m_pSparks[_Index].SetX(m_pSparks[_IndexStart].GetX());
            m_pSparks[_Index].SetY(m_pSparks[_IndexStart].GetY());
            m_pSparks[_Index].SetXEnd(_x);
            m_pSparks[_Index].SetYEnd(_y);
        }
        public void UpdatePosition(int _Index, float _x, float _y, int _IndexEnd)
        {
            // Mirror of the overload above: this spark's start is set directly and its end is
            // copied from spark _IndexEnd, so bolts can meet at one point.
            m_pSparks[_Index].SetX(_x);
            m_pSparks[_Index].SetY(_y);
            m_pSparks[_Index].SetXEnd(m_pSparks[_IndexEnd].GetXEnd());
            m_pSparks[_Index].SetYEnd(m_pSparks[_IndexEnd].GetYEnd());
        }
        public void MarkLastFrame(int _Index)
        {
            // Frees the slot: the spark drops out of Update, Draw and collisions, and AddNewSpark
            // may reuse the index.
            m_pSparks[_Index] = null;
        }
        public void ReStartAllSparks()
        {
            // Reactivates sparks switched off by a shock; their bolt is rebuilt on the next
            // Update.
            foreach (SparkData TempSpark in m_pSparks)
            {
                if (TempSpark != null)
                    TempSpark.SetActive(true);
            }
        }
        public int GetTotalSparks()
        {
            int TotalSparks = 0;
            foreach (SparkData TempSpark in m_pSparks)
            {
                if (TempSpark != null)
                    TotalSparks++;
            }
            return TotalSparks;
        }
        public int AddNewSpark(SparkData SparkDataTemp)
        {
            // The first free slot wins; -1 means all 15 are taken and the spark is not stored.
            for (int i = 0; i < 15; i++)
            {
                if (m_pSparks[i] == null)
                {
                    m_pSparks[i] = SparkDataTemp;
                    return i;//return as index
                }
            }
            return -1;
        }
		//---------------------------------------------------------------------------------------------------
	    public override void Update()
        {
            foreach (SparkData TempSpark in m_pSparks)
            {
                if (TempSpark != null)
                    TempSpark.Update();
            }
        }
		//---------------------------------------------------------------------------------------------------
	    public override void Draw()
        {
            foreach (SparkData TempSpark in m_pSparks)
            {
                if (TempSpark != null)
                    TempSpark.Draw();
            }
        }
        //---------------------------------------------------------------------------------------------------
        public override bool TestCollisionWith(SpriteData _Spr, bool _bTakeAction)
        {
            // Every occupied spark is tested and each result is ignored; any shock happens inside
            // SparkData, and the controller reports no collision.
            foreach (SparkData TempSpark in m_pSparks)
            {
                if (TempSpark != null)
                    TempSpark.TestCollisionWith(_Spr, _bTakeAction);
            }
            return false;
        }
    }//____________________________________________________

}
