/*
 * Removes the SEASON_RULE_PANEL window through PopupManager when the BtnClose child's button is
 * clicked; Update does nothing.
 */
using Assets.Scripts.manager;
using UnityEngine;
using UnityEngine.UI;

public class SeasonRulePanelController : MonoBehaviour
{
    void Start()
    {
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() =>
        {
            PopupManager.removeWindow(PopupWindowName.SEASON_RULE_PANEL);
        });
    }

    void Update()
    {

    }
}
