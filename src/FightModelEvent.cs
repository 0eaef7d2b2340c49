using UnityEngine;

/// <summary>
/// 战斗模型上的动画事件：投掷和挖矿动画的事件交给角色控制器
/// </summary>
public class FightModelEvent : MonoBehaviour
{
    //投掷动画 0.35 秒
    void shoot()
    {
        playerController().doShoot();
    }

    //挖矿动画 0.3 秒
    void dig()
    {
        playerController().playDigEffect();
    }

    //模型挂在角色的 Model 节点下
    private PlayerController playerController()
    {
        return transform.parent.parent.GetComponent<PlayerController>();
    }
}
