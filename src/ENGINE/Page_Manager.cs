/*
 * Tracks up to 150 page textures and runs a queue-driven loader shared by pages, sounds, models
 * and the save game. A request method either reports an item as already loaded or appends its ID
 * to the matching list, without duplicates, and sets m_bReqestedFiles. LoadNextRequestedFile is
 * then called repeatedly. Each call first handles a pending save or default-sound load, then loads
 * at most one queued item, with pages before sounds and sounds before models. It returns true
 * until the queues are empty, and at that point clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using HELPER;
using TheGame;

namespace ENGINE
{
    public class Page_Manager : GD_Manager
    {

        /// <summary>
        /// Set by every request and by the save and default-file triggers. Only
        /// LoadNextRequestedFile clears it, once it finds all three queues empty; AreWeLoading
        /// reports it.
        /// </summary>
        public bool m_bReqestedFiles = false;
        public bool m_bSaveGameData = false;
        public bool m_bLoadDefaultFiles = false;

        /// <summary>
        /// Each ID appears at most once, because every add is guarded by Contains.
        /// </summary>
        private List<int> m_pRequestedPageIDs = new List<int>();// only used to store the requested pages
        private List<int> m_pRequestedSoundIDs = new List<int>();
        private List<int> m_pRequestedModelIDs = new List<int>();


        /// <summary>
        /// EmptyAll fills every slot in the constructor, so slots are never null. Page IDs must lie
        /// in 0 to 149.
        /// </summary>
        public PageData[] m_Page = new PageData[(int)CONST.MAX_PAGES];
        private enum CONST
        {
            MAX_PAGES = 150,
            WIDTH = 256,
            HEIGHT = 256,
        }

        public Page_Manager()
        {
            EmptyAll();
        }


        /// <summary>
        /// The load step consists entirely of constructing RawData_Pages. The instance is not kept,
        /// so any effect comes from its constructor; DebugTimer measures how long that takes.
        /// </summary>
        public override void Load_RawData()
        {
            DebugTimer TimeTest = new DebugTimer("Load All Pages");
            if (true) // ram does not need to be saved so load everything
             {
                 RawData_Pages s = new RawData_Pages();
            }
            TimeTest.Stop();

        }


        /// <summary>
        /// Only records name and size; m_bLoaded stays as it was, so a page that was never loaded
        /// gets queued by the next RequestLoadIfNot.
        /// </summary>
        public void Add(int id, string sName, int _Width, int _Height)
        {
            m_Page[id].m_sName = sName;
            m_Page[id].m_Width = _Width;
            m_Page[id].m_Height = _Height;
        }
            /// <summary>
            /// Loads straight away from Graphics\Pages instead of queueing. If loading throws, the
            /// exception is swallowed and the slot's texture, name and loaded flag stay as they
            /// were.
            /// </summary>
            public void ReLoadImage(int id, string sFileName  )
		{
            string path = "Graphics\\Pages\\" + sFileName;
            try
            {
                m_Page[id].m_Textures = Game1.content.Load<Texture2D>(path);
                m_Page[id].m_sName = sFileName;
                m_Page[id].m_bLoaded = true;
            }
            catch
            {
                int s=0;s++;
            }

		}

        /// <summary>
        /// Replaces each slot with a new PageData, which drops texture references and loaded flags;
        /// pages load again only when they are requested again.
        /// </summary>
        public override void EmptyAll()
        {
            for (int i = 0; i < (int)CONST.MAX_PAGES; i++)
            {
                m_Page[i] = new PageData();
            }
        }


        /// <summary>
        /// Lists each slot as "Yes" or "Not" in 16-pixel rows starting at y = 64. After the row at
        /// 336, y becomes 352, which is over 350, so it wraps to a new column 64 pixels to the
        /// right. That gives 18 rows per column, and the 150 slots fill 8 full columns plus 6 rows
        /// of a ninth.
        /// </summary>
        public void DrawDebug()
        {
            {
                //loop thu each level
                int x = 64;
                int y = 64;

                for (int i = 0; i < (int)CONST.MAX_PAGES; i++)
                {
                    string str = "Not";
                    if ( m_Page[i].m_bLoaded ==true)
                        str = "Yes";
                    Vector2 pos = new Vector2((float)x, (float)y);
                    Game1.m_gDisplayBase.DrawText(str, pos, Color.DarkBlue);

                    y += 16;
                    if (y > 350)
                    {
                        y = 64;
                        x = x + 64;

                    }
                }

            }


        }


        /// <summary>
        /// Queues the model whether or not it is loaded, unlike RequestLoadModelIfNot.
        /// </summary>
        public void PreRequestLoadModel(MODELS _nModelID)
        {
            int i = (int)_nModelID;
            m_bReqestedFiles = true;
            if (!m_pRequestedModelIDs.Contains(i))
            {
                m_pRequestedModelIDs.Add(i);
            }

        }

        /// <summary>
        /// MODELS.NONE counts as loaded; an empty table slot counts as not loaded.
        /// </summary>
        public bool IsModelLoad( int _nModelID)
        {
            if (_nModelID == (int)MODELS.NONE)
                return true;


                if (Game1.m_gGameData.m_Models.m_Models[_nModelID]  == null)
                    return false;
                if ( Game1.m_gGameData.m_Models.m_Models[_nModelID].m_bLoadedModel)
                        return true;
                return false;

        }

        /// <summary>
        /// Returns true only for NONE or an already loaded model. Otherwise it queues the ID and
        /// returns false. An empty slot returns false without queueing, so a caller that polls it
        /// never sees true.
        /// </summary>
        public bool RequestLoadModelIfNot(int _nModelID)
        {
            if (_nModelID == (int)MODELS.NONE)
                return true;


                if (Game1.m_gGameData.m_Models.m_Models[_nModelID]  == null)
                    return false;
                if (Game1.m_gGameData.m_Models.m_Models[_nModelID].m_bLoadedModel)
                    return true;


                {
                    m_bReqestedFiles = true;
                    if (!m_pRequestedModelIDs.Contains(_nModelID))
                    {
                        m_pRequestedModelIDs.Add(_nModelID);
                    }
                }
                return false;
           


        }



        /// <summary>
        /// Sound IDs are queued only here, with no loaded check.
        /// </summary>
        public void PreRequestLoadSound(SOUNDS _SoundID)
        {
            int i = (int)_SoundID;
            m_bReqestedFiles = true;
            if (!m_pRequestedSoundIDs.Contains(i))
            {
                m_pRequestedSoundIDs.Add(i);
            }

        }



        public bool AreWeLoading()
        {
            return m_bReqestedFiles;
        }


        public bool RequestLoadIfNot(PAGES _PageId)
        {
            return RequestLoadIfNot((int)_PageId);
        }
        /// <summary>
        /// Returns true when the page is ready. Otherwise it queues the page and returns false, so
        /// callers can poll each frame until it loads.
        /// </summary>
        public bool RequestLoadIfNot(int _PageId)
        {
            // temp fix for menu page
            if (_PageId == (int)PAGES.PAGE_TITLE )
                return true;
            if (m_Page[_PageId].m_bLoaded == true)
            {
                return true;
            }
            m_bReqestedFiles = true;
            if (!m_pRequestedPageIDs.Contains(_PageId))
            {
                m_pRequestedPageIDs.Add(_PageId);
            }
            return false;
        }


        /// <summary>
        /// Same as RequestLoadIfNot, but without the PAGE_TITLE exception.
        /// </summary>
        public bool PreRequestLoadIfNot(PAGES _PageId)
        {
            int _nPageId = (int)_PageId;
            if (m_Page[_nPageId].m_bLoaded == true)
            {
                return true;
            }
             m_bReqestedFiles = true;
            if (!m_pRequestedPageIDs.Contains(_nPageId))
            {
                m_pRequestedPageIDs.Add(_nPageId);
            }
            return false;

        }

        /// <summary>
        /// A pending save runs first. A default-file load calls LoadSoundNow only when the game
        /// code and its sound control exist. Neither step returns early: if the queues are empty,
        /// the same call clears the flag that the default-file step just set.
        /// </summary>
        public bool LoadNextRequestedFile()
        {

            if (m_bSaveGameData == true)
            {
                Game1.m_gGameData.m_SaveDataManager.Save_RawData();
                m_bSaveGameData = false;
            }
            if (m_bLoadDefaultFiles == true)
            {
                m_bReqestedFiles = true;
                if (Game1.m_gGameBase.GetGameCode() != null)
                        if (Game1.m_gGameBase.GetGameCode().m_SoundControl != null)
                            Game1.m_gGameBase.GetGameCode().m_SoundControl.LoadSoundNow();
                m_bLoadDefaultFiles = false;
            }
            foreach (int i in m_pRequestedPageIDs)
            {
                m_Page[i].LoadNow();
                // Removing the item inside foreach works only because the method returns before
                // the enumerator moves on; looping further after a Remove would make the list
                // enumerator throw.
                m_pRequestedPageIDs.Remove(i);
                return true;
            }
            foreach (int i in m_pRequestedSoundIDs)
            {
                SoundData _SoundData = Game1.m_gGameData.m_Sounds.m_Sounds[i];
                _SoundData.LoadNow();
                m_pRequestedSoundIDs.Remove(i);
                return true;
            }

            foreach (int i in m_pRequestedModelIDs)
            {
                Game1.m_gGameData.m_Models.m_Models[i].LoadRequest();
                m_pRequestedModelIDs.Remove(i);
                return true;
            }


            // Reached only when pages, sounds and models are all empty.
            m_bReqestedFiles = false;
            return false;

        }

        /// <summary>
        /// One page slot, 256 by 256 and named "Unknown" until Add or ReLoadImage sets it.
        /// </summary>
        public class PageData
        {
            public string m_sName;
            public int m_Width;
            public int m_Height;
            public bool m_bLoaded;
            public Texture2D m_Textures;

            public PageData()
            {
                m_sName = "Unknown";
                m_bLoaded = false;
                m_Textures = null;
                m_Width = 256;
                m_Height = 256;

            }
            /// <summary>
            /// Returns true on success and on failure, so only m_bLoaded shows the outcome. A
            /// failed page stays unloaded, and a later RequestLoadIfNot queues it again.
            /// </summary>
            public bool LoadNow()
            {
                string path = "Graphics\\Pages\\" + m_sName;
                try
                {
                    m_Textures = Game1.content.Load<Texture2D>(path);
                    m_bLoaded = true;
                    return true;
                }
                catch
                {
                    m_bLoaded = false;
                    return true;
                }

            }
        }

    }
}
