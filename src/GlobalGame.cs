using UnityEngine;

public class GlobalGame : MonoBehaviour {

	public const int RAVERS_TUNNEL = 150;
	public const int RAVERS_CLUB = 400;
	public const float DURATION = 10f;
	public const float TIME_LAPSE = 0.1f;
	public const int TIME_GLOBE_DESTROY = 4;

	//PREFERENCES TAGS
	public const string PREF_MUSIC = "PREF_MUSIC";
	public const string PREF_SOUND = "PREF_SOUNDS";

	//BEAT
	public const float pos_globe_firstLine = 1.5f;
	public const float pos_globe_lastLine = 0.7f;
	public const int raver_green_globe = 3;
	public const int raver_red_globe = 2;
	public const int NUM_INITIAL_RAVERS = 5;
	public const int CLICK_FAIL = 5;

	//ZONES HELP TO ASK REWARD
	public const string ZONE_TITLE = "17";
	public const string ZONE_GAME = "18";
	public const string ZONE_INCENT = "19";
	public const string ZONE_GAMEOVER = "27";

	//GAMEPLAY
	//BEAT OF EVERY LEVEL
	public const int BPM = 110;
	//MARGINS AND POSITIONS
	public static int LIFE = 5;
	public static float bottomMargin = 110;
	public static float topMargin = 190;

	public static float time_Margin_Click = 0.4f;
	public static float space_Margin_Click = 0.4f;
	//THE INTERVAL BETWEEN MOVEMENTS
	public static Vector3 leftStartPosition;
	public static Vector3 leftStopPosition;
	public static Vector3 rightStartPosition;
	public static Vector3 rightStopPosition;

	// Value between 0 and 2 (number of elements in Level enum minus one) that indicates the level where the player is.
	public static int level;
	public static float interval;
	public static bool sound_state;

	public static int rave_indicator = 0;//number of ravers will appear, it is automatically increased at the same time the number of successes increases

	public static string PREF_SCORE_GARAGE = "PREF_SCORE_GARAGE";
	public static string PREF_SCORE_TUNNEL = "PREF_SCORE_TUNNEL";
	public static string PREF_SCORE_CLUB = "PREF_SCORE_CLUB";
	public static string PREF_TIMES_PLAY = "PlayedTimes";

	public static string[] CREW_NAMES = {"alex", "bald", "enri", "hect", "pivon", "punk", "raverA", "raverB", "raverC", "raverD", "raverE", "raverF", "raverG", "raverH", "raverI", "raverJ" };

	public static string[] BUTTON_TYPES ={"NORMAL", "EVIL", "ACID", "CAN", "DRINK", "JAGER", "KNOB", "SKULL", "BOMB", "FISH", "CHICKEN", "POO"};

	public static int INITIAL_RAVERS = 5; // The number of raver at the beginning of a substage
	public static int max_ravers = 0; // Number of ravers that starts the level
	public static int COUNT_DOWN = 5;//START TIME TO COUNT DOWN IN THE LEVELS
	public static float TIME = -1f;//depending of the time that passed the player will get the revard

    /// <summary>
    /// Values per button type for the garage stage; NORMAL is 1 and EVIL is -1 in all three tables,
    /// unlike the other types.
    /// </summary>
    public enum ButtonTypeProbabilitiesGarage
    {
        NORMAL = 1, EVIL = -1, ACID = 100, CAN = 150, DRINK = 150, JAGER = 150, KNOB = 150,
        SKULL = 150, BOMB = 150, FISH = 150, CHICKEN = 150, POO = 100,
    }

    public enum ButtonTypeProbabilitiesTunnel
    {
        NORMAL = 1, EVIL = -1, ACID = 50, CAN = 100, DRINK = 150, JAGER = 150, KNOB = 150,
        SKULL = 150, BOMB = 100, FISH = 150, CHICKEN = 150, POO = 50,
    }

    /// <summary>
    /// Table with no stage suffix; its values are the lowest of the three, e.g. ACID 33 against 50
    /// in the tunnel and 100 in the garage.
    /// </summary>
    public enum ButtonTypeProbabilities
    {
        NORMAL = 1, EVIL = -1, ACID = 33, CAN = 66, DRINK = 150, JAGER = 150, KNOB = 150,
        SKULL = 100, BOMB = 66, FISH = 150, CHICKEN = 100, POO = 33,
    }

    // Relaciona el tipo del botón con su puntuación
    public enum ButtonTypeValues
    {
        NORMAL = 1,
        EVIL = 5,
        ACID = 2,
        CAN = 2,
        DRINK = 2,
        JAGER = 2,
        KNOB = 2,
        SKULL = 5,
        BOMB = 5,
        FISH = 5,
        CHICKEN = 5,
        POO = 5,
        NORMALFAIL = 3,
        NULO = 0,
    }

    // Tipos de botones
    public enum ButtonTypes
    {
        NORMAL = 0,
        EVIL = 1,
        ACID = 2,
        CAN = 3,
        DRINK = 4,
        JAGER = 5,
        KNOB = 6,
        SKULL = 7,
        BOMB = 8,
        FISH = 9,
        CHICKEN = 10,
        POO = 11,
        NULO = 12,

    };

	//state of the game when you switch between levels or in menus
    public enum Level
    {
        GARAGE = 0,
        TUNNEL = 1,
        CLUB = 2,
    };

}
