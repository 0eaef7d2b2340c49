/*
 * Wires the recharge popup: its close button removes the RECHARGE_PANEL window, and each numbered
 * recharge button shows a short notice through Tool.NoticeStandard.
 */
using Assets.Scripts.manager;
using Assets.Scripts.tool;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RechargeController : MonoBehaviour {

    // Use this for initialization
    void Start () {

        transform.Find("Recharge/ButtonClose").GetComponent<Button>().onClick.AddListener(
                delegate ()
                {
                    PopupManager.removeWindow(PopupWindowName.RECHARGE_PANEL);
                }
            );

            // Looks up Button1 through Button6; the delegate doesn't read i, so every button shows
            // the same notice.
            for (int i = 1; i < 7; i++)
            {
                transform.Find("Recharge/Button"+i).GetComponent<Button>().onClick.AddListener(
                    delegate ()
                    {
                        Tool.NoticeStandard("敬请期待！", null, 2, 3f); 
                    }
                );
            }
            
    }
	// Update is called once per frame
	void Update () {
	    
	}
  
}
