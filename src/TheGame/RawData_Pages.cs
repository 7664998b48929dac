/*
 * Registers the game's texture pages in the shared page table when constructed. Each Add call
 * gives a page id, an asset name, and a width and height. The ids are sparse, and drawing code
 * refers to pages by these numbers; for example, the main menu draws pages 53 and 8. Constructing
 * this class is the step that fills the table, so it must run before any page is drawn by id.
 */
using System.Xml.Serialization;
using TheGame;

namespace TheGame
{
    public class RawData_Pages
    {
        public RawData_Pages()
        {
            // Ids must match the numbers the drawing code passes. Sizes range from 32 by 32 up to
            // 1024 by 1024.
            Game1.m_gGameData.m_Pages.Add(  3, "Cursor_Selected", 256, 256);
            Game1.m_gGameData.m_Pages.Add(  6, "MenuButtons_Effects", 512, 512);
            Game1.m_gGameData.m_Pages.Add(  7, "Sysbols", 512, 512);
            Game1.m_gGameData.m_Pages.Add(  8, "Logo", 768, 512);
            Game1.m_gGameData.m_Pages.Add(  9, "Buttons", 256, 256);
            Game1.m_gGameData.m_Pages.Add( 10, "Trophy_Gold", 256, 256);
            Game1.m_gGameData.m_Pages.Add( 12, "Blue", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 13, "Red", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 14, "White", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 15, "DarkGrey", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 16, "Green", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 17, "LightGrey", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 18, "Orange", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 19, "Purple", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 20, "Yellow", 32, 32);
            Game1.m_gGameData.m_Pages.Add( 27, "Text", 512, 512);
            Game1.m_gGameData.m_Pages.Add( 46, "Trophy_Silver", 256, 256);
            Game1.m_gGameData.m_Pages.Add( 49, "MenuButtons2", 512, 512);
            Game1.m_gGameData.m_Pages.Add( 50, "Trophy_Bronze", 256, 256);
            Game1.m_gGameData.m_Pages.Add( 52, "Cursor", 256, 256);
            Game1.m_gGameData.m_Pages.Add( 53, "BackDrop", 1024, 768);
            Game1.m_gGameData.m_Pages.Add( 55, "OverLay", 1024, 768);
            Game1.m_gGameData.m_Pages.Add( 60, "Locked", 128, 128);
            Game1.m_gGameData.m_Pages.Add( 61, "AD_1", 1024, 1024);
            Game1.m_gGameData.m_Pages.Add( 62, "AD_2", 1024, 1024);
            Game1.m_gGameData.m_Pages.Add( 77, "MenuButtons", 512, 512);
        }
    }
}
