/*
 * Keeps a list of integers and returns one of them at random.
 */
using System.Collections.Generic;

using TheGame;
namespace ENGINE
{
    public class RandomSelection
    {
        protected List<int> m_RandomList;

        public RandomSelection()
        {
            m_RandomList = new List<int>();
        }

        public void Add(int _number)
        {
            m_RandomList.Add(_number);
        }

        /// <summary>
        /// Scales a random 0 to 999 into an index: count times r divided by 1000, truncated. For
        /// example 3 items and r 999 give 2.997, so index 2. An empty list has no index 0 and the
        /// access throws.
        /// </summary>
        public int GetRandomItem()
        {
            int nRandom = Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(1000);
            float fIndex = m_RandomList.Count;
            fIndex *= nRandom;
            int Id = (int)(fIndex / 1000f);
            return m_RandomList[Id];
        }

        public void ClearUp()
        {
            m_RandomList.Clear();
        }
    }

}
