/*
 * Shows an integer, clamped to 0 to 999, as digit sprites with one renderer per digit.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;
using System.Linq;

namespace SydaTia.Game
{
    public class SceneNum : MonoBehaviour
    {
        [SerializeField] private List<SpriteRenderer> m_LstNumSpriteRender = null;

        [SerializeField] private List<Sprite> m_LstSprite = null;

        private string numStr;
        private char[] numArray;

        public void SetNum(int num)
        {
            if (num < 0)
            {
                
                num = 0;
                
            }
            if (num > 999)
            {
                num = 999;
            }


            numStr = num.ToString();
            numArray = numStr.ToArray();

            // All renderers are hidden first so leftover digits from a longer number disappear.
            // Digits fill from index 0, so 42 shows sprites 4 and 2 on the first two renderers and
            // leaves the third hidden.
            m_LstNumSpriteRender.ForEach(item => item.gameObject.SetActive(false));

            for (int i = 0; i < numArray.Length; i++)
            {
                // Subtracting '0' turns a digit character into an index into m_LstSprite, which is
                // ordered 0 to 9.
                m_LstNumSpriteRender[i].sprite = m_LstSprite[numArray[i] - '0'];
                m_LstNumSpriteRender[i].gameObject.SetActive(true);

            }


        }
    }
}
