/*
 * Shows a panel that switches between a set of four images and a per-stage record view built from
 * the saved Garage, Tunnel and Club scores. A stage whose score key is zero is shown as locked,
 * with the raver count needed in the previous stage. Start builds the record text once and opens
 * the image view, Update rebuilds the text every frame, and doShow flips between the two views.
 */
using UnityEngine;
using UnityEngine.UI;

public class DjRotate : MonoBehaviour
{
    public GameObject image, image1, image2, image3, textMaxRavers, textLevels;

    void Start()
    {
        // Each read defaults to 0 when the key is absent, and 0 is what selects the "Reach ... to
        // unlock" wording below.
        int scoreGarage = PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_GARAGE, 0);
        int scoreTunnel = PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_TUNNEL, 0);
        int scoreClub = PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0);
        // Update rewrites this text every frame with slightly different line breaks, so this
        // layout is replaced on the first Update.
        textLevels.GetComponent<Text>().text = "Garage: " + scoreGarage + " ravers \n\nTunnel: " + (scoreTunnel > 0 ? "" + scoreTunnel + " ravers" : "Reach " + GlobalGame.RAVERS_TUNNEL + " ravers") + "\n" + (scoreTunnel > 0 ? "" : "in Garage to unlock ") + "\nClub: " + (scoreClub > 0 ? "" + scoreClub + " ravers" : "Reach " + GlobalGame.RAVERS_CLUB + " ravers") + "\n" + (scoreClub > 0 ? "" : "in Tunnel to unlock ");
        ShowFile();
    }

    void Update()
    {
        int scoreGarage = PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_GARAGE, 0);
        int scoreTunnel = PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_TUNNEL, 0);
        int scoreClub = PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0);
        textLevels.GetComponent<Text>().text = "Garage: " + scoreGarage + " ravers\nTunnel: " + (scoreTunnel > 0 ? "" + scoreTunnel + " ravers" : "Reach " + GlobalGame.RAVERS_TUNNEL + " ravers") + "\n" + (scoreTunnel > 0 ? "" : "in Garage to unlock \n") + "Club: " + (scoreClub > 0 ? "" + scoreClub + " ravers" : "Reach " + GlobalGame.RAVERS_CLUB + " ravers") + "\n" + (scoreClub > 0 ? "" : "in Tunnel to unlock ");
    }
    private void AnimateOut()
    {
        // Needs an Animator on this same GameObject; it fires that controller's trigger named
        // "animate".
        GetComponent<Animator>().SetTrigger("animate");
    }
    void ShowFile()
    {
        image.SetActive(true);
        image1.SetActive(true);
        image2.SetActive(true);
        image3.SetActive(true);
        textMaxRavers.SetActive(false);
        textLevels.SetActive(false);
    }
    void ShowRecord()
    {
        image.SetActive(false);
        image1.SetActive(false);
        image2.SetActive(false);
        image3.SetActive(false);
        textMaxRavers.SetActive(true);
        textLevels.SetActive(true);
    }

    public void doShow()
    {
        // activeInHierarchy is false when a parent is inactive, so if the record texts sit under a
        // hidden parent, both read as inactive and the record view is chosen.
        if (textMaxRavers.activeInHierarchy == false && textLevels.activeInHierarchy == false)
        {
            ShowRecord();
        }
        else
        {
            ShowFile();
        }
    }
}
