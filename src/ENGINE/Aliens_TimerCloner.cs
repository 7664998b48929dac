/*
 * Clones the alien held in m_Links[0] again and again on a countdown, while the cloner itself
 * stays hidden. Init deactivates that linked template. Each Update counts down
 * m_Anims.m_Frame_Delay, and at zero it makes a copy at the template's position with the
 * template's stage id, then activates and initialises the copy. It also decrements m_StartingSpeed
 * and calls SetLasterFrame once that reaches zero.
 */
using Microsoft.Xna.Framework;
using TheGame;

namespace ENGINE
{
    public class Aliens_TimerCloner : Aliens
    {
        public Aliens_TimerCloner(int _MapID)
        {
            m_BaseMap = _MapID;
            m_bDisplay = false;
        }

        public override void Init()
        {
            SpriteData pTimer = (SpriteData)GetItem(m_Links[0]);
            if (pTimer != null)
            {
                pTimer.SetActive(false);
            }
            // don't Draw just update
            m_bDisplay = false;

            // Countdown speed
            m_Anims.m_Frame_Delay = 1.0f;
        }

        public override void Update()
        {
            // The test uses the old value, so a delay of 1 fires on the second update. After a
            // refire, a delay of N fires after N+1 more updates.
            if (m_Anims.m_Frame_Delay-- == 0.0f)
            {
                // Refire delay
                m_Anims.m_Frame_Delay = m_Stage.StageId;

                // Clone the linked alien
                SpriteData pTimer = (SpriteData)GetItem(m_Links[0]);
                if (pTimer != null)
                {
                    int l_ItemId = MapData.CreateAlienFrom(-1, pTimer.m_Type, pTimer.GetX(), pTimer.GetY());
                    SpriteData pNew = (SpriteData)GetItem(l_ItemId);
                    pNew.m_Stage.SetStageId(pTimer.m_Stage.StageId);
                    pNew.SetActive(true);
                    pNew.Init();
                }

                // Delay Till end
                if (m_StartingSpeed-- == 0.0f)
                    SetLasterFrame();
            }
        }
    }
}
