/*
 * Runs a task after a delay in seconds, as a coroutine on the given behaviour. The task is lost if
 * that object is destroyed or deactivated first.
 */
using UnityEngine;
using System.Collections;

public class Timer {
    public delegate void Task();

    private static MonoBehaviour behaviour;

    public static void Schedule(MonoBehaviour _behaviour,float delay, Task task) {
        behaviour = _behaviour;
        behaviour.StartCoroutine(DoTask(task,delay));
    }

    private static IEnumerator DoTask(Task task, float delay) {
        yield return new WaitForSeconds(delay);
        task();
    }
}
