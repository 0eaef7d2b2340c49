/*
 * Shows a score passed through setData on a new-record popup and wires its close button to remove
 * the NEW_RECORD window. setData must come before Start, which reads point once.
 */
using Assets.Scripts;
using Assets.Scripts.manager;
using Assets.Scripts.tool;
using UnityEngine;
using UnityEngine.UI;

public class NewRecordController : MonoBehaviour
{
    int point;

    void Start()
    {

        transform.Find("Icon/Score").GetComponent<Text>().text = point.ToString();

        transform.Find("Share/Btn_Out").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PopupManager.removeWindow(PopupWindowName.NEW_RECORD);
        });

    }

    void Update()
    {
    }

    public void setData(int point)
    {
        this.point = point;

    }
}
