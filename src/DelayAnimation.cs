/*
 * Fires Animator triggers after a delay and runs queued callbacks in order, reachable through a
 * static Instance. Each delayed trigger runs in its own coroutine, while Wait adds to a FIFO queue
 * that Update drains. Only the head waiter counts down, so each delay starts once the previous
 * callback has fired. KillAll drops pending waiters without calling them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DelayAnimation : MonoBehaviour
{
    private static DelayAnimation _Instance;
    public static DelayAnimation Instance { get { return _Instance; } }

    private Queue<Waiters> waiters = new Queue<Waiters>();

    private void Awake()
    {
       // The last instance to wake replaces any earlier one, and Instance is null before any Awake
       // has run.
       _Instance = this;
    }

    #region events

    public void LaunchDelayAnim(string animName, float delay)
    {
        StartCoroutine(DelayAnim(animName, delay));
    }

    IEnumerator DelayAnim(string animName, float delay)
    {
        yield return new WaitForSeconds(delay);
        if(this.name == "EfficiencyMajor_Challenge" || this.name == "EfficiencyMinor_Challenge")
        {
            print("Flash ici ! " + this.name);
            var flash = GameObject.FindGameObjectWithTag("Flash");
            // Turning the Animator off and on again resets its state before the trigger is set.
            flash.GetComponent<Animator>().enabled = false;
            flash.GetComponent<Animator>().enabled = true;
            flash.GetComponent<Animator>().SetTrigger("1");
        }
        this.GetComponent<Animator>().SetTrigger(animName);
    }

    public void Wait(Common.dialog.command.ResumeAfterWaiting callback, float time)
    {
        waiters.Enqueue(new Waiters(callback, time));
    }

    public void KillAll()
    {
        this.waiters.Clear();
    }

    void Update()
    {
        if (this.waiters == null || this.waiters.Count == 0)
        {
            return;
        }

        var currentWaiting = this.waiters.Peek();
        // A remaining time equal to deltaTime fires at once. For example, 0.05 with frames of 0.02
        // becomes 0.03, then 0.01, and fires on the third frame.
        if (currentWaiting.WaitTime > Time.deltaTime)
        {
            currentWaiting.WaitTime -= Time.deltaTime;
        } else
        {
            currentWaiting.Callback();
            this.waiters.Dequeue();
        }
    }
    #endregion events


}

public class Waiters
{
    public Common.dialog.command.ResumeAfterWaiting Callback;
    public float WaitTime;

    public Waiters(Common.dialog.command.ResumeAfterWaiting callback, float waitTime)
    {
        this.Callback = callback;
        this.WaitTime = waitTime;
    }
}
