/*
 * A menu whose title button is selected at start. Each Draw clears the screen to black before the
 * base menu draws, so no previous frame shows behind it.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using ENGINE;
using TheGame;

namespace GAME
{
    public class Menu_LoadingTitle : ENGINE.Menu_Base
    {
        public Menu_LoadingTitle() : base()
        {
            SetBaseItemType(Base_Items.ITEMS.ITEM_MENU);

            m_CurrentSelected = (int)BUTTON_ID._TITLE;

        }


        public override void Draw()
        {
            Game1.graphics.GraphicsDevice.Clear(Color.Black);
            base.Draw();

        }


    }

}
