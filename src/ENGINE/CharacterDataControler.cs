/*
 * Stores tables of three integer values per character. Character_Manager holds 100 character
 * slots, each CharacterData holds 24 ChatData entries created up front, and AddType fills one
 * entry's frame type, left and right values.
 */
using TheGame;
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class ChatData
    {
        public int FrameType;
        public int Left;
        public int Right;
        public ChatData()
        {
            FrameType = 0;
            Left = 0;
            Right = 0;
        }
    }

    public class CharacterData
    {
        public ChatData[] SetArray;
        public CharacterData()
        {
            SetArray = new ChatData[24];
            for (int nX = 0; nX < 24; nX++)
            {
                SetArray[nX] = new ChatData();
            }
        }

    }

    public class Character_Manager : GD_Manager
    {
        public CharacterData[] m_Characters = new CharacterData[100];

        public Character_Manager()
        {
            EmptyAll();
        }

        public override void Load_RawData()
        {
            RawData_CharacterSets tmp = new RawData_CharacterSets();

        }

        public void Add(int id)
        {
            // Replaces any character already at id with a new one whose 24 entries are all zero.
            m_Characters[id] = new CharacterData();
        }

        /// <summary>
        /// Expects Add(id) to have created the character first. id indexes the 100-slot array and
        /// _number the 24-entry SetArray, so they must be 0..99 and 0..23.
        /// </summary>
        public void AddType(int id, int _number, int _FrameType, int _Left, int _Right)
        {
            m_Characters[id].SetArray[_number].FrameType = _FrameType;
            m_Characters[id].SetArray[_number].Left = _Left;
            m_Characters[id].SetArray[_number].Right = _Right;
        }
    }
}
