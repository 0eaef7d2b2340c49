using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Test : MonoBehaviour
{
	public delegate void CallFuncO(GameObject sender);

	// Use this for initialization
	void Start ()
	{
		var button = transform.Find("Button").gameObject;

		transform.Find("Button").GetComponent<Button>().onClick.AddListener(delegate() {
			button.name = "b1";

			Debug.Log(transform.Find("Button"));
			Debug.Log(button);

		});

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
