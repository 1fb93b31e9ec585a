using UnityEngine;

public class GameTimer : Timer {

    bool running;
    float elapsed;

    public void StartTime()
    {
        elapsed = 0;
        running = true;
    }

    public void Pause()
    {
        running = false;
    }

    public void Resume()
    {
        running = true;
    }

    // Whole seconds counted while running.
    public int GetElapsedTime()
    {
        return (int)elapsed;
    }

    // The count stops at the duration.
    void Update()
    {
        if (running)
            elapsed = System.Math.Min(elapsed + Time.deltaTime, duration / 1000000f);
    }
}
