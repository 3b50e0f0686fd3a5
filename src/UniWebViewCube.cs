/*
 * On each collision with an object named Target, sends the demo the seconds since Start and
 * whether this is the first hit.
 */
using UnityEngine;

public class UniWebViewCube : MonoBehaviour
{
    public UniWebDemo webViewDemo;
    bool isFirstHit = true;
    float startTime ;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Target")
        {
            webViewDemo.ShowAlertInWebview(Time.time - startTime, isFirstHit);
            // Later Target hits pass false.
            isFirstHit = false;
        }
    }

    private void Start()
    {
        startTime = Time.time;
    }
}
