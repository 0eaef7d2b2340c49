using UnityEngine;
using com.obrerio.miner.pbm;

public class TestSort : MonoBehaviour
{
	public TestSort ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log (this.gameObject.name);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
