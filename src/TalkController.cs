/*
 * Shows a speech bubble in three steps: Start puts a random line from GameConst.TALK_ARR into the
 * third part, then each part is switched on after its own delay.
 */
using Assets.Scripts;
using Assets.Scripts.manager;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TalkController : MonoBehaviour
{
    /// <summary>
    /// Delays in seconds for Back1, Back2 and Back3; all three coroutines start together, so each
    /// delay counts from Start, not from the previous part.
    /// </summary>
    public float showtime1;
    public float showtime2 = 0.2f;
    public float showtime3 = 0.4f;

    private GameObject back1;
    private GameObject back2;
    private GameObject back3;

    private Text talkText;


    void Start()
    {
        back1 = transform.Find("Back1").gameObject;
        back2 = transform.Find("Back2").gameObject;
        back3 = transform.Find("Back3").gameObject;

        talkText = back3.transform.Find("TalkText").gameObject.GetComponent<Text>();
        talkText.text = getRandomText();

        StartCoroutine(setActiceLater(back1, showtime1));
        StartCoroutine(setActiceLater(back2, showtime2));
        StartCoroutine(setActiceLater(back3, showtime3));

    }

    IEnumerator setActiceLater(GameObject go, float length)
    {
        yield return new WaitForSeconds(length);
        go.SetActive(true);
    }


    private string getRandomText()
    {
        // The int overload of Random.Range excludes the upper bound, so the index runs from 0 to
        // Length minus 1; TALK_ARR must not be empty.
        int index = Random.Range(0, GameConst.TALK_ARR.Length);
        return GameConst.TALK_ARR[index];
    }





}
