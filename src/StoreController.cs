/*
 * Builds the store list for one PropType. On Start, and whenever EVENT_STORE_PORP_LIST is
 * dispatched, upDataView clears the scroll content and creates one EquipItem per distinct PropId
 * of that type from the Store table, grouping its rows. Each item's state comes from the
 * comma-separated owned and worn lists in GameConst. Update ticks the shared EventDispatcher every
 * frame and, after OnEnable, sends a ReqPropList once. An equipped item is written into
 * PlayerManager.wearDic and reported through the static upDataHoeHandler event.
 */
using Assets.Scripts;
using Assets.Scripts.events;
using Assets.Scripts.manager;
using Assets.Scripts.net.responses;
using Assets.Scripts.tool;
using com.obrerio.miner.pbm;
using DataBase;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreController : MonoBehaviour
{
    GameObject equipItemPre;
    /// <summary>
    /// Set in OnEnable and consumed by the next Update, so the request is sent once per activation.
    /// </summary>
    bool isUpdata;
    bool isServerPropList;

    /// <summary>
    /// The event is static, so it is shared by all store instances, and it is raised for each
    /// equipped item whenever the view is rebuilt.
    /// </summary>
    public static event MyEventArgs.MyHandler upDataHoeHandler;//声明委托类型事件

    // Use this for initialization  
    public PropType propType;
    public void Start()
    {
        Debug.Log("void Start" + propType);
        equipItemPre = Resources.Load("Store/EquipItem") as GameObject;
        initBtnListener();
        initEventListener();
        InitStore();
    }

    public void setTitle(string titleStr)
    {
        transform.Find("Equip/Title").gameObject.GetComponent<Text>().text = titleStr;
    }

    // Update is called once per frame  
    void Update()
    {
        // The shared EventDispatcher is ticked once per frame from here while this store is
        // active.
        EventDispatcher.Instance().OnTick();

        if(isUpdata)
        {
            isUpdata = false;

            reqData();
        } 
    }

    private void initEventListener()
    {
        EventDispatcher.Instance().RegistEventListener(StorePropResponse.EVENT_STORE_PORP_LIST, propListHandler);
    }

    private void removeEventListener()
    {
        EventDispatcher.Instance().removeEventListener(StorePropResponse.EVENT_STORE_PORP_LIST, propListHandler);
    }

    public void InitStore()
    {
        upDataView();
    }
    
    private void propListHandler(EventBase eb)
    {
        upDataView();
    }

    private void reqData()
    {
        ReqPropList req = new ReqPropList();
        req.propType = propType;
        NetManager.clientSocket.WriteSend(req);
    }

    /// <summary>
    /// OnEnable runs again each time the store is reactivated, so every reopening queues a fresh
    /// request.
    /// </summary>
    void OnEnable()
    {
        Debug.Log("StoreController OnEnable");
        isUpdata = true;
    }

    private void initBtnListener()
    {
        transform.Find("Equip/ButtonClose").gameObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            PopupManager.removeWindow(PopupWindowName.STORE_PANEL);
        });
    }

    private void upDataView()
    {
        GameObject equipBg = transform.Find("Equip/EquipScrollView/Content").gameObject;
        Tool.removeAllChild(equipBg.transform);

        Vector2 sizeData = equipBg.transform.GetComponent<RectTransform>().sizeDelta;

        // The content width is reset to 0 and then grows by 450 per created item. For example,
        // three distinct props give a width of 1350.
        equipBg.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(0, sizeData.y);

        List<Store> addFootList = new List<Store>();
        List<GameObject> addFoodBg = new List<GameObject>();
        for (int i = 0; i < Store.Count; i++)
        {
            // Store.PropType is a string, so it is matched against the enum member's name.
            if (propType.ToString() != Store.get(i).PropType)
            {
                continue;
            }

            bool hasType = false;

            // Rows sharing a PropId join the first cell made for it. For example, rows (5,
            // permanent) and (5, 7-day) yield one cell holding both.
            for (int j = 0; j < addFootList.Count; j++)
            {
                Store store = Store.get(i);
                if (store.PropId == addFootList[j].PropId)
                {
                    addFoodBg[j].GetComponent<EquipItemController>().addStoreData(Store.get(i));
                    hasType = true;
                    break;
                }
            }

            if (hasType) continue;

            sizeData = equipBg.transform.GetComponent<RectTransform>().sizeDelta;
            GameObject itemBg = Instantiate<GameObject>(equipItemPre, equipBg.transform);

            addFootList.Add(Store.get(i));
            addFoodBg.Add(itemBg);

            itemBg.GetComponent<EquipItemController>().propType = propType;
            itemBg.GetComponent<EquipItemController>().addStoreData(Store.get(i));
            itemBg.GetComponent<EquipItemController>().propSid = Store.get(i).PropId;
            itemBg.transform.localScale = new Vector3(1, 1, 1);
            equipBg.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(sizeData.x + 450, sizeData.y);
            itemBg.transform.Find("PropName").gameObject.GetComponent<Text>().text = Assets.tool.PropTool.getConfigByPropid("name", Store.get(i).PropId);

            string iconName = Assets.tool.PropTool.getConfigByPropid("icon", Store.get(i).PropId);
            GameObject iconGo = Tool.getObjectResource("Icon/" + iconName, itemBg.transform);
            // The icon is placed 95 units above the centre of the item.
            iconGo.transform.localPosition = new Vector3(0, 95, 0);
            // The state codes follow getPropState: 0 means not owned, 1 means owned, and 2 means
            // worn.
            switch (getPropState(Store.get(i).PropId))
            {
                case 0:
                    itemBg.GetComponent<EquipItemController>().setType(EquipItemController.TYPE_BUY);
                    break;
                case 1:
                    itemBg.GetComponent<EquipItemController>().setType(EquipItemController.TYPE_EQUIP);
                    break;
                case 2:
                    itemBg.GetComponent<EquipItemController>().setType(EquipItemController.TYPE_INUSE);
                    // The worn prop for this type is recorded in wearDic, and subscribers are
                    // notified with a null payload.
                    PlayerManager.getInstance().wearDic[propType] = Store.get(i).PropId;
                    upDataHoeHandler(this, new MyEventArgs(null));
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Does a linear search of the player's prop list and returns the first entry with a matching
    /// propSid, or null if there is none.
    /// </summary>
    private PropData getPropDataByPropid(int propSid)
    {
        List<PropData> list = PlayerManager.getInstance().resPropList.props;
        foreach (var item in list)
        {
            if (item.propSid == propSid)
            {
                return item;
            }
        }
        return null;
    }

    /**
     * 0 没有购买
     * 1已购买  未装备
     * 2 已购买 已装备
         */
    private int getPropState(int propSid)
    {
        string[] indexStrs;

        string[] weapon = GameConst.playerWeapon.Split(',');
        string[] bag = GameConst.playerBag.Split(',');
        string[] roleModel = GameConst.playerRoleModel.Split(',');
        string[] lantern = GameConst.playerLantern.Split(',');

        if (propType == PropType.WEAPON)
        {
            indexStrs = weapon;
        }
        else if (propType == PropType.BAG)
        {
            indexStrs = bag;
        }
        else if (propType == PropType.ROLE_MODEL)
        {
            indexStrs = roleModel;
        }
        else if (propType == PropType.LANTERN)
        {
            indexStrs = lantern;
        }
        else
        {
            indexStrs = weapon;
        }

        for (int i = 0; i < indexStrs.Length; i++)
        {
            int propId = int.Parse(indexStrs[i]);

            if (propId == propSid)
            {
                //判断是否已装备
                string[] equips = GameConst.playerWearInUse.Split(',');
                for (int j = 0; j < equips.Length; j++)
                {
                    if (indexStrs[i] == equips[j])
                    {
                        return 2;
                    }
                }
                return 1;
            }
        }

        return 0;
    }

    private void updataPropList()
    {

    }

    void OnDestroy()
    {
        removeEventListener();
    }

}
