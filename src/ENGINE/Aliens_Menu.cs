/*
 * Aliens variant that stores its map id; its Init only sets the topmost layer.
 */
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class Aliens_Menu : Aliens
    {
        public Aliens_Menu(int _MapID)
        {
            m_BaseMap = _MapID;
        }

        public override void Init()
        {
            SetLayer(Base_Items.LAYERS.LAYER_MAX);
        }
    }
}
