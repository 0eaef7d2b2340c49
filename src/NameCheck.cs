/*
 * Every frame, strips UTF-16 surrogate code units, which encode characters outside the Basic
 * Multilingual Plane such as most emoji, from the InputField on this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;

public class NameCheck : MonoBehaviour {
    public GameObject InputFieldstext;
    private string strText;
    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        strText = GetComponent<InputField>().text;
        string replptn = @"\p{Cs}";
        string rplstr = string.Empty;
        strText = Regex.Replace(strText, replptn, rplstr);
        GetComponent<InputField>().text = strText;
    }

}
