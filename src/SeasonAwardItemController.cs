/*
 * Holds one season award row: setData stores the award, and the info button opens the equipment
 * info popup for that award's prop sid. setData has to run before a click, because the handler
 * reads the stored award.
 */
using Assets.Scripts;
using Assets.Scripts.manager;
using Assets.Scripts.tool;
using com.obrerio.miner.pbm;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

public class SeasonAwardItemController : MonoBehaviour
{
	private SeasonAward seasonAward;

    // Use this for initialization
    void Start()
    {
        transform.Find("ButtonInfo").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            GameObject infoPanel = PopupManager.addWindow(PopupWindowName.EQUIP_INFO_PANEL, true);
            infoPanel.GetComponent<EquipInfoPanelController>().initData((int)this.seasonAward.award.propSid);
            });
    }

    // Update is called once per frame
    void Update()
    {
    }

	public void setData(SeasonAward seasonAward)
	{
		this.seasonAward = seasonAward;
	}
}
