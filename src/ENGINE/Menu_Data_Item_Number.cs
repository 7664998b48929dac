/*
 * Menu entries that hold one integer, m_Number, and show it as a volume, a rumble switch or a
 * choice from a list. The base class raises the number on a right click or a plain click and
 * lowers it on a left click, but never below 0. Each subclass reads its start value from game
 * state in its constructor. Each subclass clamps or wraps m_Number in Draw, because clicks can
 * push it past the range. The volume, level, level-group, rumble and effect items push the value
 * back into game state, either in Draw every frame or in the press handlers.
 */
using System;
using Microsoft.Xna.Framework;

using TheGame;

namespace ENGINE
{
    public class Menu_Data_Item_Number : Menu_Data_Item
    {
        public int m_Number;

        public override void ClickedRight()
        {
            // No upper limit here; subclasses clamp or wrap the value when they draw.
            m_Number++;
        }
        public override void ClickedLeft()
        {
            if (m_Number > 0)
            {
                m_Number--;
            }
        }
        public override void Clicked()
        {
            m_Number++;
        }

    }

    public class Menu_Data_Item_Volume : Menu_Data_Item_Number
    {
        public Menu_Data_Item_Volume(Vector2 _Pos, MenuItemsNames _NamedProp)
        {
            m_Position = _Pos;
            m_sName = _NamedProp.m_sName;
            m_Prop = _NamedProp.m_Prop;
            m_bSelectedable = _NamedProp.m_bSelectedable;

            // The volume is read as a 0 to 1 float and stored as a whole percent, truncated; for
            // example 0.5 becomes 50. Without a sound control, m_Number stays 0.
            if (GetSound() != null)
            {
                if (m_Prop == MENUPROP.MUSIC_VOLUME)
                {
                    float volumn = GetSound().GetMusicVolume();
                    volumn *= 100;
                    m_Number = (int)volumn;
                }

                if (m_Prop == MENUPROP.SFX_VOLUME)
                {
                    float volumn = GetSound().GetSFXVolume();
                    volumn *= 100;
                    m_Number = (int)volumn;
                }
            }

            LevelGroupData pCurrentLevelGroup = GetGamePlayInfo().GetCurrentLevelGroupData();
            m_Anims = new Animation_2D();

            m_Anims.SetGraphicScriptIfNotSet(116);

        }

        /// <summary>
        /// Keyboard or pad presses move one step and stop at 100, while the inherited click
        /// handlers have no cap.
        /// </summary>
        public override void PressedRight()
        {
            m_Number += 1;

            if (m_Number > 100)
            {
                m_Number = 100;
            }
        }
        public override void PressedLeft()
        {
            if (m_Number > 0)
            {
                m_Number -= 1;
            }
        }


        public SoundControl GetSound()
        {
            return Game1.m_gGameBase.GetGameCode().m_SoundControl;
        }

        public override void Draw()
        {
            // Clamps again because ClickedRight and Clicked from the base class can take the
            // number past 100.
            if (m_Number > 100)
            {
                m_Number = 100;
            }
            // Converts back to 0 to 1 and applies it to the sound control every frame, so a change
            // takes effect as soon as it is drawn; for example 75 becomes 0.75.
            float fVolumn = m_Number;
            fVolumn /= 100;


            if (GetSound() != null)
            {
                if (m_Prop == MENUPROP.MUSIC_VOLUME)
                {
                    GetSound().SetMusicVolume(fVolumn);
                }

                if (m_Prop == MENUPROP.SFX_VOLUME)
                {
                    GetSound().SetSFXVolume(fVolumn);
                }
            }

            if (m_bSelected == true)
            {
                // The value passed grows with the volume and uses a larger factor when the item is
                // selected; for example 100 passes 140 when selected and 125 when not.
                DrawBaseMenu(m_sName, m_Number*1.4f); 
            }
            else
            {
                DrawBaseMenu(m_sName, m_Number*1.25f);
            }

        }
    }

    public class Menu_Data_Item_Rumble : Menu_Data_Item_Number
    {
        public Menu_Data_Item_Rumble(Vector2 _Pos, MenuItemsNames _NamedProp)
        {
            m_Position = _Pos;
            m_sName = _NamedProp.m_sName;
            m_Prop = _NamedProp.m_Prop;
            m_bSelectedable = _NamedProp.m_bSelectedable;

            RumbleControll pRumble = this.GetRumbleControll();
            // m_Number mirrors the rumble flag: 1 means on, 0 means off.
            m_Number = pRumble.GetUsingRumble() == true ? 1 : 0;
            m_Anims = new Animation_2D();

            m_Anims.SetGraphicScriptIfNotSet(8);

        }

        public RumbleControll GetRumbleControll()
        {
            return GameCode.m_Controls.m_RumbleControll;
        }



        /// <summary>
        /// Clicks are ignored, so the value changes only through the press handlers below.
        /// </summary>
        public override void ClickedRight()
        {

        }
        public override void ClickedLeft()
        {

        }

        public override void PressedRight()
        {
            // Turning rumble on also starts a short rumble on the main active pad.
            if (m_Number == 0)
            {
                m_Number = 1;
                RumbleControll pRumble = this.GetRumbleControll();
                pRumble.SetUsingRumble(true);
                pRumble.Set(
                    (PlayerIndex)GameCode.m_Controls.GetMainActivePad(),

                    0.5f,
                    3,
                    0.25f
                    );

            }
        }
        /// <summary>
        /// Turning rumble off only clears the flag; no rumble is started.
        /// </summary>
        public override void PressedLeft()
        {
            if (m_Number == 1)
            {
                RumbleControll pRumble = this.GetRumbleControll();
                pRumble.SetUsingRumble(false);

                m_Number = 0;
            }
        }

        public override void Draw()
        {
            string sText = m_sName;

            if (m_Number == 1)
            {
                sText += " : On";
            }

            if (m_Number == 0)
            {
                sText += " : Off";
            }

            DrawBaseMenu(sText);

        }
    }


    public class Menu_Data_Item_Level_Selection : Menu_Data_Item_Number
    {
        public Menu_Data_Item_Level_Selection(string _sText, Vector2 _Pos, MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;

            m_Anims = new Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);

        }
        public override void Draw()
        {
            // m_Number is used as a level group index; when no group exists there, it wraps to 0,
            // so stepping past the last group returns to the first. Group 0 must exist.
            LevelGroupData pCurrentLevelGroup =  GetGamePlayInfo().GetLevelGroupData(m_Number);

            if (pCurrentLevelGroup == null)
            {
                m_Number = 0;
                pCurrentLevelGroup = GetGamePlayInfo().GetLevelGroupData(m_Number);
            }

            // Sets the current level group every frame, so the shown choice is always the active
            // one.
            GetGamePlayInfo().SetCurrentLevelGroup(m_Number);
            

            string sText = m_sName + " < " + pCurrentLevelGroup.m_sLevelName + " >";

            DrawBaseMenu(sText, 0);

        }
    }


    public class Menu_Data_Item_Time_Selection : Menu_Data_Item_Number
    {
        public string[] m_sArray = new string[10];
        public System.DateTime[] m_TimeArray = new System.DateTime[10];
        public Menu_Data_Item_Time_Selection(string _sText, Vector2 _Pos, MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;

            int Id = 0;

            // Each entry takes today's date with the duration as its time of day; for example
            // "1:30" becomes 00:01:30 today, so only the time part carries the length.
            System.DateTime pNow = System.DateTime.Now;

            m_TimeArray[Id] = new System.DateTime(pNow.Year,pNow.Month,pNow.Day,0,0,10);
            m_sArray[Id++] =  "0:10";

            m_TimeArray[Id] = new System.DateTime(pNow.Year, pNow.Month, pNow.Day, 0, 0, 30);
            m_sArray[Id++] = "0:30";

            m_TimeArray[Id] = new System.DateTime(pNow.Year, pNow.Month, pNow.Day, 0, 1, 00);
            m_sArray[Id++] = "1:00";
            
            m_TimeArray[Id] = new System.DateTime(pNow.Year, pNow.Month, pNow.Day, 0, 1, 30);
            m_sArray[Id++] = "1:30";
            
            m_TimeArray[Id] = new System.DateTime(pNow.Year, pNow.Month, pNow.Day, 0, 2, 00);
            m_sArray[Id++] = "2:00";
            
            m_TimeArray[Id] = new System.DateTime(pNow.Year, pNow.Month, pNow.Day, 0, 4, 00);
            m_sArray[Id++] = "4:00";
            
            m_TimeArray[Id] = new System.DateTime(pNow.Year, pNow.Month, pNow.Day, 0, 7, 30);
            m_sArray[Id++] = "7:30";

            m_TimeArray[Id] = new System.DateTime(pNow.Year, pNow.Month, pNow.Day, 0, 10, 00);
            m_sArray[Id++] = "10:00";

            m_Anims = new Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);

        }
        public override void Draw()
        {
            // Values above 6 wrap to 0, so indices 0 to 6 are the ones shown.
            if (m_Number > 6 )
            {
                m_Number = 0;
            }
            string sText = m_sName + " < " + m_sArray[m_Number] + " >";
            DrawBaseMenu(sText, 0);

        }
    }

    public class Menu_Data_Item_Game_Selection : Menu_Data_Item_Number
    {
        public string[] m_sArray = new string[10];
        public Menu_Data_Item_Game_Selection(string _sText, Vector2 _Pos, MENUPROP _Prop)
        {

            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;

            // Starts at index 5, which holds "10".
            m_Number = 5;

            m_sArray[0] = "1";
            m_sArray[1] = "2";
            m_sArray[2] = "3";
            m_sArray[3] = "4";
            m_sArray[4] = "5";
            m_sArray[5] = "10";
            m_sArray[6] = "15";


            m_Anims = new Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);

        }

        /// <summary>
        /// Parses the string at the current index; for example index 3 returns 4.
        /// </summary>
        public int GetNumberOfGamesToPlay()
        {
            return Int32.Parse(m_sArray[m_Number]);
        }

        /// <summary>
        /// Searches indices 0 to 5 for a matching game count and selects it, for example 10 selects
        /// index 5. When nothing matches, m_Number is left as it was.
        /// </summary>
        public void SetNumberOfGamesToPlayFromNumber(int _Play)
        {
            for (int Id = 0; Id < 6; Id++)
            {
                int NumOfGame = Int32.Parse(m_sArray[Id]);
                if (NumOfGame == _Play)
                {
                    m_Number = Id; return;
                }
            }
        }

        public override void Draw()
        {
            // Values above 5 wrap to 0, so the shown choices cycle through indices 0 to 5.
            if (m_Number > 5)
            {
                m_Number = 0;
            }

            string sText = m_sName + " < " + m_sArray[m_Number] + " >";
            DrawBaseMenu(sText);

        }
    }
    

    public class Menu_Data_Item_Set_Selection : Menu_Data_Item_Number
    {
        public string[] m_sArray = new string[10];
        public Menu_Data_Item_Set_Selection(string _sText, Vector2 _Pos, MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;

            m_sArray[0] = "A";
            m_sArray[1] = "B";
            m_sArray[2] = "C";
            m_sArray[3] = "D";
            m_sArray[4] = "E";
            m_sArray[5] = "F";

            m_Anims = new Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);

        }
        public override void Draw()
        {
            // Six letters fill indices 0 to 5, and anything higher wraps back to "A".
            if (m_Number > 5)
            {
                m_Number = 0;
            }

            string sText = m_sName + " < " + m_sArray[m_Number] + " >";
            DrawBaseMenu(sText);

        }
    }

    public class Menu_Data_Item_Pause_Level : Menu_Data_Item_Number
    {
        public Menu_Data_Item_Pause_Level(string _sText, Vector2 _Pos, MENUPROP _Prop)
        {

            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;

            LevelGroupData pCurrentLevelGroup = GetGamePlayInfo().GetCurrentLevelGroupData();
           
            // Starts from the level number stored for the in-game level slot of the current group.
            m_Number = pCurrentLevelGroup.m_LevelArray[ GetGamePlayInfo().InGameLevel ];
            
            m_Anims = new Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);

        }
        public override void Draw()
        {
           
            string sText = m_sName + " < " + m_Number.ToString() + " >";
            DrawBaseMenu(sText);

            LevelGroupData pCurrentLevelGroup = GetGamePlayInfo().GetCurrentLevelGroupData();
            // Writes the number back into the current group's level array every frame, so a change
            // applies as soon as the item is drawn. No range check is done here.
            pCurrentLevelGroup.m_LevelArray[GetGamePlayInfo().InGameLevel] = m_Number;

        }
    }

    
    public class Menu_Data_Item_Pause_Effect : Menu_Data_Item_Number
    {
        public Menu_Data_Item_Pause_Effect(string _sText, Vector2 _Pos, MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;

            // Starts from the effect index shared through Game1.
            m_Number = Game1.m_BloomEffectIndex;

            m_Anims = new Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);
        }

        
        public override void Draw()
        {
            // The index is kept at 1 or more.
            if (m_Number < 1)
            {
                m_Number = 1;
            }

            // While the active settings are named "End", the index is forced to 4.
            if (Game1.m_BloomEffect.m_Settings.Name == "End")
            {
                m_Number = 4;
            }

            // Requests a fade to the chosen effect every frame and stores the index in Game1, so
            // the choice persists when the menu is built again.
            TheGame.Game1.m_BloomEffect.SetNextFade(m_Number, 40);

            Game1.m_BloomEffectIndex = m_Number;

            string sText = m_sName + " < " + TheGame.Game1.m_BloomEffect.m_Settings.Name + " >";
            DrawBaseMenu(sText);

        }
    }
    

}
