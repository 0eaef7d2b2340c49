/*
 * Shows the purchase options for one prop, a permanent offer (ActiveTime -1) and a 7-day offer
 * (ActiveTime 7), and lets the player buy the selected one with gold. storeList must be passed in
 * through initStoreData before Start runs, because Start builds the duration buttons from it.
 * Choosing a duration sets timeType, and updataView then picks the matching Store and shows its
 * prices. buy deducts gold, appends the PropId to the owned list for its type in GameConst and
 * PlayerPrefs, closes the panel and dispatches refresh events. Server buy results arrive as an
 * event, are stored in buyResultFlag and are acted on in Update.
 */
using com.obrerio.miner.pbm;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DataBase;
using Assets.Scripts;
using Assets.Scripts.net.responses;
using Assets.Scripts.tool;
using Assets.Scripts.manager;

public class BuyPanelController : MonoBehaviour
{
    public Sprite spriteTimeOk;
    public Sprite spriteTimeNomal;

    /// <summary>
    /// The selected duration, either -1 or 7, matching Store.ActiveTime.
    /// </summary>
    int timeType;
    List<Store> storeList = new List<Store>();
    Currency buyType;
    /// <summary>
    /// The Store row for the selected duration, chosen by updataView and then read by buy for its
    /// price and PropId.
    /// </summary>
    Store store;

    /// <summary>
    /// Written by buyResultHanlder and read and reset in Update, so closing the window happens
    /// inside the frame loop rather than inside the event callback.
    /// </summary>
    int buyResultFlag = 0;  //0 nothing  1 success  2 fail
    // Use this for initialization
    void Start()
    {
        initTimeBtnView();
        initEventListener();
    }

    private void initTimeBtnView()
    {
        // Both buttons start disabled, and only offers present in storeList turn them back on. If
        // neither offer exists, timeType falls back to 7 below.
        transform.Find("Buy/Time-1").GetComponent<Button>().interactable = false;
        transform.Find("Buy/Time7").GetComponent<Button>().interactable = false;

        foreach (var item in storeList)
        {
            // Each offer adds its own click listener, so a list holding two rows with the same
            // ActiveTime adds two listeners to one button. Rows with any other ActiveTime get no
            // button.
            switch (item.ActiveTime)
            {
                case -1:
                    transform.Find("Buy/Time-1").GetComponent<Button>().enabled = true;
                    transform.Find("Buy/Time-1").GetComponent<Button>().interactable = true;
                    transform.Find("Buy/Time-1").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        transform.Find("Buy/Time-1").GetComponent<Image>().overrideSprite = spriteTimeOk;
                        transform.Find("Buy/Time7").GetComponent<Image>().overrideSprite = spriteTimeNomal;

                        timeType = -1;
                        updataView();
                    });
                    break;
                case 7:
                    transform.Find("Buy/Time7").GetComponent<Button>().enabled = true;
                    transform.Find("Buy/Time7").GetComponent<Button>().interactable = true;
                    transform.Find("Buy/Time7").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        transform.Find("Buy/Time-1").GetComponent<Image>().overrideSprite = spriteTimeNomal;
                        transform.Find("Buy/Time7").GetComponent<Image>().overrideSprite = spriteTimeOk;

                        timeType = 7;
                        updataView();
                    });
                    break;
                default:

                    break;
            }
        }

        

        // Permanent is chosen first; a list with only the 7-day offer starts on that.
        timeType = transform.Find("Buy/Time-1").GetComponent<Button>().interactable ? -1 : 7;
        transform.Find("Buy/Time-1").GetComponent<Image>().overrideSprite = timeType == -1 ? spriteTimeOk : spriteTimeNomal;
        transform.Find("Buy/Time7").GetComponent<Image>().overrideSprite = timeType == 7 ? spriteTimeOk : spriteTimeNomal;
        updataView();
    }


    private void initEventListener()
    {
        // This subscription is removed in OnDestroy, so a closed panel no longer receives buy
        // results.
        EventDispatcher.Instance().RegistEventListener(StorePropResponse.EVENT_STORE_PORP_BUY_RESULT, buyResultHanlder);

        transform.Find("Buy/ButtonClose").GetComponent<Button>().onClick.AddListener(delegate
        {
            PopupManager.removeWindow(PopupWindowName.BUY_PANEL);
        });
        transform.Find("Buy/BuyBtnPoint").GetComponent<Button>().onClick.AddListener(delegate
        {
            // Both buy buttons record the currency in buyType and then call the same buy method.
            buyType = Currency.DIAMOND;
            buy();
        });
        transform.Find("Buy/BuyBtnGold").GetComponent<Button>().onClick.AddListener(delegate
        {
            buyType = Currency.GOLD;
            buy();
        });
    }

    private void removeEventListener()
    {
        EventDispatcher.Instance().removeEventListener(StorePropResponse.EVENT_STORE_PORP_BUY_RESULT, buyResultHanlder);
        transform.Find("Buy/ButtonClose").GetComponent<Button>().onClick.RemoveAllListeners();
    }

    private void buyResultHanlder(EventBase eb)
    {
        ResBuyPropResultMessage rb = eb.eventValue as ResBuyPropResultMessage;
        // The message carried by the event is cast to ResBuyPropResultMessage. Any non-SUCCESS
        // result counts as a failure, and either way the server notice is shown.
        if (rb.modify_result == Result.SUCCESS)
        {
            //购买成功
            buyResultFlag = 1;
        }
        else
        {
            buyResultFlag = 2;
        }

        Tool.serverNoticeStandard(rb.modify_result);
    }

    private void updataView()
    {
        // The first row whose ActiveTime equals timeType wins. If none matches, store keeps its
        // previous value.
        foreach (var item in storeList)
        {
            if (item.ActiveTime == timeType)
            {
                store = item;
                break;
            }
        }

        // The diamond price goes on the diamond button's label and the gold price on the panel's
        // Money text.
        transform.Find("Buy/BuyBtnPoint/Money").gameObject.GetComponent<Text>().text = store.PriceDiamond.ToString();
        transform.Find("Buy/Money").gameObject.GetComponent<Text>().text = store.PriceGold.ToString();
    }

    private void buy()
    {
        // Only the gold balance and PriceGold are checked and deducted here. For example, with 500
        // gold and a price of 200, the balance becomes 300 and is saved as "totalGold"; with 150
        // gold, only the notice is shown.
        if (PlayerManager.getInstance().RoleInfo.gold < store.PriceGold)
        {
            Tool.NoticeStandard("You need " + store.PriceGold + " Gold coin");
        }
        else
        {
            // The earlier check guarantees gold is at least PriceGold, so the uint subtraction
            // cannot wrap below zero for a non-negative price.
            PlayerManager.getInstance().RoleInfo.gold = PlayerManager.getInstance().RoleInfo.gold - (uint)store.PriceGold;
            PlayerPrefs.SetInt("totalGold", (int)PlayerManager.getInstance().RoleInfo.gold);

            PopupManager.removeWindow(PopupWindowName.BUY_PANEL);

            // The PropType string is compared with the enum member's name. For example, "1,4"
            // becomes "1,4,9" after buying weapon 9, and StoreController.getPropState later parses
            // this list to mark the item as owned.
            if (store.PropType == PropType.WEAPON.ToString())
            {
                GameConst.playerWeapon = GameConst.playerWeapon + "," + store.PropId;
                PlayerPrefs.SetString("playerWeapon", GameConst.playerWeapon);
            }
            else if (store.PropType == PropType.BAG.ToString())
            {
                GameConst.playerBag = GameConst.playerBag + "," + store.PropId;
                PlayerPrefs.SetString("playerBag", GameConst.playerBag);
            }
            else if (store.PropType == PropType.ROLE_MODEL.ToString())
            {
                GameConst.playerRoleModel = GameConst.playerRoleModel + "," + store.PropId;
                PlayerPrefs.SetString("playerRoleModel", GameConst.playerRoleModel);
            }
            else if (store.PropType == PropType.LANTERN.ToString())
            {
                GameConst.playerLantern = GameConst.playerLantern + "," + store.PropId;
                PlayerPrefs.SetString("playerLantern", GameConst.playerLantern);
            }

            // These refresh the currency display and make StoreController rebuild its items, so
            // the bought prop switches from Buy to owned.
            EventDispatcher.Instance().DispatchEvent(RoleBaseInfoResponse.EVENT_UPDATA_CURRENCY, 0);
            EventDispatcher.Instance().DispatchEvent(StorePropResponse.EVENT_STORE_PORP_LIST, 0);

            Tool.NoticeStandard("SUCCESS");
        }

    }

	// Update is called once per frame
	void Update ()
    {
		// Success closes the panel, while failure only clears the flag so the panel stays open.
		if(buyResultFlag==1)
        {
            buyResultFlag = 0;
            PopupManager.removeWindow(PopupWindowName.BUY_PANEL);
        }else if(buyResultFlag==2)
        {
            buyResultFlag = 0;
        }
	}

    public void initStoreData(List<Store> list)
    {
        // The list is kept by reference, not copied. It must be set before Start, which reads it
        // to enable the buttons.
        storeList = list;
    }

    void OnDestroy()
    {
        removeEventListener();
    }
}
