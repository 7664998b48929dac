/*
 * Holds the GameCode instance and forwards engine calls to it. Initialize must run before
 * LoadBaseContect, Update or the draw methods, since they all use the GameCode it creates. Loading
 * assigns the three sprite fonts named in GAME_DETAILS, skipping any whose name is the none
 * placeholder path.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ENGINE
{    
    public class EngineDataBase
    {
        public string m_sGameTitle;
        public GameCode m_GameCode;

        public EngineDataBase()
        {
            m_sGameTitle = "BlockerManGame";
        }
        public GameCode GetGameCode()
        {
            return (m_GameCode);
        }
        public virtual void Initialize()
        {        
            m_GameCode = new GameCode();

        }
        /// <summary>
        /// Loads through the Game's ContentManager. A font whose name is the placeholder keeps
        /// whatever value it already had.
        /// </summary>
        public virtual void LoadBaseContect(Microsoft.Xna.Framework.Game Game1)
        {
            if (GAME_DETAILS.mg_sFont_A_FileName != "Graphics/Fonts/None")    m_GameCode. m_SpriteFont_A = Game1.Content.Load<SpriteFont>(GAME_DETAILS.mg_sFont_A_FileName);
            if (GAME_DETAILS.mg_sFont_B_FileName != "Graphics/Fonts/None")    m_GameCode. m_SpriteFont_B = Game1.Content.Load<SpriteFont>(GAME_DETAILS.mg_sFont_B_FileName);
            if (GAME_DETAILS.mg_sFont_C_FileName != "Graphics/Fonts/None")    m_GameCode. m_SpriteFont_C = Game1.Content.Load<SpriteFont>(GAME_DETAILS.mg_sFont_C_FileName);
        }

        public virtual void UnLoadBaseContect()
        {
        }

        public virtual void Update()
        {
            // Hands this frame to the game-state manager, passing the GameCode along.
            m_GameCode.m_GameStateManager.Update(m_GameCode);
        }
        public virtual void Draw(Base_Items.LAYERS _layers)
        {
            m_GameCode.Draw(_layers);
        }
        public virtual void DrawOverdraw()
        {
            m_GameCode.DrawOverdraw();
        }
        public virtual void DrawUnderdraw()
        {
            m_GameCode.DrawUnderdraw();
        }
    }
}
