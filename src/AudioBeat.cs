using UnityEngine;
using System.Collections;

public class AudioBeat : MonoBehaviour
{

    public float bpm;

    private float cpm;

    private int loop;

    // Use this for initialization
    void Start()
    {
        // cpm is beats per second, e.g. 110 bpm gives about 1.83, and it is used as the wait in
        // seconds.
        cpm = bpm / 60;
        StartCoroutine(Spawn(cpm));
    }

    /// <summary>
    /// Waits only once, so loop reaches 1 and CheckLoops is never reached from this coroutine.
    /// </summary>
    IEnumerator Spawn(float time)
    {

        yield return new WaitForSeconds(time);
        loop++;
        if (loop == 16)
        {
            CheckLoops();
        }
    }

    void CheckLoops()
    {
    }

}
