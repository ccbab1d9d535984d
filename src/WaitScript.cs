/*
 * Start runs as a coroutine: it waits five seconds through MyWaitFunction, then loads the scene at
 * build index 1.
 */
using System.Collections;
using UnityEngine;

public class WaitScript : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return this.StartCoroutine(MyWaitFunction(5f));
        Application.LoadLevel(1);
    }

    public virtual void Update() { }

    public virtual IEnumerator MyWaitFunction(float delay)
    {
        // Time.time is scaled time, so the wait follows game time.
        float timer = Time.time + delay;
        while (Time.time < timer)
            yield return null;
    }
}
