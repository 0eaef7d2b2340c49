/*
 * Drives one miner in the arena: either the local player (isSelf), steered by the on-screen
 * joystick or by tap-to-move, or another miner moved through its NavMeshAgent. GoldCount is the
 * hub of the class: its setter refreshes the lantern light, the name and HUD text, walk speed,
 * score, bag model and the number of pieces a throw fires, so every pickup, dig, throw and drop
 * goes through it. Each frame Update picks up nearby dropped gold and looks for a gold hall in
 * front to claim and dig. Digging ends in playDigEffect and stopDig; throwing ends in doShoot,
 * which schedules attackEnd and createHall with Invoke. Hits go through goDeadWay, which either
 * kills the miner via goDead (all gold scattered, respawn started) or makes it drop five gold, and
 * tells the server when the local miner is involved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using PigeonCoopToolkit.Effects.Trails;
using Assets.Scripts;
using Assets.Scripts.tool;
using Assets.Scripts.manager;
using DataBase;
using Assets;
using Assets.tool;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// Base walk speed. The GoldCount setter rewrites it so it falls as gold grows, and the
	/// Walkspeed getter ignores it while the buff manager's IsJiaSu is on.
	/// </summary>
	float walkspeed = GameConst.INIT_MOVE_SPEED;

	public Animator animator;
	private AnimatorStateInfo animatorState;
	private RuntimeAnimatorController animatorController;

	/// <summary>
	/// Cap for RotateTowards in FixedUpdate; with Unity's default fixed step of 0.02 s, the miner
	/// turns at most 20 degrees per physics step.
	/// </summary>
	float rotationDegreePerSecond = 1000f;
	/// <summary>
	/// True for the miner this client controls; gates input handling, HUD updates, the audio
	/// listener and the server messages.
	/// </summary>
	public bool isSelf = true;

	private bool isAttacking = false;
	private bool isPreAttack = false;
	private bool isDigging = false;
	private bool isHurting = false;

	/// <summary>
	/// Yaw step in degrees between the pieces of one throw in doShoot.
	/// </summary>
	int shootAnger = GameConst.INIT_SHOOT_ANGER;

	/// <summary>
	/// Pickup radius for dropped gold, checked in checkGoldDrop.
	/// </summary>
	float goldCheckDistance = 1f;
	/// <summary>
	/// Half-width of the square around the miner where dropped gold is scattered, so drops land
	/// within ±4 on x and z.
	/// </summary>
	float deadGoldDistance = 4f;
	/// <summary>
	/// A gold hall can be claimed only within this distance and with less than goldHallCheckAnage
	/// degrees between the miner's facing and the hall.
	/// </summary>
	float goldHallCheckDistance = 2f;
	float goldHallCheckAnage = 80;

	/// <summary>
	/// Gold carried, which is also the ammunition; the GoldCount setter is the path that keeps all
	/// dependent state in step.
	/// </summary>
	int goldCount = GameConst.INIT_BULLET_COUNT;

	private int killCount = 0;
	private int totalPoint = 0;

	public bool isDead = false;

	public GameObject[] characters;
	public int currentChar = 0;
	/// <summary>
	/// Gold-in-hand object, toggled against dwarfWeapon (the hoe) by gotoState.
	/// </summary>
	GameObject goleWeapon;
	GameObject dwarfWeapon;
	Quaternion nameOriQue;
	Vector3 nameOriPos;

	/// <summary>
	/// 0 means no hall is targeted, 1 means a hall is claimed; with joystick control it picks which
	/// of AttackBtn and DigBtn is active.
	/// </summary>
	private int playerState = 0;

	string playerName = GameConst.MY_NAME;

	[HideInInspector]
	GameObject curGoldHall;
	GameObject curClickGoldHall;

	Vector2 vet2ZERO = Vector2.zero;

	AnimationClip throwClip;
	AnimationClip digClip;

	GameObject bagSkin;
	GameObject lightShadow;
	string bagModel = "bag_A";
	/// <summary>
	/// Bag size level (0 to 4) currently loaded, so the GoldCount setter reloads the bag model only
	/// when the level changes.
	/// </summary>
	int bagState = 0;
	Transform bagTran;

	public NavMeshAgent agent;
	BuffManagerController buffManager;

	GameObject buffPoint;
	GameContoller gameController;

	GameObject crown;

	private ReliveController reliveCon;

	SkinnedMeshRenderer matAp;
	Material matNomal;
	Material matTransparent;

	/// <summary>
	/// Share of the gold slowdown the worn bag cancels, from the bag's SpeedCutRes percent (e.g. 40
	/// gives 0.4); 0 when no bag is worn.
	/// </summary>
	float bagSpeedCutRes;

	/// <summary>
	/// Throw-force bonus from the weapon's PickRate percent; e.g. 20 gives 0.2, so doShoot applies
	/// 1.2 times the force.
	/// </summary>
	float weaponRate;

	Transform shootPoint;

	/// <summary>
	/// Model name of the equipped weapon; doShoot maps it to the projectile prefab.
	/// </summary>
	string armsTypeName;

	/// <summary>
	/// Pieces fired per throw: 0 with no gold, otherwise bag level + 1, so 1 to 5.
	/// </summary>
	private int muchBullet = 0;

	/// <summary>
	/// While true, FixedUpdate leaves the agent's speed and walk animation untouched; agentTarget
	/// clears it.
	/// </summary>
	private bool isForceStop;

	void Start()
	{

		// If no scene object is named GameController or BuffPoint, or the prefab lacks a Crown
		// child, the chained calls here throw.
		buffManager = GetComponent<BuffManagerController>();
		agent = GetComponent<NavMeshAgent>();
		buffPoint = GameObject.Find("BuffPoint");
		gameController = GameObject.Find("GameController").GetComponent<GameContoller>();
		crown = transform.Find("Crown").gameObject;
		if (isSelf)
		{
			// Only the local miner listens, so a single AudioListener is active in the scene.
			gameObject.GetComponent<AudioListener>().enabled = true;
			Debug.Log("playerContrull init");
		}
		// initWearInfo also resets state, score and gold, and it must finish before anything
		// touches animator, the weapons or bagTran.
		initWearInfo();
	}

	/// <summary>
	/// Rebuilds the visible miner from PlayerData's worn items, falling back to default models when
	/// there is no data or a slot holds 0, then caches the bones and parts the rest of the class
	/// uses.
	/// </summary>
	public void initWearInfo()
	{
		Transform modelTran = transform.Find("Model");
		// Clearing the Model node first keeps repeated calls from stacking models.
		Tool.removeAllChild(modelTran);
		string modelName = string.Empty;
		if (PlayerData != null && PlayerData.wearDic[com.obrerio.miner.pbm.PropType.ROLE_MODEL] != 0)
		{
			modelName = Assets.tool.PropTool.getConfigByPropid("propMod", PlayerData.wearDic[com.obrerio.miner.pbm.PropType.ROLE_MODEL]);
		}
		else
		{
			modelName = "model_A";
		}
		GameObject model = Tool.getObjectResource("Store/" + modelName + "_Fight", modelTran);
		model.transform.localPosition = new Vector3(0, 0, 0);
		model.transform.localEulerAngles = Vector3.zero;
		model.transform.localScale = new Vector3(1, 1, 1);
		// Every fight model prefab must contain these bone paths; a missing one makes Find return
		// null and the .gameObject access throw.
		dwarfWeapon = model.transform.Find("Hip/Spine/Ribcage/Arm_Upper_R/Arm_Lower_R/Hand_R/Hand__End_R/dwarf_hoe").gameObject;
		goleWeapon = model.transform.Find("Hip/Spine/Ribcage/Arm_Upper_R/Arm_Lower_R/Hand_R/Hand__End_R/Gold").gameObject;
		shootPoint = model.transform.Find("Hip/Spine/Ribcage/Arm_Upper_R/Arm_Lower_R/Hand_R/shootpoint");
		bagTran = model.transform.Find("Hip/Spine/Ribcage");
		matAp = model.transform.Find("Engineer").gameObject.GetComponent<SkinnedMeshRenderer>();

		animator = model.GetComponent<Animator>();

		string weaponName = string.Empty;
		if (PlayerData != null && PlayerData.wearDic[com.obrerio.miner.pbm.PropType.WEAPON] != 0)
		{
			weaponRate = Weapon.getBySid(PlayerData.wearDic[com.obrerio.miner.pbm.PropType.WEAPON]).PickRate / 100f;
			weaponName = Assets.tool.PropTool.getConfigByPropid("propMod", PlayerData.wearDic[com.obrerio.miner.pbm.PropType.WEAPON]);
		}
		else
		{
			weaponRate = 0;
			weaponName = "weapon_A";
		}
		// The weapon prefab is cloned under the hoe bone after its old children are removed, so
		// re-equipping replaces rather than adds.
		GameObject modelWeapon = (GameObject)Resources.Load("Store/" + weaponName);
		armsTypeName = weaponName;

		Transform wearWeapon = dwarfWeapon.transform;
		Tool.removeAllChild(wearWeapon);
		GameObject weaponObj = GameObject.Instantiate(modelWeapon, wearWeapon);
		weaponObj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		weaponObj.transform.localPosition = new Vector3(0, 0, 0);
		weaponObj.transform.localScale = new Vector3(1f, 1f, 1f);

		if (PlayerData != null && PlayerData.wearDic[com.obrerio.miner.pbm.PropType.LANTERN] != 0)
		{
			GameObject ShotLight = transform.Find("ShotLight").gameObject;
			Tool.removeAllChild(ShotLight.transform);
			GameObject modelLantern = Tool.getObjectResource("Store/" + Assets.tool.PropTool.getConfigByPropid("propMod", PlayerData.wearDic[com.obrerio.miner.pbm.PropType.LANTERN]), ShotLight.transform);
			modelLantern.transform.localEulerAngles = new Vector3(0, 0, 0);
			modelLantern.transform.localPosition = new Vector3(0, 0, 0);
			modelLantern.transform.localScale = new Vector3(1f, 1f, 1f);
		}

		// Only the bag name and speed factor are stored here; the bag model itself is built by the
		// GoldCount setter at the end.
		if (PlayerData != null && PlayerData.wearDic[com.obrerio.miner.pbm.PropType.BAG] != 0)
		{
			bagModel = Assets.tool.PropTool.getConfigByPropid("propMod", PlayerData.wearDic[com.obrerio.miner.pbm.PropType.BAG]);
			bagSpeedCutRes = Bag.getBySid(PlayerData.wearDic[com.obrerio.miner.pbm.PropType.BAG]).SpeedCutRes / 100f;
		}
		else
		{
			bagModel = "bag_A";
			bagSpeedCutRes = 0;
		}

		// Starts with the hoe in hand and the crown hidden.
		gotoState();
		setCrown(false);


		PlayerState = 0;
		KillCount = 0;
		TotalPoint = 0;

		// Assigned last because the setter builds the bag, light and HUD for the starting gold and
		// needs bagTran and bagModel from above.
		GoldCount = GameConst.INIT_BULLET_COUNT;
	}

	//refresh light, gold count and name text
	public void updateNameAndGold()
	{
		// After game over the display freezes at its final values.
		if (GameContoller.isGameover)
		{
			return;
		}

		if (this.GoldCount < 0)
		{
			Debug.Log("GoldCount < 0");
		}

		//LightSphere
		GameObject shotLight = transform.Find("ShotLight").gameObject;
		// The light cone shows only for the local miner and widens in steps of 5 gold: 1-4 gives x
		// scale 2, 5-9 gives 3, 10-14 gives 5, 15-19 gives 7, 20 or more gives 9; zero gold leaves
		// it off. E.g. 12 gold gives scale 5.
		shotLight.SetActive(false);
		if (isSelf && goldCount > 0 && goldCount < 5)
		{
			shotLight.SetActive(true);
			shotLight.transform.localScale = new Vector3(2, 10, 0);
		}
		else if (isSelf && goldCount >= 5 && goldCount < 10)
		{
			shotLight.SetActive(true);
			shotLight.transform.localScale = new Vector3(3, 10, 0);
		}
		else if (isSelf && goldCount >= 10 && goldCount < 15)
		{
			shotLight.SetActive(true);
			shotLight.transform.localScale = new Vector3(5, 10, 0);
		}
		else if (isSelf && goldCount >= 15 && goldCount < 20)
		{
			shotLight.SetActive(true);
			shotLight.transform.localScale = new Vector3(7, 10, 0);
		}
		else if (isSelf && goldCount >= 20)
		{
			shotLight.SetActive(true);
			shotLight.transform.localScale = new Vector3(9, 10, 0);
		}
		else
		{
			shotLight.SetActive(false);
		}

		// The local miner's count goes to the HUD with its pulse animation; other miners get a
		// floating name with gold, hidden on map com_3.
		if (isSelf)
		{
			transform.Find("OtherName").gameObject.SetActive(false);
			GameObject.Find("EasyTouchControlsCanvas/GoldCount").GetComponent<UnityEngine.UI.Text>().text = GoldCount.ToString();
			GameObject.Find("EasyTouchControlsCanvas/GoldCount").GetComponent<Animation>().Play();
		}
		//Name and Gold
		else if (GameConfig.mapName == "com_3")
		{
			transform.Find("OtherName").gameObject.SetActive(false);
		}
		else
		{
			// TextMesh rich text colours the count, and the shadow repeats the text uncoloured.
			// The country flag is reloaded on each call from Country/ plus PlayerData.country, so
			// PlayerData must be set for other miners.
			transform.Find("OtherName/NameText").gameObject.GetComponent<TextMesh>().text = PlayerName + "\n" + "<color=#ffeb63>" + goldCount + "</color>" + "  Gold";
			transform.Find("OtherName/NameShadow").gameObject.GetComponent<TextMesh>().text = PlayerName + "\n" + goldCount + "  Gold";
			Tool.removeAllChild(transform.Find("OtherName/Quad"));
			Tool.getObjectResource("Country/" + PlayerData.country, transform.Find("OtherName/Quad"));
		}
	}

	public void setCrown(bool value)
	{
		// Ignored after game over, so the crown keeps its last state at the end.
		if (GameContoller.isGameover)
		{
			return;
		}

		if (this.crown != null)
		{
			this.crown.SetActive(value);
		}

	}

	/// <summary>
	/// Setting gold clamps it at zero, then updates the display, walk speed, score, per-throw count
	/// and bag level, in that order.
	/// </summary>
	public int GoldCount
	{
		get { return this.goldCount; }
		set
		{
			if (value <= 0)
			{
				value = 0;
			}
			goldCount = value;
			this.updateNameAndGold();
			// Speed is INIT_MOVE_SPEED / (1 + INIT_SPEED_DOWN * (1 - bagSpeedCutRes) * gold). With
			// a bag cancelling 0.5, 10 gold adds INIT_SPEED_DOWN * 5 to the divisor, half the
			// slowdown it would add with no bag.
			this.Walkspeed = GameConst.INIT_MOVE_SPEED / (1 + GameConst.INIT_SPEED_DOWN * (1 - this.bagSpeedCutRes) * goldCount);
			this.updataTotalPoint();
			GameObject objBag = null;
			int tempLevel;
			// Levels step every 5 gold: 0-4 gives 0, 5-9 gives 1, 10-14 gives 2, 15-19 gives 3, 20
			// or more gives 4.
			if (goldCount <= 4)
			{
				tempLevel = 0;
			}
			else if (goldCount <= 9)
			{
				tempLevel = 1;
			}
			else if (goldCount <= 14)
			{
				tempLevel = 2;
			}
			else if (goldCount <= 19)
			{
				tempLevel = 3;
			}
			else
			{
				tempLevel = 4;
			}

			// E.g. 7 gold is level 1, so a throw fires 2 pieces; 0 gold fires none.
			MuchBullet = (goldCount == 0) ? 0 : (tempLevel + 1);

			// Rebuilds the bag when the level changes, and also on every change while at level 0;
			// the resource name is bagModel, an underscore and the level, e.g. bag_A_2.
			if (tempLevel == 0 || tempLevel != bagState)
			{
				objBag = Resources.Load("Store/" + bagModel + "_" + tempLevel) as GameObject;

				bagState = tempLevel;
				Destroy(this.bagSkin);
				this.bagSkin = Instantiate(objBag);
				// The Ribcage bone is moved to world origin with no rotation, so the bag's prefab
				// position, kept in world space by the parent assignment, becomes its offset from
				// the bone; the animator then carries the bone and bag back into pose.
				this.bagTran.transform.rotation = new Quaternion(0, 0, 0, 1);
				this.bagTran.transform.position = new Vector3(0, 0, 0);
				this.bagSkin.transform.parent = this.bagTran;

				if (isSelf)
				{
					// Only the local miner gets the ground shadow effect, swapped for the variant
					// matching the bag level.
					GameObject lightShadowPre = Resources.Load("Effect/LightShadow" + bagState) as GameObject;
					Destroy(this.lightShadow);
					Transform lightShadowTran = transform.Find("LightShadow");
					this.lightShadow = Instantiate(lightShadowPre, lightShadowTran);
					this.lightShadow.transform.localPosition = Vector3.zero;
				}
			}
		}
	}

	/// <summary>
	/// Drives the five GoldIcon images on the throw button: all are hidden, then the first
	/// muchBullet are shown. When the count rises, the first newly lit icon plays its animation,
	/// e.g. going from 2 to 3 plays GoldIcon3.
	/// </summary>
	public int MuchBullet
	{
		get { return this.muchBullet; }
		set
		{
			int oldMuchBullet = this.muchBullet;
			this.muchBullet = value;
			if (isSelf)
			{
				// The stored value still changes after game over; only the HUD stops updating.
				if (GameContoller.isGameover)
				{
					return;
				}
				for (int i = 0; i < 5; i++)
				{
					GameObject.Find("EasyTouchControlsCanvas/ShotGun/GoldIcon" + (i + 1)).GetComponent<UnityEngine.UI.Image>().enabled = false;
				}

				for (int i = 0; i < muchBullet; i++)
				{
					GameObject.Find("EasyTouchControlsCanvas/ShotGun/GoldIcon" + (i + 1)).GetComponent<UnityEngine.UI.Image>().enabled = true;
				}

				if (oldMuchBullet < value)
				{
					GameObject.Find("EasyTouchControlsCanvas/ShotGun/GoldIcon" + (oldMuchBullet + 1)).GetComponent<Animation>().Play();
				}
			}
		}
	}
	private PlayerData playerData;

	internal PlayerData PlayerData
	{
		get { return playerData; }
		set
		{
			playerData = value;
		}
	}

	public string PlayerName
	{
		// Empty when no PlayerData is assigned.
		get { return playerData == null ? string.Empty : playerData.roleName; }
	}

	public bool IsHurting
	{
		get { return this.isHurting; }
		set
		{
		}
	}

	/// <summary>
	/// Ends the hurt state: cancels any pending invoke of itself and clears the body's emission
	/// colour.
	/// </summary>
	private void setHurtFalse()
	{
		CancelInvoke("setHurtFalse");
		this.isHurting = false;
		matAp.materials[0].SetColor("_EmissionColor", new Color(0, 0, 0));
	}

	/// <summary>
	/// Setting true starts the attack flag and animation at once. Setting false stops the animation
	/// at once but clears the flag only 0.1 s later through setIsAttack, so isActing stays true
	/// briefly and blocks movement and a new attack in that window.
	/// </summary>
	public bool IsAttacking
	{
		get { return this.isAttacking; }
		set
		{
			if (value)
			{
				this.isAttacking = value;
				animator.SetInteger("Attack", 1);
			}
			else
			{
				Invoke("setIsAttack", 0.1f);
				animator.SetInteger("Attack", 0);
			}
		}
	}

	private void setIsAttack()
	{
		isAttacking = false;
	}

	/// <summary>
	/// Under joystick control (contolType 1) only one action button is active: state 0 enables
	/// AttackBtn, state 1 enables DigBtn.
	/// </summary>
	public int PlayerState
	{
		get { return this.playerState; }
		set
		{
			this.playerState = value;
			if (isSelf && GameConfig.contolType == 1)
			{

				if (this.playerState == 0)
				{
					GameObject.Find("AttackBtn").GetComponent<ETCButton>().activated = true;
					GameObject.Find("DigBtn").GetComponent<ETCButton>().activated = false;
				}
				else if (this.playerState == 1)
				{
					GameObject.Find("AttackBtn").GetComponent<ETCButton>().activated = false;
					GameObject.Find("DigBtn").GetComponent<ETCButton>().activated = true;
				}
			}
		}
	}

	/// <summary>
	/// Mirrors the flag into the animator's Dig integer.
	/// </summary>
	public bool IsDigging
	{
		get { return this.isDigging; }
		set
		{
			this.isDigging = value;
			if (value)
			{
				animator.SetInteger("Dig", 1);
			}
			else
			{
				animator.SetInteger("Dig", 0);
			}
		}
	}

	/// <summary>
	/// While IsJiaSu is on the speed is a flat 1.5 times the base, ignoring the gold slowdown.
	/// </summary>
	public float Walkspeed
	{
		get
		{
			if (this.buffManager.IsJiaSu)
			{
				return GameConst.INIT_MOVE_SPEED * 1.5f;
			}
			else
			{
				return this.walkspeed;
			}
		}
		set { this.walkspeed = value; }
	}

	public int KillCount
	{
		get { return this.killCount; }
		set
		{
			this.killCount = value;
			this.updataTotalPoint();
		}
	}

	public int TotalPoint
	{
		get { return this.totalPoint; }
		set { this.totalPoint = value; }
	}

	/// <summary>
	/// Score is gold * TOTALPOINT_PERSENT_GOLD + kills * TOTALPOINT_PERSENT_KILL, truncated to int,
	/// then gameController.updateGarade is called; skipped after game over, so the score freezes.
	/// </summary>
	private void updataTotalPoint()
	{
		if (GameContoller.isGameover)
		{
			return;
		}

		this.TotalPoint = (int)(this.GoldCount * GameConst.TOTALPOINT_PERSENT_GOLD + this.KillCount * GameConst.TOTALPOINT_PERSENT_KILL);
		if (gameController != null)
		{
			gameController.updateGarade();
		}
	}

	/// <summary>
	/// 0 shows the hoe, 1 the gold in hand, -1 neither; other values change nothing.
	/// </summary>
	public void gotoState(int type = 0)
	{
		if (type == 0)
		{
			dwarfWeapon.SetActive(true);
			goleWeapon.SetActive(false);
		}
		else if (type == 1)
		{
			dwarfWeapon.SetActive(false);
			goleWeapon.SetActive(true);
		}
		else if (type == -1)
		{
			dwarfWeapon.SetActive(false);
			goleWeapon.SetActive(false);
		}
	}

	public bool isActing()
	{
		return this.IsAttacking || this.IsDigging;
	}

	/// <summary>
	/// Two movement paths: the local miner under joystick control is moved through its Rigidbody,
	/// while other miners and the tap-controlled local miner move through the NavMeshAgent.
	/// </summary>
	void FixedUpdate()
	{
		float speed;
		if (animator != null && animator.isInitialized && !isDead && isSelf
			&& GameConfig.contolType == 1)
		{
			float horizontal = ETCInput.GetAxis("Horizontal");
			float vertical = ETCInput.GetAxis("Vertical");

			Vector3 targetDir = new Vector3(horizontal, 0, vertical);
			// Normalising only above length 1 keeps diagonal input from exceeding unit length.
			if (targetDir.sqrMagnitude > 1.0) targetDir.Normalize();

			if (targetDir != Vector3.zero && !isActing())
			{
				speed = 1.0f;
			}
			else
			{
				speed = 0.0f;
			}

			// rotate
			if (targetDir != Vector3.zero && !isActing())
			{
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(targetDir, Vector3.up), rotationDegreePerSecond * Time.deltaTime);
			}

			// walk
			GetComponent<Rigidbody>().velocity = transform.forward * speed * Walkspeed;

			// animator
			animator.SetFloat("Speed", speed);
		}

		if (animator != null)
		{
			// Agent-driven miners have their Rigidbody velocity zeroed so only the agent moves
			// them, and the walk animation is reset before it is set again below.
			if (!isSelf || (isSelf && GameConfig.contolType == 2))
			{
				if (!isDead)
				{
					if (!animator.isInitialized)
					{
						return;
					}
					GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
					animator.SetFloat("Speed", 0);

					// While attacking or digging speed is 0, so the agent's speed becomes 0 and it
					// halts without losing its path.
					if (!isActing())
						speed = 1.0f;
					else
						speed = 0.0f;

					// Walk animation and agent speed are set only while a path remains longer than
					// 0.1 units.
					if (!isForceStop && agent.hasPath && agent.remainingDistance > 0.1f)
					{

						agent.speed = Walkspeed * speed;
						animator.SetFloat("Speed", 1.0f * speed);
					}
				}
			}
		}
	}

	void Update()
	{
		if (GameContoller.isGameover)
		{
			return;
		}

		if (isSelf && !this.isDead)
		{
			if (Input.GetKeyDown("r"))
			{
				IsHurting = true;
			}

			// Only the local miner picks up gold and looks for halls from here.
			checkGoldDrop();
			digGoldHall();
		}

		//buff
		if (Vector3.Distance(this.buffPoint.transform.position, this.transform.position) <= 2 && !this.isDead)
		{
			this.buffPoint.transform.position = new Vector3(0, -50, 0);
			this.buffManager.EnergyLevel = 5;
		}

	}

	/// <summary>
	/// Keeps or claims a gold hall to dig. A held hall stays while it is under 2 units away and
	/// less than 80 degrees off the facing; e.g. at 1.5 units and 60 degrees it stays, at 90
	/// degrees it is released. Otherwise the first unclaimed hall in range is claimed. Returns true
	/// only when a non-local miner claims a new hall; every other path returns false.
	/// </summary>
	public bool digGoldHall()
	{
		bool isFind = false;
		if (this.curGoldHall != null)
		{
			float hallDistance = Vector3.Distance(this.curGoldHall.transform.position, this.transform.position);
			Vector3 ghVector = this.curGoldHall.transform.position - this.transform.position;
			Vector3 viewVector = this.transform.forward;
			float viewAngle = Vector3.Angle(ghVector, viewVector);
			if (hallDistance < this.goldHallCheckDistance && viewAngle < this.goldHallCheckAnage)
			{
				isFind = true;
				// Tap-controlled local miners and other miners dig automatically; under joystick
				// control the DigBtn starts the dig.
				if (isSelf && GameConfig.contolType == 2 || !isSelf)
				{
					dig();
				}
			}
			else
			{
				isFind = false;
				this.curGoldHall.GetComponent<GoldHallController>().IsDigging = false;
			}
		}

		if (!isFind)
		{
			// All markers are hidden before the search so that only a newly claimed hall shows its
			// Sigo marker.
			if (isSelf)
			{
				foreach (GameObject item in GameContoller.goldHallArr)
				{
					item.transform.Find("Sigo").gameObject.SetActive(false);
				}
			}
			for (int index = 0; index < GameContoller.goldHallArr.Count; index++)
			{
				GameObject goldHall = (GameObject)GameContoller.goldHallArr[index];
				if (goldHall.GetComponent<GoldHallController>().IsDigging)
				{
					continue;
				}
				float hallDistance = Vector3.Distance(goldHall.transform.position, this.transform.position);

				Vector3 ghVector = goldHall.transform.position - this.transform.position;
				Vector3 viewVector = this.transform.forward;
				float viewAngle = Vector3.Angle(ghVector, viewVector);
				if (hallDistance < this.goldHallCheckDistance && viewAngle < this.goldHallCheckAnage)
				{
					curGoldHall = goldHall;
					isFind = true;
					goldHall.GetComponent<GoldHallController>().IsDigging = true;
					if (isSelf)
					{
						PlayerState = 1;
						goldHall.transform.Find("Sigo").gameObject.SetActive(true);
						if (GameConfig.contolType == 2)
						{
							dig();
						}
					}
					else
					{
						dig();
						return true;
					}
					break;
				}
			}
			if (!isFind)
			{
				PlayerState = 0;
				this.curGoldHall = null;
				return false;//nofind
			}
		}

		return false;
	}

	/// <summary>
	/// Collects every dropped gold within 1 unit, marking each IsChecking so other miners skip it,
	/// then removes and counts them in a second pass, since removing during the indexed loop would
	/// skip entries. Returns whether anything was picked up.
	/// </summary>
	public bool checkGoldDrop()
	{
		ArrayList removeGold = new ArrayList();
		for (int i = 0; i < GameContoller.goldArr.Count; i++)
		{
			GameObject goldExp = (GameObject)GameContoller.goldArr[i];
			if (goldExp.gameObject.GetComponent<GoldDropController>().IsChecking)
			{
				continue;
			}
			if (Vector3.Distance(goldExp.transform.position, this.transform.position) < goldCheckDistance)
			{
				goldExp.gameObject.GetComponent<GoldDropController>().IsChecking = true;
				removeGold.Add(goldExp);
			}
		}
		if (removeGold.Count == 0) return false;
		foreach (GameObject gold in removeGold)
		{
			GameContoller.goldArr.Remove(gold);
			Destroy(gold);
			// Each pickup runs the full GoldCount setter.
			this.GoldCount++;
		}

		if (isSelf)
		{
			// The notice sees only the final count, so a milestone shows only when a pickup lands
			// exactly on it.
			getGoldNotice();
		}

		removeGold.Clear();
		return true;
	}

	/// <summary>
	/// Starts digging only with a claimed hall and no attack or dig running; the local miner's
	/// agent path is cleared so tap-moving stops.
	/// </summary>
	public void dig()
	{
		if (this.curGoldHall != null
			&& !this.isActing())
		{
			this.IsDigging = true;
			if (isSelf && agent.isActiveAndEnabled)
				agent.ResetPath();
		}
	}

	/// <summary>
	/// Throws only when idle, alive and carrying gold: stops the agent, puts gold in hand and
	/// starts the attack animation. dir is read on the ground plane (x, then z), so the miner turns
	/// only around y; e.g. dir (0, 1) faces +z.
	/// </summary>
	public void attack(Vector2 dir = default(Vector2))
	{
		// face to target
		// shoot

		if (!this.isActing() && this.goldCount > 0 && !isDead)
		{
			agent.Stop();
			this.gotoState(1);
			this.IsAttacking = true;
			if (dir != Vector2.zero)
			{
				transform.LookAt(new Vector3(transform.position.x + dir.x, transform.position.y, transform.position.z + dir.y));
			}

		}
		// The no-gold notice shows for the local miner when it is idle with zero gold.
		if (isSelf && !this.IsAttacking && !this.IsDigging && this.goldCount == 0)
		{
			//提示 没金币啦
			Tool.redNotice("No gold,Dig out!!", 2f, true);
		}

	}

	/// <summary>
	/// Restores the hoe; the attack flag clears 0.1 s later through IsAttacking.
	/// </summary>
	public void attackEnd()
	{
		this.gotoState(0);
		this.IsAttacking = false;
	}

	/// <summary>
	/// Fires MuchBullet pieces in a fan and does nothing if GoldCount is below that count.
	/// </summary>
	public void doShoot()
	{
		if (GoldCount < MuchBullet)
		{
			return;
		}

		ArrayList bulletA = new ArrayList();
		int gcount = MuchBullet;
		string weaponPath = string.Empty;
		// The weapon model name picks the projectile prefab; an unlisted name fires nothing, but
		// the steps after the loop still run.
		switch (armsTypeName)
		{
			case "weapon_A":
				weaponPath = "Gold";
				break;
			case "weapon_B":
				weaponPath = "FireGold";
				break;
			case "weapon_C":
				weaponPath = "GoldBoom";
				break;
			default:
				break;
		}

		if (weaponPath != string.Empty)
		{
			for (int i = 0; i < gcount; i++)
			{
				GameObject objGold = Instantiate(Resources.Load(weaponPath),
					shootPoint.transform.position, this.transform.rotation) as GameObject;
				bulletA.Add(objGold);
				objGold.transform.localPosition = this.transform.position + new Vector3(0, 1.8f, 0);
				GameContoller.bulletArr.Add(objGold);

				// Each new piece ignores collisions with the pieces already fired in this throw
				// and with the thrower's own capsule.
				foreach (GameObject b in bulletA)
				{
					Physics.IgnoreCollision(b.GetComponent<SphereCollider>(), objGold.GetComponent<SphereCollider>());
				}

				Physics.IgnoreCollision(this.gameObject.GetComponent<CapsuleCollider>(), objGold.GetComponent<SphereCollider>());

				objGold.GetComponent<BulletController>().HitPlayer = this.gameObject;
				objGold.GetComponent<BulletController>().bulletTypeName = weaponPath;
				shootPoint.rotation = this.transform.rotation;
				// The aim is reset to the facing, pitched 20 degrees up, then yawed by k *
				// shootAnger, where integer math gives k = 0, 1, -1, 2, -2 for i = 0 to 4. An odd
				// count centres on the facing (3 pieces: 0, +a, -a); an even count adds -5
				// degrees, so 2 pieces aim at -5 and a - 5.
				if (gcount % 2 != 0)
				{
					shootPoint.transform.Rotate(-20, ((-1 * (i % 2 == 0 ? 1 : -1) * (i + 1) / 2) * shootAnger), 0);
				}
				else
				{
					shootPoint.transform.Rotate(-20, ((-5 + (-1 * (i % 2 == 0 ? 1 : -1) * (i + 1) / 2) * shootAnger)), 0);
				}

				float throwFoce;
				// While QiangLiTime is above 0 the throw force is 1.2 times the base, and the
				// weapon bonus multiplies it again by 1 + weaponRate.
				if (this.buffManager.QiangLiTime > 0)
				{
					throwFoce = GameConst.INIT_THROW_FOCE * 1.2f;
				}
				else
				{
					throwFoce = GameConst.INIT_THROW_FOCE;
				}
				objGold.GetComponent<Rigidbody>().AddForce(shootPoint.transform.forward * throwFoce * (1 + this.weaponRate));
			}
		}

		// The throw takes one gold through the setter, which then recomputes MuchBullet for the
		// next throw.
		GoldCount = GoldCount - 1;

		// 1.5 s later the game controller is asked to create one new gold hall.
		Invoke("createHall", 1.5f);

		bulletA.Clear();

		// Both hand objects stay hidden until attackEnd restores the hoe 0.15 s later.
		gotoState(-1);

		// QiangLiTime counts throws, dropping by one on each.
		if (this.buffManager.QiangLiTime > 0)
		{
			this.buffManager.QiangLiTime--;
		}
		Invoke("attackEnd", 0.15f);
	}

	private void createHall()
	{
		gameController.createGoldHall(1);
	}

	/// <summary>
	/// Spawns the map's dig effect at the claimed hall, and stopDig finishes 0.1 s later. With no
	/// hall it only ends the dig animation, and no gold is given.
	/// </summary>
	public void playDigEffect()
	{
		bool isdigged = false;
		if (this.curGoldHall != null && this.gameObject != null)
		{
			GameObject digFire = Resources.Load("MapItem/" + GameConfig.mapName + "_DigFire") as GameObject;
			Instantiate(digFire, this.curGoldHall.transform.position, this.transform.rotation);
			isdigged = true;
		}

		StartCoroutine(stopDig(0.1f, isdigged));
	}

	/// <summary>
	/// After the wait it ends the dig; on a real dig it removes the hall from the shared list,
	/// destroys it, adds one gold and asks the game controller for a replacement hall.
	/// </summary>
	public IEnumerator stopDig(float lenght, bool isdigged)
	{
		yield return new WaitForSeconds(lenght);
		IsDigging = false;
		// A hit or death in the wait releases the hall, and then nothing is dug.
		if (isdigged && this.curGoldHall != null)
		{
			GameContoller.goldHallArr.Remove(curGoldHall);
			Destroy(this.curGoldHall);
			this.curGoldHall = null;
			this.GoldCount++;

			if (isSelf)
			{
				getGoldNotice();
			}
			gameController.creatGoldHallAfterDig();
		}
	}

	/// <summary>
	/// Kills the miner: ends any action, plays the death effect, scatters all gold, cuts kills,
	/// disables the agent and collider, and starts respawn.
	/// </summary>
	public IEnumerator goDead(PlayerController hitPlayerController = null)
	{
		// Score is saved first because scattering gold lowers TotalPoint through the setter; the
		// relive panel gets this saved value.
		int totalPointDead = TotalPoint;
		if (this.IsAttacking)
		{
			// The field is cleared directly, skipping the 0.1 s delay in the IsAttacking setter.
			isAttacking = false;
			animator.SetInteger("Attack", 0);
		}

		if (this.IsDigging)
		{
			this.IsDigging = false;
			this.curGoldHall.GetComponent<GoldHallController>().IsDigging = false;
			this.curGoldHall = null;
			animator.SetInteger("Dig", 0);
		}

		animator.SetBool("isDead", true);

		GameObject hitDead = null;
		if (isSelf)
		{
			hitDead = Resources.Load("Effect/HitToDead") as GameObject;
		}
		else if (!isSelf && hitPlayerController.isSelf)
		{
			hitDead = Resources.Load("Effect/HitOtherDeadByMe") as GameObject;
		}
		else if (!isSelf && !hitPlayerController.isSelf)
		{
			hitDead = Resources.Load("Effect/HitToDead") as GameObject;
		}

		GameObject hitDeadEffect = Instantiate(hitDead, transform);
		hitDeadEffect.transform.localPosition = Vector3.zero;

		GetComponent<Rigidbody>().velocity = Vector3.zero;
		isDead = true;

		GameObject goldExp = Resources.Load("MapItem/" + GameConfig.mapName + "_Gold Drop") as GameObject;
		// Each piece lands at a random point within ±4 units on x and z, retrying until
		// IsInWalkable accepts it, so the loop ends only when every piece has been placed.
		while (GoldCount > 0)
		{
			Vector3 dropPos = new Vector3(UnityEngine.Random.Range(-deadGoldDistance, deadGoldDistance), 0f, UnityEngine.Random.Range(-deadGoldDistance, deadGoldDistance)) + transform.position;
			if (GameContoller.IsInWalkable(dropPos))
			{
				GameObject goldExpTemp = Instantiate(goldExp, dropPos, transform.rotation);
				goldExpTemp.gameObject.AddComponent(typeof(GoldDropController));
				GameContoller.goldArr.Add(goldExpTemp);
				GoldCount--;
			}
		}

		// Kills keep DEAD_REDUCE_KILL percent with integer division; at 50, 7 kills would become
		// 3.
		KillCount = KillCount * GameConst.DEAD_REDUCE_KILL / 100;

		// With agent and capsule disabled the dead miner neither moves nor takes hits.
		agent.enabled = false;
		GetComponent<CapsuleCollider>().enabled = false;

		buffManager.setBufferManager(false);

		if (isSelf)
		{
			// The local miner gets a fresh relive panel, whose dead coroutine receives the killer
			// and the saved score; other miners respawn after 5 s.
			PopupManager.removeWindow(PopupWindowName.RELIVE_PANEL);
			GameObject reliveObj = PopupManager.addWindow(PopupWindowName.RELIVE_PANEL, true);
			StartCoroutine(reliveObj.GetComponent<ReliveController>().dead(this, hitPlayerController, totalPointDead));
		}
		else
		{
			Invoke("relive", 5);
		}
		if (this.curGoldHall != null)
		{
			this.curGoldHall.GetComponent<GoldHallController>().IsDigging = false;
		}
		activateTrails(false);
		yield return null;
	}

	/// <summary>
	/// Handles a hit by hitPlayer, whose KillCount rises on every hit. Under 5 gold the miner dies;
	/// with 5 or more it drops exactly five, e.g. 8 gold leaves 3. Messages go out only when the
	/// local miner is the hitter or the one hit.
	/// </summary>
	public void goDeadWay(GameObject hitPlayer)
	{
		PlayerController hitPlayerController = hitPlayer.GetComponent<PlayerController>();
		hitPlayerController.KillCount++;

		if (GoldCount < 5)
		{
			StartCoroutine(goDead(hitPlayerController));
			if (hitPlayerController.isSelf)
			{
				com.obrerio.miner.pbm.ReqKill reqKill = new com.obrerio.miner.pbm.ReqKill();
				NetManager.clientSocket.WriteSend(reqKill);
				com.obrerio.miner.pbm.ReqAttack reqAtk = new com.obrerio.miner.pbm.ReqAttack();
				NetManager.clientSocket.WriteSend(reqAtk);
			}
			else if (isSelf)
			{
				com.obrerio.miner.pbm.ReqDie reqDie = new com.obrerio.miner.pbm.ReqDie();
				NetManager.clientSocket.WriteSend(reqDie);
				com.obrerio.miner.pbm.ReqUnderAttack reqBeAtk = new com.obrerio.miner.pbm.ReqUnderAttack();
				NetManager.clientSocket.WriteSend(reqBeAtk);
			}
		}
		else
		{
			if (hitPlayerController.isSelf)
			{
				com.obrerio.miner.pbm.ReqAttack reqAtk = new com.obrerio.miner.pbm.ReqAttack();
				NetManager.clientSocket.WriteSend(reqAtk);
			}
			else if (isSelf)
			{
				com.obrerio.miner.pbm.ReqUnderAttack reqBeAtk = new com.obrerio.miner.pbm.ReqUnderAttack();
				NetManager.clientSocket.WriteSend(reqBeAtk);
			}

			//受伤，丢金币
			if (this.IsAttacking)
			{
				this.isAttacking = false;
				animator.SetInteger("Attack", 0);
				// Cancelling the attack also restores the hoe.
				gotoState();
			}

			if (this.IsDigging)
			{
				this.IsDigging = false;
				this.curGoldHall.GetComponent<GoldHallController>().IsDigging = false;
				this.curGoldHall = null;
				animator.SetInteger("Dig", 0);
			}

			IsHurting = true;
			GameObject hitLost = null;
			if (isSelf)
			{
				hitLost = Resources.Load("Effect/HitLostGoldSelf") as GameObject;
			}
			else if (!isSelf && hitPlayerController.isSelf)
			{
				hitLost = Resources.Load("Effect/HitLostGoldByMe") as GameObject;
			}
			else if (!isSelf && !hitPlayerController.isSelf)
			{
				hitLost = Resources.Load("Effect/HitLostGold") as GameObject;
			}

			GameObject hitLostEffect = Instantiate(hitLost, transform);
			hitLostEffect.transform.localPosition = Vector3.zero;

			GameObject goldExp = Resources.Load("MapItem/" + GameConfig.mapName + "_Gold Drop") as GameObject;
			int dropGoldInt = 5;
			while (dropGoldInt > 0)
			{
				Vector3 dropPos = new Vector3(UnityEngine.Random.Range(-deadGoldDistance, deadGoldDistance), 0f, UnityEngine.Random.Range(-deadGoldDistance, deadGoldDistance)) + transform.position;
				if (GameContoller.IsInWalkable(dropPos))
				{
					GameObject goldExpTemp = Instantiate(goldExp, dropPos, transform.rotation);
					goldExpTemp.gameObject.AddComponent(typeof(GoldDropController));
					GameContoller.goldArr.Add(goldExpTemp);
					GoldCount--;
					dropGoldInt--;
				}
			}
		}
	}

	/// <summary>
	/// Drops half the gold, rounded down (e.g. 7 drops 3 and keeps 4), after ending any attack or
	/// dig; the miner stays alive, and the prefab used is Gold Drop without the map prefix.
	/// </summary>
	public void huDunDead()
	{
		if (this.IsAttacking)
		{
			isAttacking = false;
			animator.SetInteger("Attack", 0);
		}

		if (this.IsDigging)
		{
			this.IsDigging = false;
			this.curGoldHall.GetComponent<GoldHallController>().IsDigging = false;
			this.curGoldHall = null;
			animator.SetInteger("Dig", 0);
		}

		GameObject goldExp = Resources.Load("Gold Drop") as GameObject;
		int dropGoldInt = GoldCount / 2;
		while (dropGoldInt > 0)
		{
			Vector3 dropPos = new Vector3(UnityEngine.Random.Range(-deadGoldDistance, deadGoldDistance), 0f, UnityEngine.Random.Range(-deadGoldDistance, deadGoldDistance)) + transform.position;
			if (GameContoller.IsInWalkable(dropPos))
			{
				GameObject goldExpTemp = Instantiate(goldExp, dropPos, transform.rotation);
				goldExpTemp.gameObject.AddComponent(typeof(GoldDropController));
				GameContoller.goldArr.Add(goldExpTemp);
				GoldCount--;
				dropGoldInt--;
			}
		}
	}

	/// <summary>
	/// CancelInvoke stops every pending invoke on this miner, including a scheduled relive,
	/// setIsAttack, attackEnd and createHall. The miner reappears at a random walkable spot with
	/// setWudi applied and the hoe in hand.
	/// </summary>
	public void relive()
	{
		CancelInvoke();
		agent.enabled = true;
		isDead = false;
		isAttacking = false;
		animator.Play("Idle", -1, 0f);
		buffManager.setWudi();

		gameObject.transform.position = GameContoller.getWalkablePos();

		activateTrails(true);
		GetComponent<CapsuleCollider>().enabled = true;
		gotoState();
	}

	/// <summary>
	/// Stops pending invokes and movement; the agent is stopped only if it is enabled.
	/// </summary>
	public void gameOver()
	{
		CancelInvoke();
		GetComponent<Rigidbody>().velocity = Vector3.zero;

		if (agent.enabled)
			agent.Stop();
	}

	/// <summary>
	/// Milestone notices appear only at exactly 5, 10, 15, 20, 25 and 30 gold; any other count
	/// calls greenNotice with empty text and false.
	/// </summary>
	private void getGoldNotice()
	{
		if (goldCount == 5)
		{
			Tool.greenNotice("Good!", 1.3f, true);
		}
		else if (goldCount == 10)
		{
			Tool.greenNotice("Awesome!!", 1.3f, true);
		}
		else if (goldCount == 15)
		{
			Tool.greenNotice("Perfect!!", 1.3f, true);
		}
		else if (goldCount == 20)
		{
			Tool.greenNotice("Superman!!!", 1.3f, true);
		}
		else if (goldCount == 25)
		{
			Tool.greenNotice("Oh My Lady Gaga!!!!", 1.3f, true);
		}
		else if (goldCount == 30)
		{
			Tool.greenNotice("I'm Trump, I'm rich.", 1.3f, true);
		}
		else
		{
			Tool.greenNotice(string.Empty, 1.3f, false);
		}
	}

	void OnCollisionEnter(Collision collisionInfo)
	{
	}

	/// <summary>
	/// Tap-to-move: sets the destination and resumes the agent, which attack stops; it also clears
	/// isForceStop so FixedUpdate drives the agent again.
	/// </summary>
	public void agentTarget(Vector3 pos, GameObject clickGoldHall)
	{
		isForceStop = false;
		agent.SetDestination(pos);
		agent.Resume();
		this.curClickGoldHall = clickGoldHall;
	}

	/// <summary>
	/// Re-fetches the animator from the children; the index argument is not read.
	/// </summary>
	private void setCharacter(int i)
	{
		animator = GetComponentInChildren<Animator>();
	}
	private Trail tail;

	public void activateTrails(bool state)
	{
	}
}
