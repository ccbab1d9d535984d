/*
 * Counts time down by frame duration and loads mainMenuScene when it reaches zero, or earlier when
 * this object's collider is clicked.
 */
using UnityEngine;

public class splashscreen : MonoBehaviour
{
    public string mainMenuScene;
    public double time;

    public virtual void OnMouseDown()
    {
        Application.LoadLevel(this.mainMenuScene);
    }

    public virtual void Update()
    {
        if (this.time <= 0)
            Application.LoadLevel(this.mainMenuScene);
        else
            this.time -= Time.deltaTime;
    }
}
