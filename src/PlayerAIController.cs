/*
 * Drives a computer-controlled player through a NavMeshAgent by re-deciding its action every 15
 * frames. Update counts frames and first fires any attack scheduled for an exact frame: either a
 * charge set 15 frames ahead or a delayed attack. Once past both, it tries in order to pause,
 * dodge a bullet, flee gold holders, attack a nearby enemy, walk to the nearest free gold, or
 * chase the player sortPlayer lists last. Targets come from the static player, bullet and gold
 * lists on GameContoller. isLowAI and aiLevel set how often a weak AI pauses, misaims, charges or
 * delays.
 */
using Assets.Scripts;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class PlayerAIController : MonoBehaviour
{
    /// <summary>
    /// Counts frames since Start; the schedule fields below hold absolute values of this counter.
    /// </summary>
    int totalFrame = 0;
    /// <summary>
    /// Frame of the last random pause; isStop waits more than 150 frames after it.
    /// </summary>
    int stopFrame = 0;
    /// <summary>
    /// Frame of the last deliberate misaim; findEnemy waits more than 33 frames before another and
    /// skips charging on that same frame.
    /// </summary>
    int fightDirFalseFrame = 0;

    /// <summary>
    /// Frame on which a charge set by findEnemy fires; isNextAttakDir marks that charge as pending.
    /// </summary>
    int nextAttackDirFrame = 0;
    bool isNextAttakDir;

    /// <summary>
    /// Frame of a delayed attack set by findEnemy; Update attacks when the counter equals it.
    /// </summary>
    int realAttackFrame = 0;

    /// <summary>
    /// Latched choice made in canAvoidPlayer: 0 undecided, 1 avoid, 2 do not avoid.
    /// </summary>
    int avoidPlayers = 0;

    PlayerController playerController;

    public GameContoller gameController;
    /// <summary>
    /// Each level lowers the low-AI odds of pausing, ignoring bullets, misaiming and charging.
    /// </summary>
    public int aiLevel;
    public bool isLowAI;

    NavMeshAgent agent;
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        playerController = GetComponent<PlayerController>();
    }

    void Update()
    {
        // After game over nothing runs, not even the frame counter.
        if (GameContoller.isGameover)
        {
            return;
        }
        totalFrame++;
        // A dead player keeps counting frames but takes no action.
        if (playerController.isDead)
        {
            return;
        }

        //冲锋中
        if (totalFrame == nextAttackDirFrame && isNextAttakDir)
        {
            playerController.attack(Vector2.zero);
            // Clearing the flag lets findEnemy schedule a new charge.
            isNextAttakDir = false;
        }
        else if (totalFrame == realAttackFrame)
        {
            // A delayed attack from findEnemy fires on exactly its frame.
            playerController.attack(Vector2.zero);
        }
        else if (totalFrame > realAttackFrame && totalFrame > nextAttackDirFrame && totalFrame % 15 == 0)
        {
            // Decisions are skipped while the player is acting, and then the gold pickup and
            // digging calls below are skipped too.
            if (playerController.isActing())
            {
                return;
            }
            // The chain stops at the first helper that returns true; each helper sets the agent
            // destination or attacks by itself.
            if (isStop())
            {
                playerController.animator.SetFloat("Speed", 0);
                agent.Stop();
            }
            else if (aviodAttack())
            {
            }
            else if (hideToEnemy())
            {
                // After a flee destination is set, findEnemy still runs and may turn the player
                // and attack.
                findEnemy();
            }
            else if (findEnemy())
            {
            }
            else if (findGold())
            {
            }
            else
            {
                // Used only when no enemy and no free gold was found.
                agent.SetDestination(getRichestPlayerPos());
            }
            // Gold pickup and vault digging are tried after every decision.
            playerController.checkGoldDrop();
            playerController.digGoldHall();
        }
    }


    /// <summary>
    /// 是否需要停下
    /// </summary>
    /// <returns></returns>
    bool isStop()
    {
        // Only the low AI pauses, at most once per 150 frames; at aiLevel 3 the chance is 40%,
        // since the roll of 0 to 99 must be below 40.
        if (isLowAI)//低级ai
        {
            if (totalFrame - stopFrame > 150)
            {
                float tRate = UnityEngine.Random.Range(0, 100);
                if (tRate < 55 - aiLevel * 5)
                {
                    stopFrame = totalFrame;
                    return true;
                }
            }
        }
        return false;
    }

    public bool canAvoidPlayer()
    {
        // Avoidance is considered only at grade 2 or lower while holding at least 15% of
        // TOTAL_GOLD_HALL.
        int grade = gameController.getGrade(gameObject);
        if (grade <= 2 && playerController.GoldCount >= GameConst.TOTAL_GOLD_HALL * 0.15f)
        {
            // The 30% roll happens once and is kept until the condition fails; that reset to 0
            // makes the next qualifying call roll again.
            if (avoidPlayers == 0)
            {
                if (UnityEngine.Random.Range(0, 100) < 30)
                {
                    avoidPlayers = 1;
                }
                else
                {
                    avoidPlayers = 2;
                }
            }
        }
        else
        {
            avoidPlayers = 0;
        }
        if (avoidPlayers == 1)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// 躲避攻击
    /// </summary>
    /// <returns></returns>
    bool hideToEnemy()
    {
        if (canAvoidPlayer())
        {
            // The away vector is zero when no other player holds gold, and then no flee happens.
            Vector3 tPos = getHideEnemyVector(gameObject);
            if (agent.isActiveAndEnabled && tPos != Vector3.zero)
            {
                // A single gold holder 4 units east gives a unit vector west, so with Walkspeed 3
                // the target is 3 units west of here.
                agent.SetDestination(tPos * playerController.Walkspeed + transform.position);
                agent.Resume();
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 躲避击飞
    /// </summary>
    /// <returns></returns>
    bool aviodAttack()
    {
        // The low AI sometimes ignores bullets; at aiLevel 1 it skips the check 60% of the time.
        if (isLowAI && UnityEngine.Random.Range(0, 100) < 63 - aiLevel * 3)
        {
            return false;
        }
        //躲避子弹
        foreach (GameObject obj in GameContoller.bulletArr)
        {
            if (Vector3.Distance(obj.transform.position, transform.position) < GameConst.DISTANCE_AI_AVOID)
            {
                //子弹方向
                Vector3 tVelocity = obj.GetComponent<Rigidbody>().velocity;
                // Only horizontal velocity is cast, from height 1 at the bullet, so hitting this
                // player means it is in the bullet's path.
                Vector3 tDir = new Vector3(tVelocity.x, 0, tVelocity.z);

                Vector3 tCannonball = new Vector3(obj.transform.position.x, 1, obj.transform.position.z);

                RaycastHit tHit;
                if (Physics.Raycast(tCannonball, tDir, out tHit) && tHit.transform == transform)
                {                    
                    // Steps 5 units along the bullet's right axis; the first threatening bullet
                    // found decides.
                    agent.SetDestination(transform.position + obj.transform.right * 5);
                    agent.Resume();
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 找敌人
    /// </summary>
    bool findEnemy()
    {
        // A player with no gold never attacks.
        if (playerController.GoldCount <= 0)
        {
            return false;
        }
        // Vector3.zero from getEnemy means no target.
        Vector3 pos = getEnemy(gameObject);
        if (pos == Vector3.zero)
        {
            return false;
        }

        RaycastHit tHit;
        Vector3 tForward = pos - transform.position;
        Vector3 tOrigin = new Vector3(transform.position.x, 1f, transform.position.z);
        Physics.Raycast(tOrigin, tForward, out tHit);
        // If a non-Player collider is hit first, the target counts as blocked; a ray that hits
        // nothing counts as clear.
        if (Physics.Raycast(tOrigin, tForward, out tHit) && tHit.collider.tag != "Player")
        {
            return false;
        }

        transform.LookAt(pos);
        //低级ai有概率角度不对
        if (isLowAI && totalFrame - fightDirFalseFrame > 33 && UnityEngine.Random.Range(0, 100) <= 43 - aiLevel * 3)
        {
            fightDirFalseFrame = totalFrame;
            int fRandom = UnityEngine.Random.Range(30, 92);//随机偏移角度
            // The misaim adds 30 to 91 degrees of yaw; at aiLevel 1 it happens on about 41% of
            // eligible calls.
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + fRandom, transform.localEulerAngles.z);
        }
        //低级ai有概率冲锋
        if (isLowAI && !isNextAttakDir && fightDirFalseFrame != totalFrame && UnityEngine.Random.Range(0, 100) < 33 - aiLevel * 3 && playerController.GoldCount > 1
            && getEnemy(gameObject) != Vector3.zero)
        {

            // A charge stops movement, and Update attacks 15 frames later; it needs more than one
            // gold, a fresh getEnemy target and no misaim this frame.
            isNextAttakDir = true;
            nextAttackDirFrame = totalFrame + 15;
            playerController.animator.SetFloat("Speed", 0);
            agent.Stop();
        }


        // The low AI delays by 10 to 19 frames with a 30 to 49% chance, and other AI delay by 5 to
        // 14 frames with a 10 to 19% chance.
        int randomFrame = 0;
        //有概率延迟攻击
        if (isLowAI && UnityEngine.Random.Range(0, 100) < UnityEngine.Random.Range(30, 50))
        {
            randomFrame = UnityEngine.Random.Range(10, 20);
        }
        else if (!isLowAI && UnityEngine.Random.Range(0, 100) < UnityEngine.Random.Range(10, 20))
        {
            randomFrame = UnityEngine.Random.Range(5, 15);
        }
        // Attacks at once unless a delay was rolled; with a charge pending, it attacks now and
        // again on the charge frame.
        if (randomFrame == 0 || isNextAttakDir)
        {
            playerController.attack(Vector2.zero);
        }
        else
        {
            // Otherwise it stands still and leaves the attack to Update at realAttackFrame.
            realAttackFrame = totalFrame + randomFrame;
            playerController.animator.SetFloat("Speed", 0);
            agent.Stop();
        }
        // Returns true even when the attack is deferred, which ends Update's chain.
        return true;
    }
    /// <summary>
    /// 找金币
    /// </summary>
    bool findGold()
    {
        // Searches vault and dropped gold together; zero means nothing free was found.
        Vector3 tPos = getNearestGold(transform.position, "all");
        if (tPos == Vector3.zero)
        {
            return false;
        }
        agent.SetDestination(tPos);
        agent.Resume();
        return true;
    }
    /// <summary>
    /// 找金库金币
    /// </summary>
    bool findGoldHall()
    {
        // Limited to vault objects.
        Vector3 tPos = getNearestGold(transform.position, "goldHall");
        if (tPos == Vector3.zero)
        {
            return false;
        }
        agent.SetDestination(tPos);
        agent.Resume();
        return true;
    }
    /// <summary>
    /// 找掉落金币
    /// </summary>
    bool findGoldDrop()
    {
        // Limited to dropped gold.
        Vector3 tPos = getNearestGold(transform.position, "gold");
        if (tPos == Vector3.zero)
        {
            return false;
        }
        agent.SetDestination(tPos);
        agent.Resume();
        return true;
    }


    public Vector3 getHideEnemyVector(GameObject selfObject)
    {
        Vector3 tVector = Vector3.zero;
        foreach (GameObject obj in GameContoller.playerArr)
        {
            if (obj != selfObject)
            {
                if (obj.GetComponent<PlayerController>().GoldCount <= 0)
                {
                    continue;
                }
                // Each other player holding gold adds a unit vector pointing toward this player,
                // so near and far players weigh the same.
                float tDic = Vector3.Distance(obj.transform.position, selfObject.transform.position);
                tVector += (selfObject.transform.position - obj.transform.position) / tDic;
            }
        }
        // Flattened so the target stays on the ground plane.
        tVector.y = 0;
        return tVector;
    }


    /// <summary>
    /// 敌人位置 AI攻击时机
    /// </summary>
    public Vector3 getEnemy(GameObject selfObject)
    {
        GameObject enemy = null;
        // Each player gets a score compared with a random 20 to 99. When not poorer, the score is
        // TotalPoint plus the squared gold lead plus noise of -15 to 29 (point 10, lead 3 gives 19
        // plus noise). When poorer, it is TotalPoint squared plus the gap (point 5, gap 2 gives 27
        // plus noise), never below 0.
        int selfGold = selfObject.GetComponent<PlayerController>().GoldCount;
        int tOtherPoint, tOtherGold;
        foreach (GameObject obj in GameContoller.playerArr)
        {
            tOtherPoint = obj.GetComponent<PlayerController>().TotalPoint;
            tOtherGold = obj.GetComponent<PlayerController>().GoldCount;
            int tSelfNum;
            if (selfGold >= tOtherGold)
            {
                tSelfNum = Mathf.Max(0, tOtherPoint + (selfGold - tOtherGold) * (selfGold - tOtherGold) + UnityEngine.Random.Range(-15, 30));
            }
            else//打不过
            {
                tSelfNum = Mathf.Max(0, tOtherPoint * tOtherPoint - (selfGold - tOtherGold) + UnityEngine.Random.Range(-15, 30));

            }
            int tOtherNum = UnityEngine.Random.Range(20, 100);
            // A candidate must be another live player within DISTANCE_AI_ATTACK while this player
            // holds gold; the first passing one in playerArr order is taken.
            if (obj != selfObject && selfObject.GetComponent<PlayerController>().GoldCount > 0 && !obj.GetComponent<PlayerController>().isDead
                && Vector3.Distance(obj.transform.position, selfObject.transform.position) < GameConst.DISTANCE_AI_ATTACK)
            {

                // An AI latched to avoid players accepts any candidate whatever its score.
                if (tSelfNum > tOtherNum || selfObject.GetComponent<PlayerAIController>().canAvoidPlayer())
                {
                    enemy = obj;
                    break;
                }
            }
        }
        if (enemy == null)
        {
            return Vector3.zero;
        }
        return enemy.transform.position;
    }

    /// <summary>
    /// 最有钱角色的位置
    /// </summary>
    public Vector3 getRichestPlayerPos()
    {
        // Targets the last element of sortPlayer's list.
        ArrayList playerList = gameController.GetComponent<GameContoller>().sortPlayer();
        GameObject enemy = (GameObject)playerList[playerList.Count - 1];
        return enemy.transform.position;
    }

    /// <summary>
    /// 距离自己最近的金币
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Vector3 getNearestGold(Vector3 pos, string type)
    {
        // type picks dropped gold ("gold"), vault gold ("goldHall") or both ("all"); any other
        // string searches nothing and returns zero.
        GameObject goldObject = null;
        ArrayList tList = new ArrayList();
        if (type == "gold")
        {
            tList = GameContoller.goldArr;
        }
        else if (type == "goldHall")
        {
            tList = GameContoller.goldHallArr;
        }
        else if (type == "all")
        {
            ArrayList tListBack = (ArrayList)GameContoller.goldHallArr.Clone();
            foreach (GameObject obj in GameContoller.goldHallArr)
            {
                tList.Add(obj);
            }
            foreach (GameObject obj in GameContoller.goldArr)
            {
                tList.Add(obj);
            }
        }
        foreach (GameObject obj in tList)
        {
            // The first candidate passes the same busy check as the nearer ones.
            if (goldObject == null || Vector3.Distance(pos, obj.transform.position) < Vector3.Distance(pos, goldObject.transform.position))
            {
                // An object can replace the pick only if it is a drop not being checked or a vault
                // not being dug; objects with neither component are never picked.
                if (obj.GetComponent<GoldDropController>() != null && !obj.GetComponent<GoldDropController>().IsChecking)
                {
                    goldObject = obj;
                }
                else if (obj.GetComponent<GoldHallController>() != null && !obj.GetComponent<GoldHallController>().IsDigging)
                {
                    goldObject = obj;
                }
            }
        }
        tList = null;
        if (goldObject == null)
        {
            return Vector3.zero;
        }
        return goldObject.transform.position;
    }
}
