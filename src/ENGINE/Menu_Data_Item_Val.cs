/*
 * Menu entry holding a counter of at least 1, which the menu's left and right taps change while
 * the entry is selected.
 */
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// Default class to add Menu Items like References, Characters, etc
    /// </summary>
    public class Menu_Data_Item_Val : Menu_Data_Item
    {
        public int m_Val                = 1;
        public string m_sNameID         = "";
        
        public Menu_Data_Item_Val()
        {
        }

        /// <summary>
        /// m_Val grows with no upper bound, and left taps stop at 1. m_sNameID is rebuilt on every
        /// call, so 3 gives ":3".
        /// </summary>
        public override void Update()
        {
            if (this.IsSelected())
            {
                if (GameCode.m_Controls.HaveWeTappedRight_Menu())
                {
                    m_Val++;
                }
                if (GameCode.m_Controls.HaveWeTappedLeft_Menu())
                {
                    if (m_Val > 1)
                    {
                        m_Val--;
                    }
                }
            }

            m_sNameID = ":" + m_Val.ToString();
        }
    }
}
