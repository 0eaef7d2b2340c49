/*
 * Handles one bullet. On its first collision it resolves a hit on a player, then always drops a
 * gold effect at ground level under the impact point and destroys itself. Start picks the gold
 * effect prefab from bulletTypeName, so that field must be set before Start runs.
 */
using UnityEngine;
using Assets.Scripts;

public class BulletController : MonoBehaviour {

    GameObject goldPre;
	// Use this for initialization
	void Start () {
        string explosionName = string.Empty;
        switch (bulletTypeName)
        {
            case "Gold":
                explosionName = "Gold Explosion";
                break;
            case "FireGold":
                explosionName = "Gold Explosion(fire)";
                break;
            case "GoldBoom":
                explosionName = "Gold Explosion(Boom)";
                break;
            default:
                break;
        }
        goldPre = Resources.Load("Effect/" + explosionName) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public GameObject HitPlayer
    {
        get { return hitPlayer; }
        set { hitPlayer = value; }
    }
    GameObject hitPlayer;
    public string bulletTypeName;

    void OnCollisionEnter(Collision collisionInfo)
    {
		// Players are recognized by the name prefix. Hits are ignored after game over, but the
		// bullet still drops gold.
		if (collisionInfo.gameObject.name.StartsWith("DwarfController") && !GameContoller.isGameover) {
			GameObject hitObject = collisionInfo.gameObject;
			if (!hitObject.GetComponent<PlayerController> ().isDead) {
				// IsWuDi is checked first, so when both flags are set the shield is kept. IsHuDun
				// absorbs one hit through hundunEnd, and otherwise goDeadWay receives HitPlayer.
				if (hitObject.GetComponent<BuffManagerController> ().IsWuDi) {
				} else if (hitObject.GetComponent<BuffManagerController> ().IsHuDun) {
					hitObject.GetComponent<BuffManagerController> ().hundunEnd ();
				} else {
					hitObject.GetComponent<PlayerController> ().goDeadWay (HitPlayer);
				}
			}

        }else if (collisionInfo.gameObject.name.StartsWith("GroundPlane")) {
            
        }
		//zidanluodi
		bulletDrop ();
    }

    private void bulletDrop()
    {
		Quaternion qutan = new Quaternion (0, 0, 0, 1); //qutan.w = 1 不旋转
		// y is 0, so the gold lands at ground height below the impact point.
		Vector3 dropPosition = new Vector3 (transform.position.x, 0f, transform.position.z);
		GameObject goldDrop = Instantiate (goldPre, dropPosition, qutan);
		//金币隆落effect
		goldDrop.AddComponent<GoldDropController> ();
        // The bullet is removed from GameContoller.bulletArr before Destroy, so the list never
        // keeps a destroyed bullet.
        GameContoller.bulletArr.Remove(gameObject);
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider collider)
    {
        Debug.Log("OnTriggerEnter碰撞到的物体的名字是：" + collider.gameObject.name);
    }
}
