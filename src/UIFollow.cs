using UnityEngine;

public class UIFollow : MonoBehaviour {

    public GameObject Follow;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        this.gameObject.transform.position = Follow.transform.position; 
    }
}
