/*
 * Shows one tab page at a time. The constructor takes page transforms and button objects keyed by
 * the same integer index. setTableIndex activates the chosen page with the enabled sprite on its
 * button, and hides and greys out all the others.
 */
using Assets.Scripts.manager;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.components
{
    class TabComponent
    {
        private Sprite enableSprite;
        private Sprite disableSprite;
        public int curIndex = -1;
        private Dictionary<int, Transform> tabDic = new Dictionary<int, Transform>();
        private Dictionary<int, GameObject> tabBtn = new Dictionary<int, GameObject>();
        public TabComponent(Dictionary<int, Transform> tabDic,Dictionary<int, GameObject> tabBtn,Sprite enableSprite,Sprite disableSprite) {
            this.tabDic = tabDic;
            this.tabBtn = tabBtn;
            this.enableSprite = enableSprite;
            this.disableSprite = disableSprite;
        }

        /// <summary>
        /// Keys are walked from 0 to Count-1, so both dictionaries need every key in that range,
        /// and each button needs an Image. Repeating the current index does nothing, and curIndex
        /// starting at -1 makes the first call apply. An out-of-range index hides every page.
        /// </summary>
        public void setTableIndex(int index = 0) {
            if (curIndex == index) {
                return;
            }
            for (int i = 0; i < tabDic.Count; i++) {
                if (i == index) {
                    tabDic[i].gameObject.SetActive(true);
                    tabBtn[i].GetComponent<Image>().overrideSprite = enableSprite;
                }
                else {
                    tabDic[i].gameObject.SetActive(false);
                    tabBtn[i].GetComponent<Image>().overrideSprite = disableSprite;
                }
            }
            curIndex = index;
        }

    }
}
