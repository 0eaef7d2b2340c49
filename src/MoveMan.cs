/*
 * Drives the dressed character model shown in menus. It rebuilds the model from the worn items in
 * PlayerManager, plays chosen or random action animations with matching sounds on the model and
 * its shadow, and runs the result pose for a rank. Equipment-change events from StoreController
 * and MainController trigger a rebuild for as long as the object lives. The Animator references
 * are set only when a rebuild finds a nonzero role model, so the animation methods depend on
 * updataModel having run.
 */
using UnityEngine;
using Assets.Scripts.tool;
using Assets.Scripts.events;
using Assets.tool;
using Assets.Scripts.manager;
using com.obrerio.miner.pbm;

public class MoveMan : MonoBehaviour {

    private Animator animator;
    private Animator animatorShadow;

	// Use this for initialization
	void Start () {
        initListener();
    }

    public void OpenPanl()
    {
        // Invoke looks the method up by name, so renaming MoveToSide or MoveToZore stops these
        // delayed moves without a compile error.
        Invoke("MoveToSide", 0.2f);
    }
    void MoveToSide()
    {
        transform.position = new Vector3(10, 0, 0);
    }

    public void ClosePanl()
    {
        Invoke("MoveToZore", 0.01f);
    }
    void MoveToZore()
    {
        transform.position = new Vector3(0, 0, 0);
    }

    private void initListener() {
        // These subscriptions are undone in OnDestroy. Removing them with a new delegate works
        // because delegates with the same target and method compare equal.
        StoreController.upDataHoeHandler += new MyEventArgs.MyHandler(updataEquip);
        MainController.upDataHoeHandler += new MyEventArgs.MyHandler(updataEquip);
    }

    private void removeListener() {
        StoreController.upDataHoeHandler -= new MyEventArgs.MyHandler(updataEquip);
        MainController.upDataHoeHandler -= new MyEventArgs.MyHandler(updataEquip);
    }

    /// <summary>
    /// Rebuilds the model under the Model child; an id of 0 in wearDic means nothing is worn. A
    /// zero role model returns before any change, keeping the previous model and animators. Each
    /// slot clears its attach bone before instantiating, so repeated rebuilds do not stack items.
    /// bagPos chooses between the left-hand bone and the back joint for the bag.
    /// </summary>
    private void updataModel(bool bagPos = false) {
        string equipStr = string.Empty;
        GameObject roleObj = null;
        if (PlayerManager.getInstance().wearDic[PropType.ROLE_MODEL] != 0) {
            // Prefab names come from the propMod config of the worn id; the role model adds the
            // _Show suffix and the bag the _0 suffix.
            equipStr = PropTool.getConfigByPropid("propMod", PlayerManager.getInstance().wearDic[PropType.ROLE_MODEL]);
            Transform Model = transform.Find("Model");
            Tool.removeAllChild(Model);
            roleObj = Tool.getObjectResource("Store/" + equipStr + "_Show", Model);
            animator = roleObj.GetComponent<Animator>();
            animatorShadow = transform.Find("Dwarf_Shadow").GetComponent<Animator>();
        }
        else {
            return;
        }
        //武器替换
        if (PlayerManager.getInstance().wearDic[PropType.WEAPON] != 0)
        {
            GameObject equip = (GameObject)Resources.Load("Store/" + PropTool.getConfigByPropid("propMod", PlayerManager.getInstance().wearDic[PropType.WEAPON]));
            Transform weaponPoint = roleObj.transform.Find("Bip001/Bip001 Prop2");
            //remove all child weapon
            Tool.removeAllChild(weaponPoint);
            GameObject itemObj = GameObject.Instantiate(equip, weaponPoint);
            // Turns the weapon 90 degrees about local z and centres it on the prop bone.
            itemObj.transform.localEulerAngles = new Vector3(0, 0, 90);
            itemObj.transform.localPosition = new Vector3(0, 0, 0);
        }

        //灯笼暂时无效
        if (PlayerManager.getInstance().wearDic[PropType.LANTERN] != 0)
        {
            
        }

        //背包替换
        if (PlayerManager.getInstance().wearDic[PropType.BAG] != 0)
        {
            GameObject equip = (GameObject)Resources.Load("Store/" + PropTool.getConfigByPropid("propMod", PlayerManager.getInstance().wearDic[PropType.BAG]) + "_0");
            Transform bagPoint;
            if (bagPos) {
                bagPoint = roleObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/BagJoint001/BagPoint");
            }
            else {
                bagPoint = roleObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/BagJoint");
            }
            //remove all child bag
            Tool.removeAllChild(bagPoint);
            GameObject itemObj = GameObject.Instantiate(equip, bagPoint);
            itemObj.transform.localEulerAngles = new Vector3(0, 0, 0);
            itemObj.transform.localPosition = new Vector3(0, 0, 0);
            itemObj.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void stopFightAnimtor() {
        GameObject.Find("Dwarf Controller/Sound/SaoraoA").GetComponent<AudioSource>().Stop();
        GameObject.Find("Dwarf Controller/Sound/SaoraoB").GetComponent<AudioSource>().Stop();
        GameObject.Find("Dwarf Controller/Sound/SaoraoC").GetComponent<AudioSource>().Stop();
        GameObject.Find("Dwarf Controller/Sound/SaoraoD").GetComponent<AudioSource>().Stop();
        GameObject.Find("Dwarf Controller/Sound/SaoraoE").GetComponent<AudioSource>().Stop();
        animator.Play("idle");
        animatorShadow.Play("idle");
    }

    public void manAnimator(int state = 1) {
        // Starts a new action only when layer 0 is in idle, so calls made during another action
        // are ignored.
        bool isFinish = animator.GetCurrentAnimatorStateInfo(0).IsName("idle");
        if (isFinish)
        {
            // Integer Random.Range excludes the upper bound, so dance is 1, 2 or 3. It is used
            // only when state is neither 2 nor 3.
            int dance = Random.Range(1, 4);
            // Stops all five action sounds and resets both animators to idle before the new clip,
            // so only one action sound plays at a time.
            stopFightAnimtor();
            if (state == 2)
            {
                animator.Play("saoraoE");
                animatorShadow.Play("saoraoE");
                GameObject.Find("Dwarf Controller/Sound/SaoraoE").GetComponent<Sound2D>().EffectSoundPlay();
            }
            else if (state == 3)
            {
                animator.Play("saoraoD");
                animatorShadow.Play("saoraoD");
                GameObject.Find("Dwarf Controller/Sound/SaoraoD").GetComponent<Sound2D>().EffectSoundPlay();
            }
            else
            {
                switch (dance)
                {
                    case 1:
                        animator.Play("saoraoA");
                        animatorShadow.Play("saoraoA");
                        GameObject.Find("Dwarf Controller/Sound/SaoraoA").GetComponent<Sound2D>().EffectSoundPlay();
                        break;
                    case 2:
                        animator.Play("saoraoB");
                        animatorShadow.Play("saoraoB");
                        GameObject.Find("Dwarf Controller/Sound/SaoraoB").GetComponent<Sound2D>().EffectSoundPlay();
                        break;
                    case 3:
                        animator.Play("saoraoC");
                        animatorShadow.Play("saoraoC");
                        GameObject.Find("Dwarf Controller/Sound/SaoraoC").GetComponent<Sound2D>().EffectSoundPlay();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void playJiesuanAnimator(int rankNum)
    {
        Debug.Log("rank:" + rankNum);
        // Rank 1 or lower plays jiesuanA and ranks 2 to 5 play jiesuanB, both with the bag in
        // hand. Rank 6, for example, plays jiesuanC with the bag on the back. The model is rebuilt
        // first, so the bool is set on the new animators.
        if (rankNum <= 1)
        {
            updataModel(true);
            animator.SetBool("jiesuanA", true);
            animatorShadow.SetBool("jiesuanA", true);
        }
        else if (rankNum <= 5)
        {
            updataModel(true);
            animator.SetBool("jiesuanB", true);
            animatorShadow.SetBool("jiesuanB", true);
        }
        else
        {
            updataModel(false);
            animator.SetBool("jiesuanC", true);
            animatorShadow.SetBool("jiesuanC", true);
        }
    }

    private void updataEquip(object sender, MyEventArgs e) {
        // Equipment changes always rebuild with the bag on the back joint.
        updataModel(false);
    }

    void OnDestroy() {
        removeListener();
    }
}
