/*
 * Shows a trophy popup for one cup. setData stores the cup sid, and Start, which runs after a
 * setData call made right after creation, looks up the Cup and puts its icon prefab under Trophy.
 * Start also hides Trophy's placeholder Image, shows the name and makes the out button close this
 * popup by its registered panel name.
 */
using Assets.Scripts.manager;
using Assets.Scripts.tool;
using UnityEngine;
using UnityEngine.UI;
using DataBase;


public class CupLevelUpPanelController : MonoBehaviour
{
    uint cupSid;

    void Start()
    {
        Cup cup=Cup.get((int)cupSid);

        // Clearing Trophy's children first means exactly one loaded icon sits under it.
        Tool.removeAllChild(transform.Find("Trophy"));
        Tool.getObjectResource("Icon/" + cup.CupIcon, transform.Find("Trophy"));
        transform.Find("Trophy").gameObject.GetComponent<Image>().enabled = false;

        
        transform.Find("Name").GetComponent<Text>().text = cup.Name;
    

        transform.Find("Share/Btn_Out").GetComponent<Button>().onClick.AddListener(delegate
        {
            PopupManager.removeWindow(GetComponent<PopupPanelNameController>().panelName);
        });
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    public void setData(uint cupSid)
    {
        this.cupSid = cupSid;
    }
}
