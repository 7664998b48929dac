/*
 * Fills a table of up to 150 animation records by id. Add creates the record and AddFrame then
 * writes its frame entries, so AddFrame for an id only works after Add has run for it.
 */
using Microsoft.Xna.Framework;

using TheGame;
namespace ENGINE
{
    public class Animation_Manager : GD_Manager
    {
        public AnimData[] m_Anims = new AnimData[ 150 ];

        public Animation_Manager()
        {
            EmptyAll();
        }

        public override void Load_RawData()
        {
            // The object is made only for what its constructor does, and the reference is not
            // kept.
            new RawData_AnimList();
        }

        /// <summary>
        /// This overload sets only the frame rate; playback type and next animation index keep
        /// whatever AnimData starts with.
        /// </summary>
        public void Add(int id, int _FrameRat )
        {
            m_Anims[id] = new AnimData()
            ;
            m_Anims[id].m_Frame_Rate = _FrameRat;


        }

        public void Add(int id, int _FrameRat,
                                                ANIMPLAYBACK_TYPE _PlayBack ,
                                                int _AnimId )
        {
            m_Anims[id] = new AnimData()
            ;
            m_Anims[id].m_Frame_Rate = _FrameRat;

            m_Anims[id].m_PlayBackType = _PlayBack;
            m_Anims[id].m_NextAnimIndex = _AnimId;
        }

        /// <summary>
        /// Writes into the frame list of an existing record, so m_Anims[id] must already have been
        /// made by Add.
        /// </summary>
        public void AddFrame(int id, int _FrameNumber,int _frame)
        {
            m_Anims[id].m_FrameList[_FrameNumber] = _frame;
                        
        }
    }

}
