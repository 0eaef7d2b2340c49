/*
 * Runs a three-tab popup for trophy cups and their quests: tab 0 shows the current cup and the
 * quest board, tab 1 the list of cups with their buy state, and tab 2 only switches pages. Start
 * looks up the pages, builds a TabComponent, registers event handlers, sends three requests (cup
 * list, current cup, role quests) and picks the first tab. Replies arrive as dispatcher events.
 * Their handlers redraw from data cached in PlayerManager, and only for the tab that tab.curIndex
 * says is showing. Buying goes through a confirm alert whose callback reads canbuySid, and a
 * successful award claim refetches all three lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.components;
using Assets.Scripts.manager;
using com.obrerio.miner.pbm;
using Assets.Scripts;
using Assets.Scripts.tool;
using Assets.Scripts.net.responses;
using Assets.tool;
using DataBase;


public class TaskController : MonoBehaviour
{
	
	/// <summary>
	/// Page roots found under "Macth" in Start; every view method reads them, so Start must run
	/// before any redraw.
	/// </summary>
	private Transform tabTask,tabTrophy,tabRule;
	/// <summary>
	/// Page switcher; its curIndex is the gate the event handlers and initTaskItemsView check
	/// before redrawing.
	/// </summary>
	private TabComponent tab;
	public Sprite enableSprite;
	public Sprite disableSprite;

	/// <summary>
	/// Sid of the cup whose buy tile was last clicked; written by that tile's listener and read by
	/// buy() after the alert is confirmed.
	/// </summary>
	private uint canbuySid;

	/// <summary>
	/// Quest board item currently highlighted; set in initCurQuestInfo and read by the award
	/// button's listener at click time.
	/// </summary>
	private GameObject curQuestItem;
	/// <summary>
	/// Local positions of the 12 TaskPiont anchors, read once because the anchors sit under the
	/// same QuestItems node whose children are cleared on each rebuild.
	/// </summary>
	private List<Vector3> posQuestItemList=new List<Vector3>();
	/// <summary>
	/// Positions of the four QuestAwardItem slots under TaskInfo/Awards, cached the same way before
	/// the Awards children are cleared.
	/// </summary>
	private List<Vector3> posAwardList=new List<Vector3>();

	/// <summary>
	/// Maps a quest's Sid to its board item; replaced on every rebuild of the board.
	/// </summary>
	private Dictionary<int, GameObject> questItemDic = new Dictionary<int, GameObject>();
	
	// Use this for initialization
	void Start ()
    {
		tabTask = this.transform.Find("Macth/Task");
		tabTrophy = this.transform.Find("Macth/Trophy");
		tabRule = this.transform.Find("Macth/Rule");
		
		// Keys 0–2 pair each page with the tab button of the same key in buttonDic and match the
		// indices turn() takes.
		Dictionary<int, Transform> tableDic = new Dictionary<int, Transform> ();
		tableDic.Add (0, tabTask);
		tableDic.Add (1, tabTrophy);
		tableDic.Add (2, tabRule);
		
		Dictionary<int, GameObject> buttonDic = new Dictionary<int, GameObject> ();
		buttonDic.Add (0, this.transform.Find ("Macth/Tab_1").gameObject);		
		buttonDic.Add (1, this.transform.Find ("Macth/Tab_2").gameObject);
		buttonDic.Add (2, this.transform.Find ("Macth/Tab_3").gameObject);
		tab = new TabComponent (tableDic,buttonDic, enableSprite, disableSprite);
		
		// Handlers are registered before the requests go out so that each reply has a handler.
		initEventListener ();
		sendReqCupList();
		sendCurCup();
		sendReqQuestList();

		// Chooses the opening tab from the current-cup reply PlayerManager holds at this moment:
		// tab 0 with a current cup whose sid is nonzero, otherwise the trophy list.
		if(PlayerManager.getInstance().resCurrentCupInfo!=null&&PlayerManager.getInstance().resCurrentCupInfo.cupdata!=null && PlayerManager.getInstance().resCurrentCupInfo.cupdata.sid !=0)
		{
			turn(0);
		}
		else
		{
			turn(1);
		}

	}
	
	private void initEventListener() 
	{
		// The close button removes this panel through PopupManager; the tab buttons route through
		// turn() so content is rebuilt as well as shown.
		this.transform.Find ("Macth/ButtonClose").gameObject.GetComponent<Button> ().onClick.AddListener (()=>{PopupManager.removeWindow(PopupWindowName.TASK_PANEL);});
		this.transform.Find ("Macth/Tab_1").gameObject.GetComponent<Button> ().onClick.AddListener (()=>{this.turn(0);});
		this.transform.Find ("Macth/Tab_2").gameObject.GetComponent<Button> ().onClick.AddListener (()=>{this.turn(1);});
		this.transform.Find ("Macth/Tab_3").gameObject.GetComponent<Button> ().onClick.AddListener (()=>{this.turn(2);});

		EventDispatcher.Instance().RegistEventListener(TaskResponse.EVENT_CUP_BUY_RESULT,buyResultHandler);
		EventDispatcher.Instance ().RegistEventListener (TaskResponse.EVENT_CUP_INFOLIST, cupInfoListHandler);
		EventDispatcher.Instance ().RegistEventListener (TaskResponse.EVENT_CUR_CUP_INFO, cupCurrentHandler);
		EventDispatcher.Instance ().RegistEventListener (QuestResponse.QUEST_ROLE_QUESTS, questsHandler);
		EventDispatcher.Instance ().RegistEventListener (QuestItemController.EVENT_QUESTITEM_CLICK, questItemClick);
		EventDispatcher.Instance ().RegistEventListener (AwardResponse.EVENT_AWARD_GET, awardGetHandler);
		EventDispatcher.Instance ().RegistEventListener (TaskResponse.EVENT_CUP_LEVEL_UP, cupLevelUpHandler);
		
	}

	private void removeEventListener()
	{
		EventDispatcher.Instance().removeEventListener(TaskResponse.EVENT_CUP_BUY_RESULT,buyResultHandler);
		EventDispatcher.Instance ().removeEventListener (TaskResponse.EVENT_CUP_INFOLIST, cupInfoListHandler);
		EventDispatcher.Instance ().removeEventListener (TaskResponse.EVENT_CUR_CUP_INFO, cupCurrentHandler);
		EventDispatcher.Instance ().removeEventListener (QuestResponse.QUEST_ROLE_QUESTS, questsHandler);
		EventDispatcher.Instance ().removeEventListener (QuestItemController.EVENT_QUESTITEM_CLICK, questItemClick);
		EventDispatcher.Instance ().removeEventListener (AwardResponse.EVENT_AWARD_GET, awardGetHandler);
		EventDispatcher.Instance ().removeEventListener (TaskResponse.EVENT_CUP_LEVEL_UP, cupLevelUpHandler);

	}

	/// <summary>
	/// setTableIndex has to run before the init calls, because initTaskItemsView returns early
	/// unless tab.curIndex is already 0.
	/// </summary>
	private void turn(int index)
	{
		switch (index) {
		case 0:
			tab.setTableIndex(0);
			this.initCurCupView();
			this.initTaskItemsView();
			break;
		case 1:
			tab.setTableIndex(1);
			this.initCupView();
			break;
		case 2:
			tab.setTableIndex(2);
			break;
		}
	}

	/// <summary>
	/// Opens the level-up popup and hands it the cup sid carried by the event payload.
	/// </summary>
	private void cupLevelUpHandler(EventBase eb)
	{
		ResCupLevelUp resp =(ResCupLevelUp)eb.eventValue;
		GameObject obj = PopupManager.addWindow(PopupWindowName.CUP_LEVEL_UP,false);
		obj.GetComponent<CupLevelUpPanelController>().setData(resp.sid);
	}

	/// <summary>
	/// On success, refetches quests, the current cup and the cup list; the views redraw when those
	/// replies reach their own handlers. Other results show nothing here.
	/// </summary>
	private void awardGetHandler(EventBase eb)
	{
		ResSendAwardByQuest resp =(ResSendAwardByQuest)eb.eventValue;
		if(resp.result==Result.SUCCESS)
		{
			this.sendReqQuestList();
			this.sendCurCup();
			this.sendReqCupList();
			Tool.NoticeStandard("领取奖励成功!!!!!",this.transform);
		}
	}

	/// <summary>
	/// The payload is the clicked Quest config row, which becomes the selected quest.
	/// </summary>
	private void questItemClick(EventBase eb)
	{
		Quest quest =(Quest)eb.eventValue;
		this.initCurQuestInfo(quest);
	}

	/// <summary>
	/// Rebuilds the board only once PlayerManager holds role quests; the rebuild itself still skips
	/// unless tab 0 is showing.
	/// </summary>
	private void questsHandler(EventBase eb)
	{
		if(PlayerManager.getInstance().RoleQuests!=null)
		{
			this.initTaskItemsView();
		}
	}


	/// <summary>
	/// The server notice is shown for every result; on success only the current cup and quests are
	/// refetched, not the cup list.
	/// </summary>
	private void buyResultHandler(EventBase eb)
	{
		ResBuyCup resp =(ResBuyCup)eb.eventValue;
		Tool.serverNoticeStandard(resp.result,true);
		if(resp.result==Result.SUCCESS)
		{
			this.sendCurCup();
			this.sendReqQuestList();
		}
	}

	/// <summary>
	/// initCupView reads the list from PlayerManager.resCupInfo, so this only triggers a redraw
	/// while the trophy page is showing.
	/// </summary>
	private void cupInfoListHandler(EventBase eb)
	{
		ResCupInfo resp =(ResCupInfo)eb.eventValue;
		if(tab.curIndex==1)
		{
			this.initCupView();
		}
	}

	/// <summary>
	/// Redraws the cup header only when the reply carries cupdata and the task page is showing.
	/// </summary>
	private void cupCurrentHandler(EventBase eb)
	{
		ResCurrentCupInfo resp =(ResCurrentCupInfo)eb.eventValue;
		if(resp.cupdata!=null)
		{
			if(tab.curIndex==0)
			{
				this.initCurCupView();
			}
		}
		else
		{

		}

	}

	/// <summary>
	/// The three send methods post empty requests; their replies come back as the events registered
	/// in initEventListener.
	/// </summary>
	private void sendCurCup()
	{
		NetManager.clientSocket.WriteSend (new ReqCurrentCupInfo ());
	}

	private void sendReqCupList()
	{
		NetManager.clientSocket.WriteSend (new ReqCupInfo ());
	}

	private void sendReqQuestList()
	{
		NetManager.clientSocket.WriteSend (new ReqRoleQuests ());
	}
	
	/// <summary>
	/// The result arrives as EVENT_CUP_BUY_RESULT and is handled by buyResultHandler.
	/// </summary>
	private void buyCup(uint sid)
	{
		ReqBuyCup req = new ReqBuyCup ();
		req.sid = sid;
		NetManager.clientSocket.WriteSend (req);
	}

	// Update is called once per frame
	void Update ()
	{
		// Advances the shared EventDispatcher once per frame while this panel exists.
		EventDispatcher.Instance ().OnTick ();
	}

	/// <summary>
	/// Linear scan of the AwardCfg rows; returns the first row whose Sid matches, or null.
	/// </summary>
	private AwardCfg getAward(int sid)
	{
		for(int i=0;i<AwardCfg.Count;i++)
		{
			if(AwardCfg.get(i).Sid==sid)
			{
				return AwardCfg.get(i);
			}
		}
		return null;
	}

	/// <summary>
	/// Selects a quest: its board item is scaled to 1.3 and all others to 1, the award button is
	/// rewired, and the quest's rewards are laid out in the cached slots in order.
	/// </summary>
	private void initCurQuestInfo(Quest quest)
	{
		//点亮
		Debug.Log ("initQuestInfo :" + quest.Sid);
		// If quest.Sid is not a key here, curQuestItem keeps whatever item was selected before.
		foreach(KeyValuePair<int,GameObject>  kv in questItemDic)
		{
			if(kv.Key!=quest.Sid)
			{
				kv.Value.transform.localScale = new Vector3(1f,1f,1f);
			}
			else
			{
				kv.Value.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
				curQuestItem = kv.Value;
			}
		}
		Transform curObj = tabTask.Find("TaskInfo");
		if(curObj!=null)
		{
			// Listeners are cleared first so repeated selections do not stack several claim
			// requests on one click.
			curObj.Find("BtnAward").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
			curObj.Find("BtnAward").gameObject.GetComponent<Button>().onClick.AddListener (()=>{
				ReqSendAwardByQuest req = new ReqSendAwardByQuest();
				// The uid is read from curQuestItem when the button is clicked, not from the quest
				// passed to this call.
				req.QuestUid = (uint)curQuestItem.GetComponent<QuestItemController>().questData.uid;
				NetManager.clientSocket.WriteSend(req);
			});	
		}
		
		//如果有完成的
		if(curQuestItem!=null)
		{
			QuestData qd = curQuestItem.GetComponent<QuestItemController>().questData;
			if(qd.canGetAward)
			{
				curObj.Find("BtnAward").gameObject.SetActive(true);
			}
			else
			{
				curObj.Find("BtnAward").gameObject.SetActive(false);
			}
		}
		else
		{
			curObj.Find("BtnAward").gameObject.SetActive(false);
		}
		
		curObj.Find("Info").gameObject.GetComponent<Text>().text=quest.QuestDsc;
		curObj.Find("Title").gameObject.GetComponent<Text>().text=quest.Name;
		int awardIndex = 0;
		if(posAwardList.Count==0)
		{
			for(int i=0;i<4;i++)
			{
				posAwardList.Add(curObj.Find("Awards/QuestAwardItem"+(i+1)).transform.localPosition);
			}
		}
		
		Transform awardTrans = curObj.Find("Awards");

		// Rewards from the previous selection are cleared before the new ones are built.
		Tool.removeAllChild(awardTrans);
		// Holds the first cup-exp reward item; later awards with CupExp add to its number instead
		// of using a slot. Example: two awards with CupExp 10 and 20 give one item reading 30.
		GameObject task_cup=null;
		for(int i=0;i<quest.AwardSid.Length;i++)
		{
			AwardCfg cfg= getAward(quest.AwardSid[i]);
			// A CURRENCY row can fill up to three slots (gold, diamond, cup exp), each taking the
			// next awardIndex.
			if(cfg.AwardType=="CURRENCY")
			{

				if(cfg.Gold!=0)
				{
					GameObject obj = Tool.getObjectResource("SceneUI/QuestAwardItem",awardTrans);
					GameObject icon = Tool.getObjectResource("Icon/icon_gold",obj.transform);
					icon.transform.position = obj.transform.Find("IconPoint").position;
					// The icon is sized 90×90 at IconPoint, and the IconPoint marker is then
					// hidden.
					icon.transform.rectTransform().sizeDelta=new Vector2(90f,90f);
					obj.transform.Find("IconPoint").gameObject.SetActive(false);
					obj.transform.Find("IconInfo").gameObject.GetComponent<Text>().text = cfg.Gold.ToString();
					obj.transform.localPosition= posAwardList[awardIndex];
					awardIndex++;
				}
				if(cfg.Diamond!=0)
				{
					GameObject obj = Tool.getObjectResource("SceneUI/QuestAwardItem",awardTrans);
					GameObject icon = Tool.getObjectResource("Icon/icon_diamond",obj.transform);
					icon.transform.position = obj.transform.Find("IconPoint").position;
					icon.transform.rectTransform().sizeDelta=new Vector2(90f,90f);
					obj.transform.Find("IconPoint").gameObject.SetActive(false);
					obj.transform.Find("IconInfo").gameObject.GetComponent<Text>().text = cfg.Diamond.ToString();
					obj.transform.localPosition= posAwardList[awardIndex];
					awardIndex++;
				}
				if(cfg.CupExp!=0)
				{
					if(task_cup!=null)
					{
						task_cup.transform.Find("IconInfo").gameObject.GetComponent<Text>().text = (int.Parse(task_cup.transform.Find("IconInfo").gameObject.GetComponent<Text>().text)+cfg.CupExp).ToString();
						continue;
					}
					GameObject obj = Tool.getObjectResource("SceneUI/QuestAwardItem",awardTrans);
					GameObject icon = Tool.getObjectResource("Icon/icon_exp",obj.transform);
					icon.transform.position = obj.transform.Find("IconPoint").position;
					icon.transform.rectTransform().sizeDelta=new Vector2(90f,90f);
					
					obj.transform.Find("IconPoint").gameObject.SetActive(false);
					obj.transform.Find("IconInfo").gameObject.GetComponent<Text>().text = cfg.CupExp.ToString();
					obj.transform.localPosition= posAwardList[awardIndex];
					task_cup = obj;
					awardIndex++;
				}
				
			}
			else if(cfg.AwardType=="PROP")
			{
				// A PROP row takes its icon name from PropTool's "icon" config for PropSid and
				// labels the item with cfg.Time followed by " Day".
				if(cfg.PropSid!=0)
				{
					GameObject obj = Tool.getObjectResource("SceneUI/QuestAwardItem",awardTrans);
					string iconName = PropTool.getConfigByPropid("icon",cfg.PropSid);
					GameObject icon = Tool.getObjectResource("Icon/"+iconName,obj.transform);
					icon.transform.position = obj.transform.Find("IconPoint").position;
					icon.transform.rectTransform().sizeDelta=new Vector2(90f,90f);
					
					obj.transform.Find("IconPoint").gameObject.SetActive(false);
					obj.transform.Find("IconInfo").gameObject.GetComponent<Text>().text = cfg.Time+" Day";
					obj.transform.localPosition= posAwardList[awardIndex];
					awardIndex++;
				}
				if(cfg.CupExp!=0)
				{
					if(task_cup!=null)
					{
						task_cup.transform.Find("IconInfo").gameObject.GetComponent<Text>().text = (int.Parse(task_cup.transform.Find("IconInfo").gameObject.GetComponent<Text>().text)+cfg.CupExp).ToString();
						continue;
					}
					GameObject obj = Tool.getObjectResource("SceneUI/QuestAwardItem",awardTrans);
					GameObject icon = Tool.getObjectResource("Icon/icon_exp",obj.transform);
					icon.transform.position = obj.transform.Find("IconPoint").position;
					icon.transform.rectTransform().sizeDelta=new Vector2(90f,90f);
					
					obj.transform.Find("IconPoint").gameObject.SetActive(false);
					obj.transform.Find("IconInfo").gameObject.GetComponent<Text>().text = cfg.CupExp.ToString();
					obj.transform.localPosition= posAwardList[awardIndex];
					task_cup =obj;
					awardIndex++;
				}
			}
		}
	}

	/// <summary>
	/// Fills the TaskCup header from the current cup. Example: exp 30 with NeedExp 120 shows
	/// "30/120" and fills the bar to 0.25. Without a current cup, it previews the first buyable cup
	/// at zero exp.
	/// </summary>
	private void initCurCupView()
	{
		if(PlayerManager.getInstance().resCurrentCupInfo!=null&&PlayerManager.getInstance().resCurrentCupInfo.cupdata!=null && PlayerManager.getInstance().resCurrentCupInfo.cupdata.sid !=0)
		{
			CupData cupData = PlayerManager.getInstance().resCurrentCupInfo.cupdata;
			Cup cup  =  Cup.get((int)cupData.sid);
			Transform curObj = tabTask.Find("TaskCup");
			curObj.Find ("Level").gameObject.GetComponent<Text> ().text ="Lv."+ cup.CupLevel;
			curObj.Find ("Name").gameObject.GetComponent<Text> ().text = cup.Name;
			curObj.Find ("ExpText").gameObject.GetComponent<Text> ().text =cupData.exp+"/"+cup.NeedExp;
			// The cast to float comes before the division, so an integer quotient does not
			// truncate the fill to 0.
			curObj.Find ("Exp").gameObject.GetComponent<Image> ().fillAmount =(float)cupData.exp/cup.NeedExp;
			Tool.removeAllChild(curObj.Find("Icon"));
			GameObject iconImage  = Tool.getObjectResource("Icon/"+cup.CupIcon, curObj.Find("Icon"));
			iconImage.transform.localPosition = new Vector3(0,0,0);
			// Hides the placeholder Image once the real icon is instantiated under it.
			curObj.Find ("Icon").gameObject.GetComponent<Image> ().enabled=false;
		}
		else
		{
			// getCanBuyCupSid returns 0 when there is no cup list or no buyable cup.
			int sid = getCanBuyCupSid();
			Cup cup  =  Cup.get(sid);
			Transform curObj = tabTask.Find("TaskCup");
			curObj.Find ("Level").gameObject.GetComponent<Text> ().text ="Lv."+ cup.CupLevel;
			curObj.Find ("Name").gameObject.GetComponent<Text> ().text = cup.Name;
			curObj.Find ("ExpText").gameObject.GetComponent<Text> ().text ="0/"+cup.NeedExp;
			curObj.Find ("Exp").gameObject.GetComponent<Image> ().fillAmount =0;
			Tool.removeAllChild(curObj.Find("Icon"));
			GameObject iconImage  = Tool.getObjectResource("Icon/"+cup.CupIcon, curObj.Find("Icon"));
			iconImage.transform.localPosition = new Vector3(0,0,0);
			curObj.Find ("Icon").gameObject.GetComponent<Image> ().enabled=false;
		}
	}

	/// <summary>
	/// Rebuilds the board with one item per Quest config row, placed at the anchor of the same
	/// index, then applies the player's QuestData to the items.
	/// </summary>
	private void initTaskItemsView()
	{
		Debug.Log ("initTaskItemsView");

		if(tab.curIndex!=0)
		{
			return;
		}
		if(posQuestItemList.Count==0)
		{
			// There are twelve anchors, and a quest's slot is its index in the Quest config.
			for(int i=0;i<12;i++)
			{
				posQuestItemList.Add(tabTask.Find("TaskPlane/QuestItems/TaskPiont"+(i+1)).localPosition);
			}
		}

		
		Transform questItems = tabTask.Find("TaskPlane/QuestItems");
		Tool.removeAllChild(questItems);
		// A fresh dictionary is made because the items it mapped were just removed.
		questItemDic = new Dictionary<int, GameObject> ();
		for(int i=0;i<Quest.Count;i++)
		{
			

			Quest quest = Quest.get(i);
			GameObject obj = Tool.getObjectResource("SceneUI/QuestItem",questItems);
			obj.transform.localPosition=posQuestItemList[i];
			obj.GetComponent<QuestItemController>().setQuest(quest);
			questItemDic.Add(quest.Sid,obj);
			// The first quest is selected by default until player data overrides it below.
			if(i==0)
			{
				initCurQuestInfo(quest);
			}
			
		}
		if(PlayerManager.getInstance().RoleQuests!=null)
		{
			List<QuestData> questDatas = PlayerManager.getInstance().RoleQuests.questData;
			// Every entry that is unfinished or has a claimable award re-selects its quest, so the
			// last such entry in the list ends up highlighted.
			for(int j=0;j<questDatas.Count;j++)
			{
				QuestData  data = questDatas[j];
				questItemDic[(int)data.sid].GetComponent<QuestItemController>().setQuestData(data);
				if(questItemDic[(int)data.sid].GetComponent<QuestItemController>().questData.finish==false)
				{
					initCurQuestInfo(questItemDic[(int)data.sid].GetComponent<QuestItemController>().quest);
				}
				else if(questItemDic[(int)data.sid].GetComponent<QuestItemController>().questData.canGetAward==true)
				{
					initCurQuestInfo(questItemDic[(int)data.sid].GetComponent<QuestItemController>().quest);
				}
			}
		}
	}

	/// <summary>
	/// Returns the sid of the first cup in PlayerManager's list with canBuy set, or 0.
	/// </summary>
	private int getCanBuyCupSid()
	{
		if(PlayerManager.getInstance().resCupInfo!=null)
		{
			List<CupData> cupDatas = PlayerManager.getInstance().resCupInfo.cups;
			for(int i=0;i<cupDatas.Count;i++)
			{
				CupData data = cupDatas[i];
				if(data.canBuy)
				{
					return (int)data.sid;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Cup i in the reply fills the tile named "Trophy" + (i+1). Each tile gets its level, name,
	/// icon, a colour and a state label.
	/// </summary>
	private void initCupView()
	{
		if(PlayerManager.getInstance().resCupInfo!=null)
		{
			List<CupData> cups =  PlayerManager.getInstance().resCupInfo.cups;
			for(int i=0;i<cups.Count;i++)
			{
				CupData data = cups[i];
				Cup cup = Cup.get((int)data.sid);
				Transform Trophy = tabTrophy.Find("Trophy"+(i+1));
				Trophy.Find("Level").gameObject.GetComponent<Text>().text="Lv."+cup.CupLevel;
				Trophy.Find("Name").gameObject.GetComponent<Text>().text=cup.Name;
				// The prefab is loaded once to check that it exists; if it is missing, the tile
				// keeps its previous icon children.
				GameObject iconImage  = (GameObject)Resources.Load("Icon/"+cup.CupIcon);
				if(iconImage!=null)
				{
					Tool.removeAllChild(Trophy.Find("Icon"));
					GameObject item  = Tool.getObjectResource("Icon/"+cup.CupIcon, Trophy.Find("Icon"));
					item.transform.localPosition = Vector3.zero;
					Trophy.Find("Icon").gameObject.GetComponent<Image>().enabled =false;
				}

				// Old listeners are cleared so that redraws do not stack click handlers on a tile.
				Trophy.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();

				// State precedence is canBuy, then equip, then timeout, and otherwise locked; only
				// buyable and equipped tiles respond to clicks.
				if(data.canBuy)
				{
					Trophy.gameObject.GetComponent<Image>().color=GameConst.COLOR_GREEN1;
					Trophy.Find("State").gameObject.GetComponent<Text>().text="Click To Buy";
					Trophy.Find("State").gameObject.GetComponent<Text>().color=GameConst.COLOR_GREEN;
					Trophy.gameObject.GetComponent<Button>().onClick.AddListener (()=>{
						// data is declared inside the loop body, so each closure captures its own
						// cup's sid.
						canbuySid = data.sid;

						Debug.Log("btn clidk  "+i);

						// The confirm alert shows the cup's diamond price; its OK and cancel
						// callbacks are buy and canel.
						AlertManager.add(AlertManager.AlertType.OKCancel, "花费"+cup.Price+"钻石激活奖杯任务", "购  买", this.buy, this.canel);
					});
				}
				else if(data.equip)
				{
					Trophy.gameObject.GetComponent<Image>().color=new Color(1,(float)192/255,0,1);
					Trophy.Find("State").gameObject.GetComponent<Text>().text="进行中";
					Trophy.Find("State").gameObject.GetComponent<Text>().color=GameConst.COLOR_GREEN;
					Trophy.Find("Active").gameObject.SetActive(true);
					// Clicking the equipped cup jumps to the task page.
					Trophy.gameObject.GetComponent<Button>().onClick.AddListener (()=>{this.turn(0);});
				}
				else if(data.timeout)
				{
					Trophy.gameObject.GetComponent<Image>().color=new Color((float)143/255,(float)88/255,(float)38/255,0.8f);
					Trophy.Find("State").gameObject.GetComponent<Text>().text="已过期";
					Trophy.Find("State").gameObject.GetComponent<Text>().color=GameConst.COLOR_PALE;
				}
				else
				{
					Trophy.gameObject.GetComponent<Image>().color=new Color((float)143/255,(float)88/255,(float)38/255,0.8f);
					Trophy.Find("State").gameObject.GetComponent<Text>().text="已锁定";
					Trophy.Find("State").gameObject.GetComponent<Text>().color=GameConst.COLOR_PALE;
				}
			}
		}
	}

	/// <summary>
	/// Sends the purchase for the sid stored at click time, then closes the alert.
	/// </summary>
	private void buy()
	{
		buyCup(canbuySid);
		AlertManager.remove (AlertManager.AlertType.OKCancel);

	}
	
	/// <summary>
	/// Cancel only closes the alert; canbuySid keeps its value until the next tile click.
	/// </summary>
	private void canel()
	{
		AlertManager.remove (AlertManager.AlertType.OKCancel);
	}

	/// <summary>
	/// Mirrors initEventListener: each of its seven dispatcher registrations is removed here, so
	/// keep the two lists in step.
	/// </summary>
	private void OnDestroy()
	{
		this.removeEventListener ();
	}
}
