/*
 * One cell in the store list, representing one PropId. StoreController collects every Store row
 * with that PropId into storeList, sets propSid, and calls setType with the owned or equipped
 * state. The cell's main button behaves by itemState: in EQUIP it swaps the prop into the worn
 * list and triggers refreshes, and in BUY it opens the buy panel with the collected rows. The info
 * button opens the info popup for propSid.
 */
using Assets.Scripts.tool;
using com.obrerio.miner.pbm;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DataBase;
using Assets.Scripts;
using Assets.Scripts.net.responses;
using Assets.Scripts.manager;
using Assets.tool;

public class EquipItemController : MonoBehaviour
{
    public PropType propType;
    private GameObject buyPanelPre;
    public int propSid = 0;

    /// <summary>
    /// Holds every Store row sharing this cell's PropId, such as the permanent and 7-day offers,
    /// which the buy panel chooses between.
    /// </summary>
    public List<Store> storeList = new List<Store>();

    public static string TYPE_EQUIP = "EQUIP";
    public static string TYPE_BUY = "BUY";
    public static string TYPE_INUSE = "INUSE";
    /// <summary>
    /// itemState is one of the three TYPE_ strings, and buy and setType compare against them by
    /// value.
    /// </summary>
    public string itemState = TYPE_EQUIP;

    // Use this for initialization
    void Start ()
    {
        buyPanelPre = Resources.Load("SceneUI/BuyPlane") as GameObject;
        initBtnListener();
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void addStoreData(Store storeData)
    {
        storeList.Add(storeData);
    }

    private void initBtnListener()
    {
        transform.Find("BuyBtn").gameObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            buy();
        });
        transform.Find("infoBtn").gameObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            showInfo();
        });
    }

    private void showInfo()
    {
        GameObject go = Assets.Scripts.manager.PopupManager.addWindow(Assets.Scripts.manager.PopupWindowName.EQUIP_INFO_PANEL);
        go.GetComponent<EquipInfoPanelController>().initData(propSid);
    }
   
    private void buy()
    {
        Debug.Log("itemState:" + itemState);
        if (itemState == TYPE_EQUIP)
        {
            // The worn list holds one id per config type. For example, with "3,7,12", equipping 20
            // whose type matches 7's gives "3,20,12". If no worn entry shares the type, the list
            // is unchanged. Each entry must be an integer, since int.Parse throws otherwise.
            string[] indexStrs = GameConst.playerWearInUse.Split(',');

            for (int i = 0; i < indexStrs.Length; i++)
            {
                int propId = int.Parse(indexStrs[i]);

                if (PropTool.getConfigByPropid("type", propId) == PropTool.getConfigByPropid("type", propSid))
                {
                    indexStrs[i] = "" + propSid;
                    break;
                }
            }
            string res = string.Join(",", indexStrs);

            Debug.Log(res);


            GameConst.playerWearInUse = res;
            PlayerPrefs.SetString("playerWearInUse", res);

            // Dispatching these makes the store rebuild with the new INUSE state and makes wear
            // listeners refresh.
            EventDispatcher.Instance().DispatchEvent(StorePropResponse.EVENT_STORE_PORP_LIST, 0);

            EventDispatcher.Instance().DispatchEvent(StorePropResponse.EVENT_WEAR_LIST, 0);

        }
        else if (itemState == TYPE_BUY)
        {
            GameObject canvasFront = GameObject.Find("CanvasFront").transform.gameObject;
            GameObject buyPanel = PopupManager.addWindow(PopupWindowName.BUY_PANEL);
            buyPanel.transform.localPosition = Vector3.zero;
            // The buy panel is placed at the origin and sized to a full 1920x1080, and it receives
            // this cell's rows before its Start reads them.
            buyPanel.transform.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
            buyPanel.GetComponent<BuyPanelController>().initStoreData(storeList);
        }
    }

    /// <summary>
    /// BUY hides the remaining-time text. INUSE hides the button and shows the IsUse marker. EQUIP
    /// and INUSE fill LastDay from remainTime.
    /// </summary>
    public void setType(string type)
    {
        itemState = type;

        if (type == TYPE_BUY)
        {

            transform.Find("BuyBtn/BtnText").gameObject.GetComponent<Text>().text = "Buy";
            transform.Find("BuyBtn/BtnText").gameObject.GetComponent<Text>().color = GameConst.COLOR_GREEN;
            transform.Find("LastDay").gameObject.SetActive(false);
        }else if(type==TYPE_EQUIP)
        {
            transform.Find("LastDay").gameObject.GetComponent<Text>().text = remainTime();
        }else if(type==TYPE_INUSE)
        {
            transform.Find("BuyBtn").gameObject.SetActive(false);
            transform.Find("IsUse").gameObject.SetActive(true);
            transform.Find("LastDay").gameObject.GetComponent<Text>().text = remainTime();
        }
    }

    private string remainTime()
    {
        return string.Empty;
    }
}
