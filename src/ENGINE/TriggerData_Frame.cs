/*
 * Trigger that draws one display frame, m_FrameID (default 1), at its map position. LoadGameData
 * reads the common trigger fields and then the frame id as an unsigned 16-bit value. Draw
 * subtracts map 0's scroll offsets to turn the map position into a screen position.
 */
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class TriggerData_Frame : TriggerData_Base
    {
        public int m_FrameID;

        public TriggerData_Frame()
        {
            SetTriggerType(TRIGGER_TYPES.FRAME);
            m_FrameID = 1;
            Init_Base();
        }

        public override void Init()
        {
            base.Init();
            SetLayer(Base_Items.LAYERS.LAYER_5);
        }

        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            m_FrameID = _br.ReadUInt16();
        }

        public override void Draw()
        {
            int nMapIndex = 0;
            Vector2 position = new Vector2(GetX() - TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(nMapIndex).GetMapXOffSet(), GetY() - TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(nMapIndex).GetMapYOffSet());
            TheGame.Game1.m_gDisplayBase.DrawFrame(position, m_FrameID, 0f, 1f, 1f);
        }
    }
}
