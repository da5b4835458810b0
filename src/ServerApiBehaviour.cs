using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Sends the requests of ServerApiService to the account server. Url is the server address, set
/// by the scene; a route is appended to it.
/// </summary>
public class ServerApiBehaviour : MonoBehaviour
{
    public string Url = "";

    void Awake()
    {
        Injector.Bind(this);
    }

    public void Post(string route, string json, Action<string> onComplete, Action<string> onError)
    {
        StartCoroutine(_post(route, json, onComplete, onError));
    }

    /// <summary>
    /// The reply text goes to onComplete; a network or HTTP error goes to onError.
    /// </summary>
    private IEnumerator _post(string route, string json, Action<string> onComplete, Action<string> onError)
    {
        using (UnityWebRequest webRequest = new UnityWebRequest(Url + route, "POST"))
        {
            webRequest.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(json));
            webRequest.downloadHandler = new DownloadHandlerBuffer();
            webRequest.SetRequestHeader("Content-Type", "application/json");
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                onError(webRequest.error);
            }
            else
            {
                onComplete(webRequest.downloadHandler.text);
            }
        }
    }
}
