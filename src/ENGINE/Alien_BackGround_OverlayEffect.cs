/*
 * Shows an overlay that redraws background page 53 with a value derived from its alpha, then draws
 * page 55. One shared instance is created on first request by GetBackGround_OverlayEffect, which
 * registers it with the game code and initialises it. Init starts it fully transparent in SHOW
 * mode. Each Update then drives alpha through the Overlay_Effect states: SHOW fades in and moves
 * to SHOWN, HIDE fades out and moves to HIDEN, and SHOWN and HIDEN hold alpha at 1 and 0.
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
    public class Alien_BackGround_OverlayEffect : SpriteData
    {
        /// <summary>
        /// Shared instance; stays null until GetBackGround_OverlayEffect first runs.
        /// </summary>
        public static Alien_BackGround_OverlayEffect m_Alien_BackGround_OverlayEffect = null;

        public bool m_bAvatarDescriptionSet;

        public Microsoft.Xna.Framework.GamerServices.AvatarDescription m_AvatarDescription;
        public Alien_BackGround_OverlayEffect.Overlay_Effect m_EffectMode;
        public Alien_BackGround_OverlayEffect()
        {
            base.SetBaseItemType(Base_Items.ITEMS.ITEM_STATICEFFECT);
            this.m_EffectMode = Alien_BackGround_OverlayEffect.Overlay_Effect.NONE;
        }

        public override void Init()
        {
            base.SetTriggerBase();
            base.SetLayer(Base_Items.LAYERS.LAYER_MAX);
            base.SetOverdraw(true);
            base.SetStaticItem(true);
            this.SetHidenStartShow();
            base.SetUpdate(true);
        }

        /// <summary>
        /// Resets alpha to 0 and starts the fade-in, so calling it again restarts the effect from
        /// fully transparent.
        /// </summary>
        public void SetHidenStartShow()
        {
            base.m_Alpha = 0;
            this.SetEffectMode(Alien_BackGround_OverlayEffect.Overlay_Effect.SHOW);
        }

        public static Alien_BackGround_OverlayEffect GetBackGround_OverlayEffect()
        {
            if (Alien_BackGround_OverlayEffect.m_Alien_BackGround_OverlayEffect == null)
            {
                Alien_BackGround_OverlayEffect.m_Alien_BackGround_OverlayEffect = new Alien_BackGround_OverlayEffect();
                // The item is registered with the game code before Init runs, and only once, since
                // later calls return the stored instance.
                Game1.m_gGameBase.GetGameCode().SetItem(Alien_BackGround_OverlayEffect.m_Alien_BackGround_OverlayEffect);
                Alien_BackGround_OverlayEffect.m_Alien_BackGround_OverlayEffect.Init();
            }
            return Alien_BackGround_OverlayEffect.m_Alien_BackGround_OverlayEffect;
        }

        public void SetEffectMode(Alien_BackGround_OverlayEffect.Overlay_Effect _Mode)
        {
            this.m_EffectMode = _Mode;
        }

        public Alien_BackGround_OverlayEffect.Overlay_Effect GetEffectMode()
        {
            return this.m_EffectMode;
        }

        public override void Update()
        {
            switch (this.m_EffectMode)
            {
                case Alien_BackGround_OverlayEffect.Overlay_Effect.NONE:
                    {
                        break;
                    }
                case Alien_BackGround_OverlayEffect.Overlay_Effect.SHOW:
                    {
                        // Fade-in adds 0.005 per update, so from 0 it takes about 200 updates to
                        // reach 1; the next update then switches to SHOWN.
                        if (base.m_Alpha >= 1f)
                        {
                            this.SetEffectMode((Alien_BackGround_OverlayEffect.Overlay_Effect)((int)this.m_EffectMode + 1));
                            base.m_Alpha = 1f;
                            break;
                        }
                        else
                        {
                            base.m_Alpha = base.m_Alpha + 0.005f;
                            if (base.m_Alpha > 1f)
                            {
                                base.m_Alpha = 1f;
                            }
                            break;
                        }
                    }
                case Alien_BackGround_OverlayEffect.Overlay_Effect.SHOWN:
                    {
                        base.m_Alpha = 1f;
                        break;
                    }
                case Alien_BackGround_OverlayEffect.Overlay_Effect.HIDE:
                    {
                        // Fade-out subtracts 0.02 per update, about 50 updates from 1 to 0, and
                        // switches to HIDEN on the following update.
                        if (base.m_Alpha <= 0f)
                        {
                            base.m_Alpha = 0f;
                            this.SetEffectMode((Alien_BackGround_OverlayEffect.Overlay_Effect)((int)this.m_EffectMode + 1));
                            break;
                        }
                        else
                        {
                            base.m_Alpha = base.m_Alpha - 0.02f;
                            if (base.m_Alpha < 0f)
                            {
                                base.m_Alpha = 0f;
                            }
                            break;
                        }
                    }
                case Alien_BackGround_OverlayEffect.Overlay_Effect.HIDEN:
                    {
                        base.m_Alpha = 0f;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public override void Draw()
        {
            Microsoft.Xna.Framework.Vector2 vOrigin = new Microsoft.Xna.Framework.Vector2(0f, 0f);
            // Passes 1 - alpha to the page draw, so alpha 0 gives 1 and alpha 1 gives 0; page 55
            // is drawn after it.
            Game1.m_gDisplayBase.DrawPage(vOrigin, 53, 1f - base.m_Alpha, 0f, 1f);
            Game1.m_gDisplayBase.DrawPage(vOrigin, 55);
        }

        /// <summary>
        /// Numbered from 1, so NONE is 1 and HIDEN is 5. Update moves SHOW to SHOWN and HIDE to
        /// HIDEN by adding 1, so this order must stay as declared.
        /// </summary>
        public enum Overlay_Effect
        {
            NONE = 1,
            SHOW,
            SHOWN,
            HIDE,
            HIDEN
        }
    }
}
