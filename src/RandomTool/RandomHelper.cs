/*
 * Picks weighted random items. Each item's score is its weight plus one plus a random number below
 * the sum of all weights-plus-one. Scores are sorted from high to low and the first count items
 * are returned. System.Random is seeded from four cryptographic random bytes, and SetIndex stamps
 * each item with its list position so callers can see which entries were picked.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;


namespace RandomTool
{
    public class RandomHelper
    {
        /// <summary>
        /// 隨機排序
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="count">取的個數</param>
        /// <returns></returns>
        public static List<T> GetRandomList<T>(List<T> list, int count) where T : RandomObject
        {
            // Returns the input list itself, neither trimmed nor reordered, when the list is null,
            // when count is zero or less, or when count is not smaller than the list size.
            // SetIndex is not called in that case.
            if (list == null || list.Count <= count || count <= 0)
            {
                return list;
            }

            int totalWeight = 0;
            for (int i = 0; i < list.Count; i++)
            {
                list[i].SetIndex(i);
                totalWeight += list[i].Weight + 1;
            }

            int randomSeed = GetRandomSeed();
            Random random = new Random(randomSeed);
            List<KeyValuePair<int, int>> temp = new List<KeyValuePair<int, int>>();
            for (int i = 0; i < list.Count; i++)
            {
                // Example with weights 0 and 2: the total is 1 + 3 = 4 and the random part is
                // 0..3. Item A scores 1..4 and item B scores 3..6, so B usually ranks first.
                int value = list[i].Weight + 1 + random.Next(0, totalWeight);
                temp.Add(new KeyValuePair<int, int>(i, value));
            }
            temp.Sort((kvp1, kvp2) => kvp2.Value - kvp1.Value); // 根据Value从大到小排序

            List<T> result = new List<T>();
            for (int i = 0; i < count; i++)
            {
                result.Add(list[temp[i].Key]);
            }

            return result;
        }

        /// <summary>
        /// 生成隨機種子
        /// </summary>
        /// <returns></returns>
        private static int GetRandomSeed()
        {
            byte[] bytes = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(bytes);
            rng.Dispose();
            return BitConverter.ToInt32(bytes, 0);
        }
    }


    [Serializable]
    public class RandomObject
    {
        /// <summary>
        /// 權重
        /// </summary>
        public int Weight;

        /// <summary>
        /// 原始順序
        /// </summary>
        public int Index { private set; get; }

        public int Value;

        public void SetIndex(int _Value)
        {
            Index = _Value;
        }
    }
}
