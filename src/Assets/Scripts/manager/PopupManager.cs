/*
 * Instantiates popup prefabs by resource path onto one popup layer kept across scene loads, and
 * tags each with a PopupPanelNameController holding that path. It tracks them in a list so they
 * can be found, removed by name, or all destroyed when a new scene loads. Windows destroyed
 * elsewhere compare equal to null in Unity and are pruned from the list on lookup or removal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.manager
{
    /// <summary>
    /// 弹窗管理：弹窗放在跨场景保留的弹窗层上
    /// </summary>
    public class PopupManager
    {
        private static GameObject layer;

        private static List<GameObject> windows = new List<GameObject>();

        //弹窗层，首次使用时创建
        public static Transform getLayer()
        {
            if (layer == null)
            {
                layer = Object.Instantiate(Resources.Load("PopupLayer") as GameObject);
                layer.name = "PopupLayer";
                Object.DontDestroyOnLoad(layer);
                SceneManager.sceneLoaded += (scene, mode) => closeAll();
            }
            return layer.transform;
        }

        //打开弹窗 isSingle 为 true 时已打开的不再重复打开
        public static GameObject addWindow(string name, bool isSingle = true, Transform parent = null)
        {
            GameObject window = getWindow(name);
            if (isSingle && window != null)
            {
                return window;
            }
            // A window given its own parent is still tracked here, so scene loads and removeWindow
            // destroy it too.
            window = Object.Instantiate(Resources.Load(name) as GameObject, parent != null ? parent : getLayer());
            window.AddComponent<PopupPanelNameController>().panelName = name;
            windows.Add(window);
            return window;
        }

        public static void removeWindow(string name)
        {
            // Calling getLayer first makes sure the scene-load hook exists. The loop works on a
            // copy so it can remove from windows, and it takes out every window with this name
            // plus any already destroyed.
            getLayer();
            foreach (GameObject window in windows.ToArray())
            {
                if (window == null || window.GetComponent<PopupPanelNameController>().panelName == name)
                {
                    windows.Remove(window);
                    Object.Destroy(window);
                }
            }
        }

        //换场景时关闭上个场景打开的弹窗，弹窗层保留
        private static void closeAll()
        {
            foreach (GameObject window in windows)
            {
                Object.Destroy(window);
            }
            windows.Clear();
        }

        public static GameObject getWindow(string name)
        {
            windows.RemoveAll(window => window == null);
            return windows.Find(window => window.GetComponent<PopupPanelNameController>().panelName == name);
        }
    }
}
