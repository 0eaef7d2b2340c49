/*
 * Removes the PRODUCTION_PANEL window through PopupManager when this object's own Button is
 * clicked; Update does nothing.
 */
using Assets.Scripts.manager;
using UnityEngine;
using UnityEngine.UI;

public class ProductPanelController : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            PopupManager.removeWindow(PopupWindowName.PRODUCTION_PANEL);
        });
    }

    void Update()
    {

    }
}
