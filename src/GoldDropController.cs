/*
 * Stores one IsChecking flag that other scripts set; the AI's nearest-gold search skips a drop
 * while it is true.
 */
using Assets.Scripts.manager;
using Assets.Scripts.tool;
using UnityEngine;

public class GoldDropController : MonoBehaviour
{
    bool isChecking;

    public bool IsChecking
    {
        get { return isChecking; }
        set { isChecking = value; }
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
