/*
 * Sends one fixed SOAP 1.2 request by POST to a given URL, either blocking until it is done or
 * polling in a coroutine. CreateRequest builds the request. RequestSync spins on the main thread,
 * while RequestAsync starts IEWaitForData, which waits frame by frame and then hands the text and
 * error to an optional callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoapController : MonoBehaviour 
{
	public delegate void Callback(string data, string error);
	
    private Rect clientrect;
    
    void Start()
    {

	}

    void Update()
    {

    }

    WWW CreateRequest(string url)
    {
        // The envelope is the same for every call; only the URL varies.
        string body = 
				"<?xml version='1.0' encoding='utf-8'?><soap12:Envelope xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xsd='http://www.w3.org/2001/XMLSchema' xmlns:soap12='http://www.w3.org/2003/05/soap-envelope'><soap12:Body><constNotice xmlns='http://game-service.example/' /></soap12:Body></soap12:Envelope>";

        Hashtable headers = new Hashtable();
        headers["Content-Type"] = "text/xml;";

        // Supplying post data makes WWW send a POST.
        return new WWW(url, System.Text.Encoding.UTF8.GetBytes(body), headers);
    }

    /// <summary>
    /// The loop blocks the main thread until the request finishes or the timeout, measured in
    /// real time, elapses. It returns "n/a" if the
    /// request has not finished.
    /// </summary>
    public string RequestSync(string url, float timeout)
    {
        // Time.time holds the frame time, so it reads the same here and after the loop; only
        // realtimeSinceStartup moves during the spin.
        Debug.Log("Start Sync URL request: " + Time.time + " seconds");
        WWW www = CreateRequest(url);
        float stopTime = Time.realtimeSinceStartup + timeout;
        while (!www.isDone && (stopTime > Time.realtimeSinceStartup))
        {
            // Sleep(0) gives up the rest of the thread's time slice, but the frame does not
            // advance while the loop runs.
            System.Threading.Thread.Sleep(0);
        }
        Debug.Log("Finished Sync URL request: " + Time.time + " seconds");

        if (www.isDone)
            return www.text;
        else
            return "n/a";
    }

    public void RequestAsync(string url, float timeout)
    {
        RequestAsync(url, timeout, null);
    }
    public void RequestAsync(string url, float timeout, Callback callback)
    {
        Debug.Log("Start Async URL request: " + Time.time + " seconds");
        // The stop time is in scaled game time, so this timeout does not run down while
        // Time.timeScale is 0.
        StartCoroutine(IEWaitForData(CreateRequest(url), Time.time + timeout, callback));
    }

    IEnumerator IEWaitaSec(WWW www, float stop)
    {
        Debug.Log("I'm waiting... ");
        while (!www.isDone && (stop > Time.time))
        {
            // Polls once per fixed step until the request finishes or the stop time passes.
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator IEWaitForData(WWW www,float stop, Callback callback)
    {
        while (!www.isDone && (stop > Time.time))
        {
            yield return new WaitForEndOfFrame();
        }

        // The log tells apart a timeout, a request error and a success.
        if (!www.isDone)
            Debug.Log("Timeout: [" + stop + "]");
        else if (www.error != null)
            Debug.Log("Error: [" + www.error + "]");
        else
            Debug.Log("Data: [" + www.text + "]");
        Debug.Log("Finished Async URL request: " + Time.time + " seconds");

        if (callback != null)
        {
            // A finished request passes its text and its error, which may be non-null. A timed-out
            // request passes null data and the string "Timeout".
            if (www.isDone)
                callback(www.text, www.error);
            else
                callback(null, "Timeout");
            callback = null;
        }
    }
 
    public void Awake()
    {
    }
}
