/*
 * Holds the menu and prompt strings as static fields, so callers read them as
 * Menu_Text.m_sSTART_GAME and similar names without creating an instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MINERMAN
{
    public class Menu_Text
    {

        public static string m_AToStart = "Press |A| To start level";
        public static string m_sPRESS_START = "Press Start";
        public static string m_sSTART_GAME = "Start Game";
        public static string m_sNEXT_LEVEL = "Next Level";
        public static string m_sRESTART_LEVEL = "Restart Level";
        public static string m_sEXIT_GAME = "Exit Game";

        public Menu_Text()
        {

        }
    }
}
