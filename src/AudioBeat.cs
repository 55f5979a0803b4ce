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
        // cpm is the wait in seconds for one beat, e.g. 110 bpm gives about 0.55.
        cpm = 60 / bpm;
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
