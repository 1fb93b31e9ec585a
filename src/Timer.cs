using UnityEngine;

public class Timer : MonoBehaviour {

    // The duration in microseconds: 15*60*1000000 is 15 minutes.
    protected int duration;

    public void SetTimeDuration(int duration_)
    {
        duration = duration_;
    }
}
