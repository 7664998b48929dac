/*
 * Level selection menu whose constructor adds nothing to what Menu_Base sets up.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

using ENGINE;
using HELPER;     
using TheGame;

namespace GAME
{
    public class Menu_LevelSelection : Menu_Base
    {
        public Menu_LevelSelection()
        {
 
 
        }

    }

}
