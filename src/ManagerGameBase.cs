/*
 * Runs one round of the game: Start wires ad mediation callbacks, sets five lives, loads feedback
 * prefabs and icons, stores the button lane positions in GlobalGame, and picks the background and
 * best-score key for GlobalGame.level. Other scripts reach it through the static instance and
 * report each press through SuccessClick or FailClick, which move GlobalGame.rave_indicator and
 * max_ravers, spawn or remove crew, and play feedback effects. When lives reach zero, FailClick
 * saves the best score, submits it, reports achievements, sets stage unlock flags and schedules a
 * game-over interstitial.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ManagerGameBase : MonoBehaviour
{
    /// <summary>
    /// FailClick hides lifes[LIFE - 1] and Start sets LIFE to 5, so this array needs at least five
    /// entries.
    /// </summary>
    public GameObject[] lifes;
    public MeshRenderer background;

    public MeshRenderer background_table;
    private SpawnCrew spawnCrew;
    /// <summary>
    /// counterToAddCrew is compared with CLICKS_TO_ADD in SuccessClick; reaching it spawns one crew
    /// member and resets the counter.
    /// </summary>
    private const int CLICKS_TO_ADD = 2, CLICKS_TO_REMOVE = 1;
    public GameObject spriteVinyl, feedback, feedback_good_normal,  feedback_good, feedback_bad_normal,  feedback_bad;
    public Sprite spriteEvil, spriteAcid, spriteCan, spriteDrink, spriteJager, spriteKnob, spriteSkull, spriteBomb, spriteFish, spriteChicken, spritePoo;
    private GameObject djObject;
    private Animator djObjectAnimator;
    private int counterToAddCrew;
    public GameObject gameOverPanel, unlockPanel;
    public Text maxRaversText;
     
    /// <summary>
    /// Set in Awake, so the most recently awakened ManagerGameBase is the one other scripts reach.
    /// </summary>
    public static ManagerGameBase instance;

    /// <summary>
    /// Counts successes with a positive gain; it is reset when it equals
    /// GlobalGame.raver_green_globe.
    /// </summary>
    private int raversToGreenGlobe;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Local x offsets for the DJ; RndAnimSuccessDjObject picks one of the three at random after
    /// each success.
    /// </summary>
    private float[] DJ_OBJECT_POSITION = new float[] { -0.06f, 0, 0.06f };
    public Image leftLight, rightLight;
    protected void Start()
    {
        FlurryManager.SendFlurryEventUnity("Gameplay_Show");
        mobusiMediationLayer = GameObject.Find("Mediation").GetComponent<MobusiMediationLayer>();
        mobusiMediationLayer.SetLoggable(false);
        // The callbacks are assigned before getSDKSAndInit so the init events raised by that call
        // reach them.
        mobusiMediationLayer.OnMediationSDKInit = OnMediationSDKInit;
        mobusiMediationLayer.OnMediationAdsInit = OnMediationAdsInit;
        mobusiMediationLayer.OnMediationVideoShowed = OnMediationVideoShowed;
        mobusiMediationLayer.getSDKSAndInit(MobusiMediationLayerConstants.APP_ID);

        // Lives are reset whenever this scene starts, including the reload that follows a watched
        // continue video.
        GlobalGame.LIFE = 5;
        ManagerAudio.instance.StopMusic();
        feedback = Resources.Load("Game/Prefab/FeedBack") as GameObject;
        feedback_good_normal = Resources.Load("Game/Prefab/FeedBack_normal") as GameObject;
        feedback_good = Resources.Load("Game/Prefab/FeedBack_Good") as GameObject;
        feedback_bad_normal = Resources.Load("Game/Prefab/FeedBack_bad_normal") as GameObject;
        feedback_bad = Resources.Load("Game/Prefab/FeedBack_Bad") as GameObject;
        spawnCrew = transform.GetComponent<SpawnCrew>();
        spriteVinyl = Resources.Load("Game/Prefab/Button") as GameObject;
        spriteEvil = Resources.Load("Game/Sprites/btn_vinyl_bad", typeof(Sprite)) as Sprite;
        spriteAcid = Resources.Load("Game/Sprites/icons/ico_acid", typeof(Sprite)) as Sprite;
        spriteCan = Resources.Load("Game/Sprites/icons/ico_can", typeof(Sprite)) as Sprite;
        spriteDrink = Resources.Load("Game/Sprites/icons/ico_drink", typeof(Sprite)) as Sprite;
        spriteJager = Resources.Load("Game/Sprites/icons/ico_jager", typeof(Sprite)) as Sprite;
        spriteKnob = Resources.Load("Game/Sprites/icons/ico_knob", typeof(Sprite)) as Sprite;
        spriteSkull = Resources.Load("Game/Sprites/icons/ico_skull", typeof(Sprite)) as Sprite;
        spriteBomb = Resources.Load("Game/Sprites/icons/ico_bomb", typeof(Sprite)) as Sprite;
        spriteFish = Resources.Load("Game/Sprites/icons/ico_fish", typeof(Sprite)) as Sprite;
        spriteChicken = Resources.Load("Game/Sprites/icons/ico_hen", typeof(Sprite)) as Sprite;
        spritePoo = Resources.Load("Game/Sprites/icons/ico_poo", typeof(Sprite)) as Sprite;
        // GameObject.Find returns null when no object has that name, so each of these four scene
        // objects must exist or Start throws here.
        GlobalGame.leftStartPosition = GameObject.Find("ButtonLeftReference").transform.position;
        GlobalGame.leftStopPosition = GameObject.Find("ButtonLeft").transform.position;
        GlobalGame.rightStartPosition = GameObject.Find("ButtonRightReference").transform.position;
        GlobalGame.rightStopPosition = GameObject.Find("ButtonRight").transform.position;

        djObject = GameObject.Find("djObject");
        djObjectAnimator = djObject.GetComponentInChildren<Animator>();
        GetComponent<GUIText>().text = GlobalGame.COUNT_DOWN.ToString();

        SetInterval(GlobalGame.BPM);
        // Levels 0, 1 and 2 map to Garage, Tunnel and Club; any other value leaves
        // prefs_max_ravers null and the materials unchanged.
        switch (GlobalGame.level)
        {
            case 0:
                prefs_max_ravers = GlobalGame.PREF_SCORE_GARAGE;
                background.material = Resources.Load("Game/Sprites/Backgrounds/background_garage", typeof(Material)) as Material;
                background_table.material = Resources.Load("Game/Sprites/tableGarage", typeof(Material)) as Material;
                break;
            case 1:
                prefs_max_ravers = GlobalGame.PREF_SCORE_TUNNEL;
                background.material = Resources.Load("Game/Sprites/Backgrounds/background", typeof(Material)) as Material;
                background_table.material = Resources.Load("Game/Sprites/table", typeof(Material)) as Material;
                break;
            case 2:
                prefs_max_ravers = GlobalGame.PREF_SCORE_CLUB;
                background.material = Resources.Load("Game/Sprites/Backgrounds/background_club", typeof(Material)) as Material;
                background_table.material = Resources.Load("Game/Sprites/tableClub", typeof(Material)) as Material;
                break;
        }

        MobusiIncentSDKV2.requestIncentWithid("INCENT_ID_PLACEHOLDER");
    }


    private MobusiMediationLayer mobusiMediationLayer;
    /// <summary>
    /// PlayerPrefs key holding the best score for the current level, chosen in Start and written at
    /// game over.
    /// </summary>
    private string prefs_max_ravers;
    /// <summary>
    /// Once the mediation SDK is ready, zone GlobalGame.ZONE_GAME is requested; OnMediationAdsInit
    /// shows it only when no purchase is recorded.
    /// </summary>
    void OnMediationSDKInit(bool initialized) {
        mobusiMediationLayer.GetMediation(GlobalGame.ZONE_GAME, MobusiMediationLayerConstants.MEDIATION_FAKE_BANNER);
    }

    void OnMediationAdsInit(bool initialized, string zone_id) {
        // A nonzero "Purchased" value suppresses every ad shown here; zones other than the game
        // and game-over zones are ignored.
        if (PlayerPrefs.GetInt("Purchased", 0) == 0) {
            if (zone_id.Equals(GlobalGame.ZONE_GAME) || zone_id.Equals(GlobalGame.ZONE_GAMEOVER)) {
                mobusiMediationLayer.Show();
            }
        }
    }

    /// <summary>
    /// A fully watched video reloads the "Game" scene, starting from the best count of this round;
    /// an unfinished video does nothing.
    /// </summary>
    void OnMediationVideoShowed(bool finished) {
        if (finished) {
            GlobalGame.INITIAL_RAVERS = GlobalGame.max_ravers;
            Application.LoadLevel("Game");
        }
    }

    /// <summary>
    /// Seconds between beats at rhythm beats per minute: 110 gives about 0.55 seconds.
    /// </summary>
    public void SetInterval(int rhythm)
    {
        // Dividing by 60f keeps the math in float; a rhythm of 0 yields positive infinity rather
        // than an exception.
        GlobalGame.interval = 1f / (rhythm/60f);
    }
    void ShowFeedBack(GlobalGame.ButtonTypes type, Vector3 posFback)
    {
        // Every type spawns the same prefab, removed after two seconds; NORMAL and unlisted types
        // keep the prefab's own sprite.
        GameObject r = (GameObject)Instantiate(feedback, posFback, Quaternion.identity);
        Destroy(r, 2f);

        switch (type)
        {
            case GlobalGame.ButtonTypes.NORMAL:
                break;
            case GlobalGame.ButtonTypes.EVIL:
                r.GetComponent<SpriteRenderer>().sprite = spriteEvil;
                break;
            case GlobalGame.ButtonTypes.ACID:
                r.GetComponent<SpriteRenderer>().sprite = spriteAcid;
                break;
            case GlobalGame.ButtonTypes.CAN:
                r.GetComponent<SpriteRenderer>().sprite = spriteCan;
                break;
            case GlobalGame.ButtonTypes.DRINK:
                r.GetComponent<SpriteRenderer>().sprite = spriteDrink;
                break;
            case GlobalGame.ButtonTypes.JAGER:
                r.GetComponent<SpriteRenderer>().sprite = spriteJager;
                break;
            case GlobalGame.ButtonTypes.KNOB:
                r.GetComponent<SpriteRenderer>().sprite = spriteKnob;
                break;
            case GlobalGame.ButtonTypes.SKULL:
                r.GetComponent<SpriteRenderer>().sprite = spriteSkull;
                break;
            case GlobalGame.ButtonTypes.BOMB:
                r.GetComponent<SpriteRenderer>().sprite = spriteBomb;
                break;
            case GlobalGame.ButtonTypes.FISH:
                r.GetComponent<SpriteRenderer>().sprite = spriteFish;
                break;
            case GlobalGame.ButtonTypes.CHICKEN:
                r.GetComponent<SpriteRenderer>().sprite = spriteChicken;
                break;
            case GlobalGame.ButtonTypes.POO:
                r.GetComponent<SpriteRenderer>().sprite = spritePoo;
                break;
            default:
                break;
        }
    }

    void ShowFeedBackBackground(GlobalGame.ButtonTypes type, Vector3 posFback)
    {
        GameObject r = null;
        // NORMAL uses the good-normal effect and EVIL the bad-normal one, ACID through SKULL share
        // the good effect, and BOMB, FISH, CHICKEN and POO share the bad one.
        switch (type)
        {
            case GlobalGame.ButtonTypes.NORMAL:
                r = (GameObject)Instantiate(feedback_good_normal, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.EVIL:
                r = (GameObject)Instantiate(feedback_bad_normal, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.ACID:
                r = (GameObject)Instantiate(feedback_good, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.CAN:
                r = (GameObject)Instantiate(feedback_good, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.DRINK:
                r = (GameObject)Instantiate(feedback_good, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.JAGER:
                r = (GameObject)Instantiate(feedback_good, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.KNOB:
                r = (GameObject)Instantiate(feedback_good, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.SKULL:
                r = (GameObject)Instantiate(feedback_good, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.BOMB:
                r = (GameObject)Instantiate(feedback_bad, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.FISH:
                r = (GameObject)Instantiate(feedback_bad, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.CHICKEN:
                r = (GameObject)Instantiate(feedback_bad, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.POO:
                r = (GameObject)Instantiate(feedback_bad, posFback, Quaternion.identity);
                break;
            default:
                break;
        }
        Destroy(r, 2f);
    }

    void ShowFeedBackBackgroundFail(GlobalGame.ButtonTypes type, Vector3 posFback)
    {
        GameObject r = null;
        // Only NORMAL spawns an effect here; every other type leaves r null.
        switch (type)
        {
            case GlobalGame.ButtonTypes.NORMAL:
                r = (GameObject)Instantiate(feedback_bad_normal, posFback, Quaternion.identity);
                break;
            case GlobalGame.ButtonTypes.EVIL:
                break;
            case GlobalGame.ButtonTypes.ACID:
                break;
            case GlobalGame.ButtonTypes.CAN:
                break;
            case GlobalGame.ButtonTypes.DRINK:
                break;
            case GlobalGame.ButtonTypes.JAGER:
                break;
            case GlobalGame.ButtonTypes.KNOB:
                break;
            case GlobalGame.ButtonTypes.SKULL:
                break;
            case GlobalGame.ButtonTypes.BOMB:
                break;
            case GlobalGame.ButtonTypes.FISH:
                break;
            case GlobalGame.ButtonTypes.CHICKEN:
                break;
            case GlobalGame.ButtonTypes.POO:
                break;
            default:
                break;
        }
        Destroy(r, 2f);
    }
    public void SuccessClick(float height, int n, Vector3 posFback, GlobalGame.ButtonTypes type)
    {
        // counterToAddCrew is incremented here and again below, so starting from 0 it reaches
        // CLICKS_TO_ADD (2) within one call: each success spawns one crew member.
        counterToAddCrew++;
        GlobalGame.rave_indicator += n;
        // Only a positive gain advances the globe counter; rave_indicator still moves by n
        // whatever its sign.
        if (n > 0)
        {
            raversToGreenGlobe++;
            // Equality means the globe appears on every raver_green_globe-th positive success;
            // with a value of 10, the 10th, 20th and so on.
            if(raversToGreenGlobe == GlobalGame.raver_green_globe)
            {
                raversToGreenGlobe = 0;
                GameObject[] crews = GameObject.FindGameObjectsWithTag("Crew");
                if(crews.Length > 0) StartCoroutine(spawnCrew.ShowGlobe(GlobalGame.TIME_LAPSE, crews[Random.Range(0, crews.Length)], true, GlobalGame.pos_globe_firstLine));
            }
        }

        ShowFeedBack(type, posFback);
        ShowFeedBackBackground(type, posFback);
        counterToAddCrew++;

        if (counterToAddCrew == CLICKS_TO_ADD)
        {
            counterToAddCrew = 0;
            spawnCrew.Spawn();
        }

        // max_ravers only ever rises, so it is the round's peak even after failures lower
        // rave_indicator.
        if (GlobalGame.rave_indicator > GlobalGame.max_ravers)
        {
            GlobalGame.max_ravers = GlobalGame.rave_indicator;
        }
        RndAnimSuccessDjObject();
    }

    public void FailClick(int n, GlobalGame.ButtonTypes type, Vector3 posFback)
    {
        // Only a positive n costs a life; the game-over check below still runs on every call.
        if (n > 0)
        {
            // Random.Range with int bounds excludes the upper bound, giving 0 or 1 here, apart
            // from the 2 or 3 used on success.
            djObjectAnimator.SetInteger("animation", Random.Range(0, 2));

            ManagerAudio.instance.PlayEffect(Random.Range(10, 13));
            ShowFeedBackBackgroundFail(type, posFback);
            // The share is taken before LIFE is decremented: 20 ravers with 5 lives removes 4, and
            // a LIFE of 0 removes none, avoiding division by zero.
            spawnCrew.Remove((GlobalGame.LIFE > 0 ? (GlobalGame.rave_indicator / GlobalGame.LIFE) : 0));
            // The index is clamped at 0, so if LIFE is already 0 the first icon is hidden again
            // instead of indexing at -1.
            lifes[GlobalGame.LIFE - 1 >= 0 ? GlobalGame.LIFE - 1 : 0].SetActive(false);
            GlobalGame.LIFE--;
            GameObject[] crews = GameObject.FindGameObjectsWithTag("Crew");
            if (crews.Length > 0) StartCoroutine(spawnCrew.ShowGlobe(GlobalGame.TIME_LAPSE, crews[Random.Range(0, crews.Length)], false, GlobalGame.pos_globe_firstLine));
        }

        // The activeSelf test makes the game-over steps run once even if more failures arrive
        // after lives hit zero.
        if (GlobalGame.LIFE <= 0 && !gameOverPanel.activeSelf)
        {
            ManagerAudio.instance.PlayMusic(0);
            FlurryManager.SendFlurryEventUnity("Gameover_Show");
            gameOverPanel.SetActive(true);
            mobusiMediationLayer.DestroyBanners();
            // Invoke calls ShowInterstitial by name after 2.5 seconds; its request goes to
            // OnMediationAdsInit, which shows the game-over zone.
            Invoke("ShowInterstitial", 2.5f);

                    maxRaversText.text = "" + GlobalGame.max_ravers;
                    // The level's saved best is only overwritten when this round beats it.
                    if(GlobalGame.max_ravers > PlayerPrefs.GetInt(prefs_max_ravers, 0))
                    {
                        PlayerPrefs.SetInt(prefs_max_ravers, GlobalGame.max_ravers);
                    }

                    GlobalGame.TIME = GameObject.Find("ManagerGame").GetComponent<ManagerGame>().time;

                    GameServicesScript.submitScore(GlobalGame.max_ravers);
                    // The play count is raised before unlockAchievement reads it, so the 10th
                    // game-over matches its equality check; the unlock flags below are set after
                    // that call, so a newly unlocked stage's achievement is reported on a later
                    // game-over.
                    PlayerPrefs.SetInt(GlobalGame.PREF_TIMES_PLAY, PlayerPrefs.GetInt(GlobalGame.PREF_TIMES_PLAY, 0) + 1);
                    GameServicesScript.unlockAchievement();

            if(GlobalGame.max_ravers > GlobalGame.RAVERS_TUNNEL && PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_TUNNEL, 0) == 0)
            {
                unlockPanel.SetActive(true);
                // Writing 1 to the tunnel score key is what marks the stage unlocked, since every
                // reader treats any nonzero value as open.
                PlayerPrefs.SetInt(GlobalGame.PREF_SCORE_TUNNEL, 1);
                unlockPanel.transform.FindChild("Stage").GetComponent<Image>().sprite = Resources.Load<Sprite>("UnlockPanel/unlocked_tunnel");
                unlockPanel.transform.FindChild("Btn_Yeah").FindChild("StageName").GetComponent<Text>().text = "THE TUNNEL";
            }
            // Checked after the tunnel block, so a round above 400 can unlock both, and the panel
            // then shows the club.
            if (GlobalGame.max_ravers > GlobalGame.RAVERS_CLUB && PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0) == 0)
            {
                PlayerPrefs.SetInt(GlobalGame.PREF_SCORE_CLUB, 1);
                unlockPanel.SetActive(true);
                unlockPanel.transform.FindChild("Stage").GetComponent<Image>().sprite = Resources.Load<Sprite>("UnlockPanel/unlocked_club");
                unlockPanel.transform.FindChild("Btn_Yeah").FindChild("StageName").GetComponent<Text>().text = "THE CLUB";
            }
        }
    }

    void RndAnimSuccessDjObject()
    {
        Vector3 pos = djObject.transform.localPosition;
        // Picks one of the three x offsets; y and z are kept from the current local position.
        pos.x = DJ_OBJECT_POSITION[Random.Range(0, DJ_OBJECT_POSITION.Length)];
        djObject.transform.localPosition = pos;
        // Sets the animation parameter to 2 or 3, as the int overload of Random.Range excludes 4.
        djObjectAnimator.SetInteger("animation", Random.Range(2, 4));
    }

    /// <summary>
    /// Invoked by name from FailClick, so renaming this method breaks that call without a compile
    /// error.
    /// </summary>
    void ShowInterstitial() {
        mobusiMediationLayer.GetMediation(GlobalGame.ZONE_GAMEOVER, MobusiMediationLayerConstants.MEDIATION_FAKE_INTERSTITIAL);
    }
}
