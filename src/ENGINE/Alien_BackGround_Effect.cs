/*
 * Draws background page 53 at the origin as a static sprite item. The constructor marks it as a
 * sprite, Init sets its trigger base, puts it on layer 2 and flags it static, and Draw then issues
 * the page draw with no other state involved.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using TheGame;

namespace ENGINE
{
    public class Alien_BackGround_Effect : SpriteData
    {
        public float m_TimerDelay;
        public Alien_BackGround_Effect()
        {
            base.SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE);
        }

        public override void Init()
        {
            base.SetTriggerBase();
            base.SetLayer(Base_Items.LAYERS.LAYER_2);
            base.SetStaticItem(true);

        }

        public override void Draw()
        {
            Microsoft.Xna.Framework.Vector2 vOrigin = new Microsoft.Xna.Framework.Vector2(0f, 0f);
            Game1.m_gDisplayBase.DrawPage(vOrigin, 53);
        }
    }
}
