/*
 * A popup that shows a prop's name, description and icon, all looked up by prop id through
 * PropTool. initData fills it in and can be called before Start. Start makes a Button on the panel
 * root close the popup, so a click anywhere on it dismisses it.
 */
using Assets.tool;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.tool;

public class EquipInfoPanelController : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        GetComponent<Button>().onClick.AddListener(delegate
        {
            Assets.Scripts.manager.PopupManager.removeWindow(Assets.Scripts.manager.PopupWindowName.EQUIP_INFO_PANEL);
        });

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void initData(int propId)
    {
        transform.Find("Title").GetComponent<Text>().text=PropTool.getConfigByPropid("name",propId);
        transform.Find("Info").GetComponent<Text>().text = PropTool.getConfigByPropid("propDsc", propId);

        Transform iconRoot =transform.Find("Icon");
        // The placeholder image is hidden and old children are removed, so calling initData again
        // replaces the icon instead of stacking another one.
        iconRoot.GetComponent<Image>().enabled = false;
        Tool.removeAllChild(iconRoot);
        PropTool.getPropIcon(propId, iconRoot);

	}
}
