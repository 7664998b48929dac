using ENGINE;

namespace TheGame
{
    /// <summary>
    /// Registers the 2D graphic scripts by GRAPHICSSTAGE id. Positions are offsets from the item
    /// or sprite that plays the script; in the level cursor scripts they are world units on the
    /// grid (one cell is 50). A frame node keeps the frame keyed at its start until another key.
    /// </summary>
    public class RawData_GraphicScript
    {
        GraphicScript_Manager m_GS = Game1.m_gGameData.m_GraphicScript;

        public RawData_GraphicScript()
        {
            // Menu buttons: the long button on page 77 (frame 364, 349 by 67) under the item text.
            AddMenuButton((int)GRAPHICSSTAGE.GFS_Menu_ButtonSelected);

            // Sliders (Music, SFX): the button plus a knob (frame 308) that starts at -70 and is
            // moved right by the item's value (volume * 1.4 or * 1.25).
            AddMenuButton((int)GRAPHICSSTAGE.GFS_Menu_ButtonSelected_Slider);
            AddSlider((int)GRAPHICSSTAGE.GFS_Menu_ButtonSelected_Slider);

            // Confirmation question: the large button, no selection glow (it cannot be selected).
            m_GS.AddBase((int)GRAPHICSSTAGE.GFS_Menu_ButtonLarge, 1);
            AddFrame((int)GRAPHICSSTAGE.GFS_Menu_ButtonLarge, 1, 0, 1, (int)FRAMES.FRM_MenuButton2, 0, 0, true);

            // Level grid tile: the tile is drawn in 3D, so this frame is never shown and is not
            // measured (m_bDetec false): a mouse click cannot hit a 3D tile through this script.
            m_GS.AddBase((int)GRAPHICSSTAGE.GFS_Menu_Grid_ButtonSelected, 1);
            AddFrame((int)GRAPHICSSTAGE.GFS_Menu_Grid_ButtonSelected, 1, 0, 1, (int)FRAMES.FRM_Menu_Grid, 0, 0, false);

            // Lock of a locked level group, drawn at a quarter size like the still lock icon. It
            // waits on frame 1 until the menu passes message 1 (a locked pick), then plays the
            // locked sound and shakes for 20 frames; the script then loops back to wait again.
            int nLock = (int)GRAPHICSSTAGE.GFS_Menu_Grid_ButtonSelected2;
            m_GS.AddBase(nLock, 22);
            AddFrame(nLock, 1, 0, 22, (int)FRAMES.FRM_Locked_Item, 0, 0, false);
            m_GS.AddKeysScale(nLock, 1, 0, 0.25f, 0.25f, 0, 0);
            m_GS.AddEventNode(nLock, 2, 1, (int)GS_EVENT_ID.CHECK_INPUT_MESSAGE, 1, 0);
            m_GS.AddSoundNode(nLock, 3, 2, "", (int)SOUNDS.SND__ItsLocked);
            // Rates: 0.25 rad over 5 frames, back through 0 to -0.25 over 10, to 0 over 5.
            m_GS.AddKeysRotation(nLock, 1, 2, 0, 0.05f);
            m_GS.AddKeysRotation(nLock, 1, 7, 0.25f, -0.05f);
            m_GS.AddKeysRotation(nLock, 1, 17, -0.25f, 0.05f);
            m_GS.AddKeysRotation(nLock, 1, 22, 0, 0);

            // Unlock of the next level tile. The grid waits for the animation id to drop to 0 and
            // never draws or steps this script, so it ends at once: its first step (made without a
            // sprite) jumps to script 0, which sets the id to 0.
            m_GS.AddBase((int)GRAPHICSSTAGE.GFS_Menu_Grid_ShowUnLockedAnim, 1);
            m_GS.AddEventNode((int)GRAPHICSSTAGE.GFS_Menu_Grid_ShowUnLockedAnim, 1, 0, (int)GS_EVENT_ID.PLAY_GS_ANIM, 0, 0);

            // Get Ready Go, played by a GScripRunner at (400,404) whose link 0 is the backdrop:
            // "Get Ready" (frame 40) centred on the screen, "Go" (frame 39) from frame 90, when
            // message 1 goes out on the links (the backdrop starts play on receiving exactly 1),
            // and at frame 130 the script ends, which removes the runner.
            int nReady = (int)GRAPHICSSTAGE.GFS_GetReadyGo;
            m_GS.AddBase(nReady, 140);
            AddFrame(nReady, 1, 0, 140, 40, 112, -20, false);
            m_GS.AddKeysFrame(nReady, 1, 90, 39);
            m_GS.AddEventNode(nReady, 2, 90, (int)GS_EVENT_ID.SEND_MESSAGE_IMEDIATE, 1, 0);
            m_GS.AddEventNode(nReady, 3, 130, (int)GS_EVENT_ID.END_KILL_GRPAPIC_SCRIPT, 0, 0);

            // Idle attract screen, drawn centred at (512,384): each script shows its page's
            // pictures in turn for the 640 updates the menu gives it.
            AddSlideShow((int)GRAPHICSSTAGE.GFS_ShowOthers, 64, new int[] { 30, 34, 35, 36, 37, 38, 41, 42, 77, 78 });
            AddSlideShow((int)GRAPHICSSTAGE.GFS_Show_AD_2, 128, new int[] { 83, 84, 85, 86, 88 });

            // Level cursor: four corners (left, top, right, bottom) around the hovered shape. The
            // cursor sprite sits one cell past the shape's anchor cell plus the offset that
            // PlayerData_Shapes gives the shape, so each box is the shape's cells seen from there.
            // Only key 0 is read: ScriptMorpher blends the corners of one script into another.
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_0, 0, 0, 50, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Level_Start, -200, -300, 300, 300);     // the whole 10 by 12 grid from cell (5,7)
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Single, 0, 0, 50, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Box, -50, -50, 50, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Plus, -50, -50, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Two_A, -50, 0, 50, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Two_B, 0, 0, 50, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Three_A, 0, -50, 50, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Three_B, -50, 0, 100, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Small_L_A, 0, -50, 100, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Small_L_B, -50, -50, 50, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Small_L_C, 0, -50, 100, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_Small_L_D, -50, -50, 50, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_T_A, -50, 0, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_T_B, -50, -50, 100, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_T_C, -50, -50, 50, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_T_D, 0, -50, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_UP_L_A, 0, -50, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_UP_L_B, -50, 0, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_UP_L_C, -50, -50, 50, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_UP_L_D, -50, -50, 100, 50);
            AddCursor(GRAPHICSSTAGE.GFS_ZIG_ZAG_1_A, -50, 0, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_ZIG_ZAG_1_B, 0, -50, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_ZIG_ZAG_2_A, -50, 0, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_ZIG_ZAG_2_B, 0, -50, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_L_A, 0, -50, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_L_B, -50, 0, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_L_C, -50, -50, 50, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_L_D, -50, -50, 100, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_C_A, -50, 0, 100, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_C_B, -50, -50, 100, 50);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_C_C, -50, -50, 50, 100);
            AddCursor(GRAPHICSSTAGE.GFS_Cursor_C_D, 0, -50, 100, 100);
        }

        /// <summary>
        /// Frame node _Node of script _id: frame _Frame at _x,_y, shown from _Start for _Length
        /// frames. Only nodes with _Detec set count for the mouse hit rectangle.
        /// </summary>
        void AddFrame(int _id, int _Node, int _Start, int _Length, int _Frame, int _x, int _y, bool _Detec)
        {
            m_GS.AddKeysNode(_id, _Node, _Start, _Length, 0);
            m_GS.AddKeysFrameNode(_id, _Node, _Detec);
            m_GS.AddKeysFrame(_id, _Node, _Start, _Frame);
            m_GS.AddKeysPosition(_id, _Node, _Start, _x, _y, 0, 0);
        }

        /// <summary>
        /// A menu item script, 5 frames long. Node 1 is the selection glow (FRM_Menu_Effect), shown
        /// only on frames 2 and 3; node 2 is the button, centred on the item, the only measured
        /// node, so the hit rectangle is the button's 349 by 67. The item passes message 1 while
        /// selected and 2 while not: node 8 holds frame 1 until it reads 1, node 9 holds frame 3
        /// until it reads 2.
        /// </summary>
        void AddMenuButton(int _id)
        {
            m_GS.AddBase(_id, 4);
            AddFrame(_id, 1, 0, 4, (int)FRAMES.FRM_Menu_Effect, 0, 0, false);
            m_GS.AddKeysAlpha(_id, 1, 0, 0, 0);
            m_GS.AddKeysAlpha(_id, 1, 2, 255, 0);
            m_GS.AddKeysAlpha(_id, 1, 4, 0, 0);
            AddFrame(_id, 2, 0, 4, 364, 0, 0, true);
            m_GS.AddEventNode(_id, 8, 1, (int)GS_EVENT_ID.CHECK_INPUT_MESSAGE, 1, 0);
            m_GS.AddEventNode(_id, 9, 3, (int)GS_EVENT_ID.CHECK_INPUT_MESSAGE, 2, 0);
        }

        /// <summary>
        /// Adds the slider knob to a menu button: event node 3 shifts the node after it (node 4)
        /// by the item's x offset on every frame.
        /// </summary>
        void AddSlider(int _id)
        {
            m_GS.AddEventNode(_id, 3, 0, (int)GS_EVENT_ID.UPDATE_XOFFSET_FRAME, 0, 0);
            AddFrame(_id, 4, 0, 4, 308, -70, 0, false);
        }

        /// <summary>
        /// One frame node that shows each frame in turn for _Time frames, then starts again.
        /// </summary>
        void AddSlideShow(int _id, int _Time, int[] _Frames)
        {
            int nLength = _Time * _Frames.Length;
            m_GS.AddBase(_id, nLength - 1);
            AddFrame(_id, 1, 0, nLength, _Frames[0], 0, 0, false);
            for (int n = 1; n < _Frames.Length; n++)
            {
                m_GS.AddKeysFrame(_id, 1, n * _Time, _Frames[n]);
            }
        }

        /// <summary>
        /// Cursor outline: corner frames on nodes 1 to 4 (top left, top right, bottom left, bottom
        /// right) at the corners of the box.
        /// </summary>
        void AddCursor(GRAPHICSSTAGE _id, int _Left, int _Top, int _Right, int _Bottom)
        {
            m_GS.AddBase((int)_id, 1);
            AddFrame((int)_id, 1, 0, 1, (int)FRAMES.FRM_Cursor_TL, _Left, _Top, false);
            AddFrame((int)_id, 2, 0, 1, (int)FRAMES.FRM_Cursor_TR, _Right, _Top, false);
            AddFrame((int)_id, 3, 0, 1, (int)FRAMES.FRM_Cursor_BL, _Left, _Bottom, false);
            AddFrame((int)_id, 4, 0, 1, (int)FRAMES.FRM_Cursor_BR, _Right, _Bottom, false);
        }
    }
}
