/*
 * Builds HTTP requests with Unity's WWW and returns them as coroutines. The caller runs POST or
 * GET through StartCoroutine and gets the response text in the callback once the request finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.net
{
    /// <summary>
    /// HTTP 请求，在协程中等待返回
    /// </summary>
    public class ClientHttp
    {
        private static ClientHttp _instance;

        public static ClientHttp getInstance()
        {
            if (_instance == null)
                _instance = new ClientHttp();
            return _instance;
        }

        public IEnumerator POST(string url, Dictionary<string, string> parms, Action<string> callback = null)
        {
            WWWForm form = new WWWForm();
            foreach (KeyValuePair<string, string> parm in parms)
            {
                form.AddField(parm.Key, parm.Value);
            }
            WWW www = new WWW(url, form);
            yield return www;
            // An error is only logged; the callback still runs and receives whatever text WWW
            // holds.
            if (www.error != null)
            {
                Debug.Log(url + " " + www.error);
            }
            if (callback != null)
            {
                callback(www.text);
            }
        }

        public IEnumerator GET(string url, Dictionary<string, string> parms, Action<string> callback = null)
        {
            List<string> query = new List<string>();
            foreach (KeyValuePair<string, string> parm in parms)
            {
                // Pairs are joined without escaping, so parms name=abc and id=7 give
                // url?name=abc&id=7; with no pairs the URL is used as is.
                query.Add(parm.Key + "=" + parm.Value);
            }
            WWW www = new WWW(query.Count > 0 ? url + "?" + string.Join("&", query.ToArray()) : url);
            yield return www;
            if (www.error != null)
            {
                Debug.Log(url + " " + www.error);
            }
            if (callback != null)
            {
                callback(www.text);
            }
        }
    }
}
