using System;
using UnityEngine;
[Serializable]
public partial class Wait_3_seconds : MonoBehaviour
{
    public float wait_seconds;
    private int current_time;
    public string scene_name;

    public Wait_3_seconds()
    {
        this.wait_seconds = 3f;
    }

    public virtual void Start()
    {
        // Time.time is truncated to whole seconds, so the wait can end up to one second sooner.
        this.current_time = (int) Time.time;
    }

    public virtual void Update()
    {
        // Strictly greater, so a 3-second wait needs more than 3 seconds after the truncated start
        // time.
        if (Time.time - this.current_time > this.wait_seconds) Application.LoadLevel(this.scene_name);
    }

    public virtual void Main()
    {
    }
}
