/*
 * Shows at most one alert per AlertType, built from the PopupPanel/Alert prefab on PopupManager's
 * popup layer, and fills in its title, text and button callbacks.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.manager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示框：OK 只有确定按钮，OKCancel 有确定和取消
/// </summary>
public class AlertManager
{
    public enum AlertType
    {
        OK,
        OKCancel
    }

    private static Dictionary<AlertType, GameObject> alerts = new Dictionary<AlertType, GameObject>();

    public static void add(AlertType type, string content, string title, Action ok, Action cancel = null)
    {
        // Adding destroys any alert of the same type still shown before creating the new one.
        remove(type);
        GameObject alert = UnityEngine.Object.Instantiate(Resources.Load("PopupPanel/Alert") as GameObject, PopupManager.getLayer());
        alerts[type] = alert;
        alert.transform.Find("Title").GetComponent<Text>().text = title;
        alert.transform.Find("Content").GetComponent<Text>().text = content;
        // Neither button listener removes the alert; callers close it with remove.
        alert.transform.Find("ButtonOK").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (ok != null)
            {
                ok();
            }
        });
        // The cancel button stays in the prefab for OK alerts but is hidden.
        alert.transform.Find("ButtonCancel").gameObject.SetActive(type == AlertType.OKCancel);
        alert.transform.Find("ButtonCancel").GetComponent<Button>().onClick.AddListener(() =>
        {
            if (cancel != null)
            {
                cancel();
            }
        });
    }

    public static void remove(AlertType type)
    {
        if (alerts.ContainsKey(type))
        {
            UnityEngine.Object.Destroy(alerts[type]);
            alerts.Remove(type);
        }
    }
}
