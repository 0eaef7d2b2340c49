/*
 * Stores one IsDigging flag that other scripts set; the AI's nearest-gold search skips a vault
 * while it is true.
 */
using Assets.Scripts;
using Assets.Scripts.manager;
using Assets.Scripts.tool;
using UnityEngine;

public class GoldHallController : MonoBehaviour
{
    bool isDigging;

    public bool IsDigging
    {
        get { return isDigging; }
        set { isDigging = value; }
    }

    void Start()
    {

    }

    void Update()
    {

    }

}
