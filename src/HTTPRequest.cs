/*
 * Wraps Unity's WWW requests in a self-destroying component: a factory creates a GameObject
 * carrying this component, and each request method builds a WWW and returns it. A null body sends
 * a plain GET; a body sends a POST, with headers only when they are supplied. Unless TEST is set,
 * a coroutine polls the request each frame, turns the outcome into a ResponseResult for the
 * callback, and then destroys the host GameObject. Each instance should therefore carry one
 * request at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class HTTPRequest : MonoBehaviour {
    /// <summary>
    /// Makes a fresh GameObject named "UrlGame" to host one request, so destroying it after
    /// completion removes nothing else.
    /// </summary>
    public static HTTPRequest CreateUrlGameRequest() {
        GameObject UrlGame = new GameObject();

        UrlGame.name = "UrlGame";

        return UrlGame.AddComponent<HTTPRequest>();
    }


    public static HTTPRequest CreateRequest() {
        GameObject web = new GameObject();

        web.name = "HTTPRequest";

        return web.AddComponent<HTTPRequest>();
    }

    /// <summary>
    /// Timeout in seconds, checked against summed Time.deltaTime, so it follows scaled game time.
    /// With 10 it fires on the first frame where the total exceeds 10.
    /// </summary>
    public int TIME_OUT = 10;
    /// <summary>
    /// When true, the WWW is created but never awaited, so no callback runs and the GameObject is
    /// not destroyed.
    /// </summary>
    public bool TEST = false;
    public Action FailAction;


    public WWW GetWithCallback(string url, Action<ResponseResult> action = null) {
        return SendRequest(url, null, null, action);
    }

    public WWW PostBytesWithCallback(string url, byte[] postData, Action<ResponseResult> action = null) {
        return POST(url, postData, null, action);
    }

    public WWW GetWithCallbackWww(string url, Action<ResponseResult> action = null) {
        return SendRequest(url, null, null, action);
    }
    /// <summary>
    /// Checks once per frame until the request finishes or times out.
    /// </summary>
    public IEnumerator WaitForWwwResult(WWW req, Action<ResponseResult> action = null) {
        float timer = 0;
        bool isStillWorking = true;

        while (!req.isDone) {
            if (timer > TIME_OUT) {
                isStillWorking = false;
                break;
            }

            timer += Time.deltaTime;

            yield return null;
        }

        ResponseResult result = null;

        // On timeout the request may still be pending, so req.error can be null and the callback
        // gets ClientError with null text.
        if (isStillWorking && req.error == null) {
            result = new ResponseResult(HttpStatus.OK, req.text);
        } else {
            result = new ResponseResult(HttpStatus.ClientError, req.error);
        }

        if (action != null) {
            action(result);
        }

        // Destroying the host also stops any other coroutine on this instance, so a second request
        // sharing it is cut off without its callback.
        Destroy(this.gameObject);
    }

    public WWW PostWithHeaders(string url, byte[] postData, Dictionary<string, string> headers, Action<ResponseResult> action = null) {
        WWW www = null;
        if (postData != null) {
            if (headers != null) {
                www = new WWW(url, postData, headers);

            } else {
                www = new WWW(url, postData);
            }
        } else {
            www = new WWW(url);
        }
        if (!TEST) {
            StartCoroutine(WaitForRequset(www, action));
        }
        return www;
    }
    public WWW PostBytesCallback(string url, byte[] postData, Action<ResponseResult> action = null) {
        return SendRequest(url, postData, null, action);
    }

    /// <summary>
    /// Picks the WWW constructor from its inputs. For example, body present and headers null gives
    /// WWW(url, postData).
    /// </summary>
    public WWW SendRequest(string url, byte[] postData, Dictionary<string, string> headers, Action<ResponseResult> action = null) {
        WWW www = null;
        if (postData != null) {
            if (headers != null) {
                www = new WWW(url, postData, headers);

            } else {
                www = new WWW(url, postData);
            }
        } else {
            www = new WWW(url);
        }
        if (!TEST) {
            StartCoroutine(WaitForWwwResult(www, action));
        }
        return www;
    }

    /// <summary>
    /// Passing a null body makes POST build WWW(url), so this sends a GET.
    /// </summary>
    public WWW Get(string url, Action<ResponseResult> action = null) {
        return POST(url, null, null, action);
    }

    /// <summary>
    /// Same polling and result mapping as WaitForWwwResult, used by the POST paths.
    /// </summary>
    public IEnumerator WaitForRequset(WWW req, Action<ResponseResult> action = null) {
        float timer = 0;
        bool isStillWorking = true;

        while (!req.isDone) {
            if (timer > TIME_OUT) {
                isStillWorking = false;
                break;
            }

            timer += Time.deltaTime;

            yield return null;
        }

        ResponseResult result = null;

        if (isStillWorking && req.error == null) {
            result = new ResponseResult(HttpStatus.OK, req.text);
        } else {
            result = new ResponseResult(HttpStatus.ClientError, req.error);
        }

        if (action != null) {
            action(result);
        }

        Destroy(this.gameObject);
    }

    public WWW POST(string url, byte[] postData, Dictionary<string, string> headers, Action<ResponseResult> action = null) {
        WWW www = null;
        if (postData != null) {
            if (headers != null) {
                www = new WWW(url, postData, headers);

            } else {
                www = new WWW(url, postData);
            }
        } else {
            www = new WWW(url);
        }
        if (!TEST) {
            StartCoroutine(WaitForRequset(www, action));
        }
        return www;
    }

    /// <summary>
    /// Headerless form of POST.
    /// </summary>
    public WWW POST(string url, byte[] postData, Action<ResponseResult> action = null) {
        return POST(url, postData, null, action);
    }
}

/// <summary>
/// Status is OK with the response body, or ClientError with the error message.
/// </summary>
public class ResponseResult {
    public HttpStatus Status;
    public string Text;

    public ResponseResult(HttpStatus status, string text) {
        Status = status;
        Text = text;
    }
}
