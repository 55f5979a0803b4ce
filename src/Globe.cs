using UnityEngine;
using UnityEngine.UI;

public class Globe : MonoBehaviour
{
	//THIS CLASS SHOWS A RANDOM WORD IN THE GLOBE AND DESTROYS IT AFTER A WHILE

    public bool isGreen;//indicates if we simulate to press the right type of button or wrong type
    private string[] wordsGreen = {"AWESOME", "HIT", "SMASH", "PARTY HARD", "OH YEAH", "YOU ROCK", "YEAAAAAAH"};
    private string[] wordsRed = {"POSER", "LOOSER", "ROOKIE", "UUUHHH", "ZZZ", "YOU SUCK", "AMATEUR", "NOVICE"};

    void Start()
    {
        // Picks trigger "1", "2" or "3"; the Animator must define triggers with these names.
        int numRand = Random.Range(1, 4);
        GetComponent<Animator>().SetTrigger("" + numRand);
        if (isGreen)
        {
            numRand = Random.Range(0, wordsGreen.Length);
            transform.FindChild("Text").GetComponent<Text>().text = wordsGreen[numRand];
        }
        else
        {
            numRand = Random.Range(0, wordsRed.Length);
            transform.FindChild("Text").GetComponent<Text>().text = wordsRed[numRand];
        }
        Destroy(gameObject, GlobalGame.TIME_GLOBE_DESTROY);
    }

	// when this destroy we need to warrant that no ones give to it wrong
    public void DestroyGlobe()
    {
        Destroy(gameObject);
    }
}
