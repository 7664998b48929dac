/*
 * Keeps one list of item ids per draw layer and draws a layer by looking each id up in the shared
 * game item array and calling Draw on items that exist and are shown. The sorted layer is drawn in
 * ascending order of each item's draw Y, from 0 to 599. Other layers are drawn in list order.
 * ClearAll must run before any add, remove or draw, because it creates the lists.
 */
namespace ENGINE
{

    using Microsoft.Xna.Framework.Graphics;
    using System.Collections.Generic;
    using TheGame;

    public class DisplayItemList
    {

        #region CON_DECON

        /// <summary>
        /// The lists are built here, so an instance can be used straight after construction.
        /// </summary>
        public DisplayItemList()
        {
            this.ClearAll();
        }

        #endregion

        #region SYSTEM

        /// <summary>
        /// Replaces the whole array, so every id registered before is dropped; slots above
        /// LAYER_MAX stay null.
        /// </summary>
        public void ClearAll()
        {
            // The array size is fixed at 16, and the loop fills every entry up to LAYER_MAX.
            // LAYER_MAX must stay below 16.
            this.m_Lists = new List<int>[16];

            for (int i = 0; i <= (int)Base_Items.LAYERS.LAYER_MAX; i++)
            {
                this.m_Lists[i] = new List<int>();
            }
        }
        public List<int>[] m_Lists;   // Region,Ids
        /// <summary>
        /// Duplicates are allowed, so an id added twice is drawn twice per pass.
        /// </summary>
        public void AddIdToLayer(Base_Items.LAYERS _Layer, int _BaseId)
        {
            this.m_Lists[(int)_Layer].Add(_BaseId);
        }
        /// <summary>
        /// Removes only the first match of the id; removing an id that is not there does nothing.
        /// </summary>
        public void RemoveIdFromLayer(Base_Items.LAYERS _Layer, int _BaseId)
        {
            this.m_Lists[(int)_Layer].Remove(_BaseId);
        }

        #endregion

        #region DRAW

        public void DrawLayer_OnlySorted(Base_Items.LAYERS _Layer)
        {
            List<int> Temp = this.m_Lists[(int)_Layer];

            int NumberOfIds = Temp.Count;

            // Each Y row rescans the whole list, so the cost is 600 times the list length. An item
            // whose draw Y is below 0 or 600 or more is never drawn. Items on the same Y keep list
            // order.
            for (int i = 0; i < 600; i++)
            {
                for (int ListID = 0; ListID < NumberOfIds; ListID++)
                {
                    int ItemId = Temp[ListID];
                    Base_Items k = Game1.m_gGameBase.GetGameCode().GetItem(ItemId);
                    if (k != null && k.GetLayerDrawY() == i && k.GetShow() == true)
                    {
                        k.Draw();
                    }
                }
            }// for loop

        }

        public void DrawLayer_Only(Base_Items.LAYERS _Layer)
        {
            // Only LAYER_5_SORTED is sent to the sorted pass. The sorted pass skips the
            // IsItemValidItem check that this path makes.
            if (_Layer == Base_Items.LAYERS.LAYER_5_SORTED)
            {
                this.DrawLayer_OnlySorted(_Layer);
                return;
            }
            List<int> Temp = this.m_Lists[(int)_Layer];
            int NumberOfIds = Temp.Count;
            for (int ListID = 0; ListID < NumberOfIds; ListID++)
            {
                int ItemId = Temp[ListID];
                Base_Items k = Game1.m_gGameBase.GetGameCode().GetItem(ItemId);
                if (k != null)
                {
                    if (k.IsItemValidItem())
                    {
                        if (k.GetShow() == true)
                        {
                            k.Draw();
                        }
                    }
                }
            }
        }
        public void DrawAllLayer()
        {
            // The loop stops before LAYER_MAX - 1, so it covers the layers from index 0 up to
            // LAYER_MAX - 2.
            for (int i = 0; i < (int)Base_Items.LAYERS.LAYER_MAX - 1; i++)
            {
                DrawLayer_Only((Base_Items.LAYERS)i);
            }
        }

        // use spritebatch of the gamecode
        public SpriteBatch GetSpriteBatch()
        {
            // The batch and font come from the game code; this class owns no graphics objects.
            return Game1.m_gGameBase.GetGameCode().m_SpriteBatch;
        }
        public SpriteFont GetSpriteFont()
        {
            return Game1.m_gGameBase.GetGameCode().m_SpriteFont_A;
        }
        #endregion
    }
}
