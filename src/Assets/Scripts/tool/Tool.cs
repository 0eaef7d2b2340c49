/*
 * Shared static client helpers: Unix-millisecond timestamps, an async scene load behind a loading
 * popup, and short-lived notices built from prefabs. They also cover mapping server Result codes
 * to notices, weighted random picks, prefab instantiation, PlayerPrefs string access, and
 * analytics hooks that only write to the log. All text notices go through NoticeStandard, which
 * instantiates the Notice prefab, colours its Text child and schedules its own destruction.
 */
using Assets.Scripts.manager;
using com.obrerio.miner.pbm;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.Scripts.tool
{
    /// <summary>
    /// 通用工具
    /// </summary>
    public static class Tool
    {
        //是否正在加载场景
        public static bool isLoading = false;

        //登录时间（毫秒）
        public static long loginTime
        {
            // Computed on every read, so this returns the current time rather than a stored
            // moment.
            get { return toGMTTime(DateTime.Now); }
        }

        //转为 1970 年起的毫秒数
        public static long toGMTTime(DateTime time)
        {
            // Converting to UTC first makes the result independent of the local time zone; one
            // second after the epoch gives 1000.
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        //加载场景
        public static IEnumerator loadScene(string sceneName)
        {
            // Nothing in this method clears the flag, so it stays true after the scene has loaded
            // unless other code resets it.
            isLoading = true;
            PopupManager.addWindow(PopupWindowName.LOADING_PANEL);
            // Yielding the AsyncOperation resumes the coroutine only after the load completes, so
            // this method must be run through StartCoroutine to do anything.
            yield return SceneManager.LoadSceneAsync(sceneName);
        }

        //提示 type: 0 绿色 1 红色 其他 默认颜色
        public static void NoticeStandard(string content, Transform parent = null, int type = 2, float time = 2f)
        {
            // Without a parent the notice goes on PopupManager's layer. The prefab needs a child
            // named Text with a Text component; otherwise Find or GetComponent gives null and the
            // next line throws.
            GameObject notice = getObjectResource("SceneUI/Notice", parent != null ? parent : PopupManager.getLayer());
            Text text = notice.transform.Find("Text").GetComponent<Text>();
            text.text = content;
            // Any type other than 0 or 1, including the default 2, keeps the colour set in the
            // prefab.
            if (type == 0)
            {
                text.color = GameConst.COLOR_GREEN;
            }
            else if (type == 1)
            {
                text.color = GameConst.COLOR_RED;
            }
            // The notice removes itself after time seconds, so callers never need to keep a
            // reference to it.
            UnityEngine.Object.Destroy(notice, time);
        }

        //服务器返回结果提示
        public static void serverNoticeStandard(Result result, bool isShowSuccess = false)
        {
            // SUCCESS shows nothing unless isShowSuccess is set. Each other listed code shows its
            // own red text, and any unlisted code gets the generic red failure notice.
            switch (result)
            {
                case Result.SUCCESS:
                    if (isShowSuccess)
                    {
                        NoticeStandard("SUCCESS", null, 0);
                    }
                    break;
                case Result.ROLE_CREATED:
                    NoticeStandard("角色已创建", null, 1);
                    break;
                case Result.ROLE_REPEAT:
                    NoticeStandard("名字已存在!!!!!", null, 1);
                    break;
                case Result.INSUFFICIENT_GOLD:
                    NoticeStandard("金币不足", null, 1);
                    break;
                case Result.INSUFFICIENT_DIAMOND:
                    NoticeStandard("钻石不足", null, 1);
                    break;
                case Result.LENGTH_TOO_LONG:
                    NoticeStandard("名字太长", null, 1);
                    break;
                case Result.NEED_GET_AWARD:
                    NoticeStandard("请先领取奖励", null, 1);
                    break;
                case Result.SEASON_NOT_OPENED:
                    NoticeStandard("赛季未开启", null, 1);
                    break;
                default:
                    NoticeStandard("操作失败", null, 1);
                    break;
            }
        }

        //战斗中的绿色提示
        public static void greenNotice(string content, float time, bool isShow = true)
        {
            if (isShow)
            {
                NoticeStandard(content, null, 0, time);
            }
        }

        //战斗中的红色提示
        public static void redNotice(string content, float time, bool isShow = true)
        {
            if (isShow)
            {
                NoticeStandard(content, null, 1, time);
            }
        }

        //图片提示
        public static void picNotice(string path, float y)
        {
            GameObject notice = getObjectResource(path, PopupManager.getLayer());
            // Horizontally centred at height y in the layer's local space, and destroyed after a
            // fixed two seconds.
            notice.transform.localPosition = new Vector3(0, y, 0);
            UnityEngine.Object.Destroy(notice, 2f);
        }

        //按权重随机 arr 每行 {id, 权重}
        public static int quzhongRandom(int[,] arr)
        {
            // Sums the weights in column 1. For {{7,1},{8,3}} the total is 4 and Range gives 0 to
            // 3. Subtracting weights row by row returns 7 for 0 and 8 for 1 to 3, so the chances
            // are one in four and three in four.
            int total = 0;
            for (int i = 0; i < arr.GetLength(0); i++)
            {
                total += arr[i, 1];
            }
            // The int overload of Range excludes its upper bound, so value stays below total and
            // the loop returns inside when total is positive and no weight is negative.
            int value = UnityEngine.Random.Range(0, total);
            for (int i = 0; i < arr.GetLength(0); i++)
            {
                value -= arr[i, 1];
                if (value < 0)
                {
                    return arr[i, 0];
                }
            }
            // Reached when the total weight is zero, because Range(0,0) returns 0 and subtracting
            // zeros never goes negative; the first id is then returned. An empty array throws
            // IndexOutOfRangeException here.
            return arr[0, 0];
        }

        //实例化资源到父节点下
        public static GameObject getObjectResource(string path, Transform parent)
        {
            // Resources.Load gives null when no asset exists at the path, and Instantiate then
            // throws. The path is relative to a Resources folder and has no file extension.
            return UnityEngine.Object.Instantiate(Resources.Load(path) as GameObject, parent);
        }

        //删除所有子节点
        public static void removeAllChild(Transform parent)
        {
            // Destroy only takes effect at the end of the frame, so the children stay in the
            // hierarchy while this loop enumerates them.
            foreach (Transform child in parent)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }

        public static string GetProp(string key)
        {
            // A missing key gives an empty string.
            return PlayerPrefs.GetString(key, string.Empty);
        }

        public static void SetProp(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        /// <summary>
        /// Extension method that gives null when the transform is a plain Transform rather than a
        /// RectTransform.
        /// </summary>
        public static RectTransform rectTransform(this Transform transform)
        {
            return transform as RectTransform;
        }

        //统计 只记录日志
        public static void talkDataBegin(bool isBegin)
        {
            Debug.Log("talkDataBegin " + isBegin);
        }

        public static void TDEventStartGame(string mapName)
        {
            Debug.Log("TDEventStartGame " + mapName);
        }

        public static void AFEventStartGame(string mapName)
        {
            Debug.Log("AFEventStartGame " + mapName);
        }

        public static void AFEventSuccessGame(string mapName)
        {
            Debug.Log("AFEventSuccessGame " + mapName);
        }

        public static void AFEventFailGame(string mapName)
        {
            Debug.Log("AFEventFailGame " + mapName);
        }

        public static void AFEventLoginGame()
        {
            Debug.Log("AFEventLoginGame");
        }

        public static void PlayEnd(bool focus)
        {
            Debug.Log("PlayEnd " + focus);
        }
    }
}
