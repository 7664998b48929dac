/*
 * Per-player record: display tag, optional network gamer, control data, positions, character set,
 * and menu and game choices. The parameterless constructor names the player Guest. The
 * NetworkGamer overload keeps the gamer and copies its Gamertag. Both constructors then call
 * SetUpDefaultStats, which has an empty body.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using ENGINE;

namespace ENGINE
{
    public class PlayerGamerData
    {
        public string m_PlayerGameTag;

        NetworkGamer m_GamerXBoxInfo;

        public bool m_bReadyToStart;
        public int m_Delay;

        public int m_nCurrentPlayer;

        /// <summary>
        /// The sprite id, pad number and id below all start at -1 until something assigns them.
        /// </summary>
        public int m_SpriteID = -1;

        public bool m_bLocal = true;
        public int m_PadNumber = -1;
        public int m_ID = -1;

        public GamerProfile m_Profile;

        public ControlData m_Controll = new ENGINE.ControlData();

        public Vector2 m_Position = new Vector2(64.0f, 64.0f);

        public int m_CharacterSet = 1;

        public int m_Index = 1;

        // Map selector level (MinerMan) and the car game choices; mode and level are 1-based.
        public int m_MapSelectedID;
        public CAR_3D.CARGAMEMODE m_nCarGameMode = CAR_3D.CARGAMEMODE.GATE;
        public int m_nCarLevel = 1;
        public CAR_3D.Table_Car_Discription.CARS m_nCarModelIndex = CAR_3D.Table_Car_Discription.CARS.CARS_START;
        public int m_nCarColorIndex;
        public WORLD_3D.CAMERA_MODE m_CameraMode = WORLD_3D.CAMERA_MODE.FOLLOW_CAM;
        public AvatarDescription m_MasterAvatarDescription;
        public bool m_bIsAvatarDescriptionSet;

        public PlayerGamerData()
        {
            m_PlayerGameTag = "Guest";
            SetUpDefaultStats();
        }

        /// <summary>
        /// Gamertag is read right away, so passing null throws NullReferenceException.
        /// </summary>
        public PlayerGamerData(NetworkGamer _GamerXBoxInfo)
        {
            m_GamerXBoxInfo = _GamerXBoxInfo;
            m_PlayerGameTag = _GamerXBoxInfo.Gamertag;

            SetUpDefaultStats();
        }

        protected void SetUpDefaultStats()
        {
        }

        /// <summary>
        /// Starts at (0, 0), unlike m_Position, which starts at (64, 64).
        /// </summary>
        public Vector2 m_StartPosition = new Vector2();

        public void SetCharSet(int _CharSet)
        {
            m_CharacterSet = _CharSet;
        }

        public int GetCharSet()
        {
            return m_CharacterSet;
        }
    }
}
