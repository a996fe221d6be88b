/*
 * Countdown that Trigger starts with a total time, and then decrements in FixedUpdate by tickDelay
 * each time the scheduled NextTick passes. Each step raises OnTick, except the one that reaches
 * zero, which stops the timer and raises OnFinish instead. GetRatio reports the remaining share
 * for fill bars, and Pause halts counting without resetting it.
 */
using UnityEngine;

public class MicroTimer : MonoBehaviour
{
    public float TimeLeft;
    public bool isRunning;
    public float NextTick;
    public float tickDelay = 0.1f;
    public float TotalTime = 0f;
    public event TimerChangeState OnTick;
    public event TimerChangeState OnStart;
    public event TimerChangeState OnFinish;

    public delegate void TimerChangeState(MicroTimer timer);

    void ScheduleNextTick()
    {
        NextTick = Time.time + tickDelay;
    }

    public void Trigger(float TotalCountDown)
    {
        TotalTime = TotalCountDown;
        TimeLeft = TotalCountDown;
        ScheduleNextTick();
        isRunning = true;
        if (OnStart != null)
            OnStart.Invoke(this);
    }

    public float GetRatio()
    {
        // Remaining time over total, clamped to 0 to 1: with 9 s total and 4.5 s left it returns
        // 0.5.
        return Mathf.InverseLerp(0f, TotalTime, TimeLeft);
    }

    public void Pause()
    {
        isRunning = false;
    }

    private void FixedUpdate()
    {
        if (isRunning)
        {
            Debug.Log("GameRunning");
            // Time is removed in whole tickDelay amounts, not measured elapsed time, and checks
            // happen only at fixed steps, so Trigger(9) with 0.1 takes about 90 ticks.
            if (NextTick < Time.time)
            {
                Debug.Log("GameTick");
                TimeLeft -= tickDelay;
                if (TimeLeft <= 0)
                {
                    // Clearing isRunning before OnFinish means a handler can call Trigger again to
                    // restart cleanly.
                    isRunning = false;
                    if (OnFinish != null)
                        OnFinish.Invoke(this);
                }
                else
                {
                    ScheduleNextTick();
                    if (OnTick != null)
                        OnTick.Invoke(this);
                }
            }
        }
    }
}
