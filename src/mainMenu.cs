/*
 * Draws and runs the bowling menu with Unity's immediate-mode GUI, switching between menu screens
 * through the curScreen state. Start builds a scale matrix, loads textures, fonts and static GUI
 * styles, and reads the saved settings, names, totals and high scores from PlayerPrefs. Each OnGUI
 * pass draws the background and the sliding title, then hands off to the drawing method for the
 * current screen. Those methods, and Update's Escape handling, change curScreen, nextGameNamePos,
 * gameMode and ballScript.playerCount, and write changed settings back to PlayerPrefs. The name
 * screen finally saves the names and loads level "1".
 */
using System;
using UnityEngine;

[Serializable]
public class mainMenu : MonoBehaviour
{
    [NonSerialized]
    public static int SCREEN_WIDTH;
    [NonSerialized]
    public static int SCREEN_HEIGHT;
    [NonSerialized]
    public static bool retinaDisplay;
    [NonSerialized]
    public static string resourcePrefix;
    /// <summary>
    /// Layout multiplier: every pixel size and offset in this class is written as a base value
    /// times mul, so one layout serves different resolutions.
    /// </summary>
    [NonSerialized]
    public static int mul;
    /// <summary>
    /// Copied from SCREEN_WIDTH/SCREEN_HEIGHT in the constructor; Start divides the real screen
    /// size by these to build guiMatrix.
    /// </summary>
    private float nativeWidth;
    private float nativeHeight;
    private Matrix4x4 guiMatrix;
    /// <summary>
    /// Loop counter shared by enterNameGui and loadSavedData.
    /// </summary>
    private int i;
    /// <summary>
    /// Set when Start Game is pressed; from then on OnGUI shows only "Loading..." in place of any
    /// menu screen.
    /// </summary>
    private bool loading;
    private CUR_SCREEN curScreen;
    [NonSerialized]
    public static int BUTTON_W;
    [NonSerialized]
    public static int BUTTON_H;
    [NonSerialized]
    public static int BUTTON_X;
    [NonSerialized]
    public static int BUTTON_Y_DISP;
    [NonSerialized]
    public static int BUTTON_Y_START;
    private Texture2D gameNameTex;
    /// <summary>
    /// Vertical title positions: gameNamePos is the drawn y, nextGameNamePos is the target it eases
    /// toward, and gameNameVel is the velocity state that Mathf.SmoothDamp carries between frames.
    /// </summary>
    private float gameNameOutPos;
    private float gameNameInPos;
    private float gameNamePos;
    private float nextGameNamePos;
    private float gameNameVel;
    /// <summary>
    /// The static textures, fonts and styles are created once in Start and reused by later
    /// instances, because each is loaded only while it is still null.
    /// </summary>
    [NonSerialized]
    public static Texture2D bgTex;
    [NonSerialized]
    public static Font font1;
    [NonSerialized]
    public static Font font2;
    [NonSerialized]
    public static Font font3;
    [NonSerialized]
    public static GUIStyle btnStyle;
    [NonSerialized]
    public static GUIStyle centerText1;
    [NonSerialized]
    public static GUIStyle centerText2;
    [NonSerialized]
    public static GUIStyle centerText3;
    [NonSerialized]
    public static GUIStyle leftText1;
    [NonSerialized]
    public static GUIStyle roundRectBoxStyle;
    private GUIStyle aboutBtnStyle = new GUIStyle();
    private GUIStyle settingsBtnStyle = new GUIStyle();
    private GUIStyle gmgBtnStyle = new GUIStyle();
    private GUIStyle statsBtnStyle = new GUIStyle();
    private GUIStyle facebookBtnStyle = new GUIStyle();
    private GUIStyle twitterBtnStyle = new GUIStyle();
    private GameObject musicObj;
    [NonSerialized]
    public static bool soundEnabled;
    /// <summary>
    /// Music level from 0 to 4; the volume is musicVol / 4, so 0 is off and 4 is full volume.
    /// </summary>
    [NonSerialized]
    public static int musicVol;
    [NonSerialized]
    public static int totalSparesVal;
    [NonSerialized]
    public static int totalStrikesVal;
    [NonSerialized]
    public static int totalThrowsVal;
    /// <summary>
    /// Shown as a dialog on the main menu that replaces the menu buttons until it is answered.
    /// </summary>
    private bool showRatingMessage;
    private TouchScreenKeyboard keyboard;
    [NonSerialized]
    public static GAME_MODES gameMode = GAME_MODES.NORMAL;
    [NonSerialized]
    public static string[] playerNamesArray = new string[] { "Player 1", "Player 2", "Player 3", "Player 4" };
    private int curEditingName;
    private int[] highscoresArray = new int[5];
    private string[] highscoresNamesArray = new string[5];
    private string version = "1.0.1";
    private string aboutTextString;
    /// <summary>
    /// Runs when the component is created, so SCREEN_WIDTH, SCREEN_HEIGHT and mul must already be
    /// set by then; the copies made here are not updated later. The about text starts with the
    /// version string, and Main appends the rest.
    /// </summary>
    public mainMenu()
    {
        nativeWidth = SCREEN_WIDTH;
        nativeHeight = SCREEN_HEIGHT;
        curScreen = CUR_SCREEN.MAIN_MENU;
        gameNameInPos = 20 * mul;
        nextGameNamePos = gameNameInPos;
        aboutTextString = version + "\n\n";
    }

    public virtual void Start()
    {
        // Scales the fixed SCREEN_WIDTH x SCREEN_HEIGHT layout to the real screen, e.g. a
        // 640-pixel-wide screen with SCREEN_WIDTH 320 gives scale.x 2, so a rect at x 60 is drawn
        // at 120.
        Vector3 scale = default(Vector3);
        scale.x = Screen.width / nativeWidth;
        scale.y = Screen.height / nativeHeight;
        scale.z = 1f;
        guiMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        // Puts the time scale back to normal, since this scene's code does not otherwise set it.
        Time.timeScale = 1f;
        TouchScreenKeyboard.hideInput = true;
        BUTTON_W = 200 * mul;
        BUTTON_H = 50 * mul;
        // Subtraction binds tighter than the shift, so this is (SCREEN_WIDTH - BUTTON_W) / 2,
        // which centres the button; e.g. width 320, mul 1 gives (320 - 200) >> 1 = 60.
        BUTTON_X = SCREEN_WIDTH - BUTTON_W >> 1;
        BUTTON_Y_DISP = 50 * mul;
        // Rows are placed at BUTTON_Y_START plus a multiple of BUTTON_Y_DISP, so the whole column
        // is anchored relative to the vertical centre.
        BUTTON_Y_START = SCREEN_HEIGHT / 2 - 140 * mul;
        gameNameTex = (Texture2D)Resources.Load(resourcePrefix + "gameName");
        // The hidden title position is its own height plus 30 above the top edge, so the texture
        // is fully off-screen before it slides in.
        gameNameOutPos = -gameNameTex.height - 30;
        gameNamePos = gameNameOutPos;
        if (bgTex == null)
        {
            bgTex = (Texture2D)Resources.Load(resourcePrefix + "bg");
        }
        // Unity objects compare as false when they are missing or destroyed, so this check also
        // reloads a font whose object is gone.
        if (!font1)
        {
            font1 = (Font)Resources.Load(resourcePrefix + "fonts/DINPro-Bold-1");
        }
        if (!font2)
        {
            font2 = (Font)Resources.Load(resourcePrefix + "fonts/DINPro-Bold-2");
        }
        if (!font3)
        {
            font3 = (Font)Resources.Load(resourcePrefix + "fonts/DINPro-Bold-3");
        }
        if (btnStyle == null)
        {
            btnStyle = new GUIStyle();
            btnStyle.font = font1;
            btnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix + "button_n");
            btnStyle.active.background = (Texture2D)Resources.Load(resourcePrefix + "button_h");
            btnStyle.normal.textColor = new Color(1f, 1f, 1f, 0.7f);
            btnStyle.active.textColor = new Color(1f, 1f, 1f, 0.7f);
            btnStyle.alignment = TextAnchor.MiddleCenter;
            // Nine-slice borders keep the button corners unstretched at any button size; the extra
            // bottom border and padding lift the text off the thicker bottom edge.
            btnStyle.border.left = btnStyle.border.right = btnStyle.border.top = 15 * mul;
            btnStyle.border.bottom = 19 * mul;
            btnStyle.padding.bottom = 11 * mul;
        }
        if (centerText1 == null)
        {
            centerText1 = new GUIStyle();
            centerText1.font = font1;
            centerText1.normal.textColor = new Color(1f, 1f, 1f, 0.8f);
            centerText1.alignment = TextAnchor.MiddleCenter;
        }
        if (centerText2 == null)
        {
            centerText2 = new GUIStyle();
            centerText2.font = font2;
            centerText2.normal.textColor = new Color(1f, 1f, 1f, 0.8f);
            centerText2.alignment = TextAnchor.UpperCenter;
        }
        if (centerText3 == null)
        {
            centerText3 = new GUIStyle();
            centerText3.font = font3;
            centerText3.normal.textColor = new Color(1f, 1f, 1f, 0.8f);
            centerText3.alignment = TextAnchor.UpperLeft;
        }
        if (leftText1 == null)
        {
            leftText1 = new GUIStyle();
            leftText1.font = font1;
            leftText1.normal.textColor = new Color(1f, 1f, 1f, 0.8f);
            leftText1.alignment = TextAnchor.MiddleLeft;
        }
        if (roundRectBoxStyle == null)
        {
            roundRectBoxStyle = new GUIStyle();
            roundRectBoxStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix + "roundRectBox");
            roundRectBoxStyle.border.left = roundRectBoxStyle.border.right = roundRectBoxStyle.border.top = roundRectBoxStyle.border.bottom = 10;
        }
        aboutBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix + "aboutBtn");
        settingsBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix + "settingsBtn");
        gmgBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix + "gmgBtn");
        statsBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix + "statsBtn");
        facebookBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix + "facebookBtn");
        twitterBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix + "twitterBtn");
        // Must run before the music setup below, because the volume and whether to play depend on
        // the loaded musicVol.
        loadSavedData();
        // A scene object named "music" must exist, because its audio component is used without a
        // null check.
        musicObj = GameObject.Find("music");
        musicObj.audio.volume = musicVol / 4f;
        if (musicVol > 0 && musicObj.audio.isPlaying == false)
            musicObj.audio.Play();
        // Called before firstStartDone is written, so the rating dialog never appears on the very
        // first launch.
        askForRating();
        if (PlayerPrefs.HasKey("firstStartDone") == false)
        {
            PlayerPrefs.SetInt("firstStartDone", 1);
        }
    }

    public virtual void askForRating()
    {
        // Random.Range with int arguments excludes the upper bound, so 10 is one of 20 values and
        // the dialog appears on about 1 in 20 later launches. The flag is keyed by version, so
        // rating one version does not stop the prompt for the next.
        if (PlayerPrefs.HasKey("firstStartDone") == true && PlayerPrefs.HasKey("userRated" + version) == false && UnityEngine.Random.Range(0, 20) == 10)
            showRatingMessage = true;
    }

    public virtual void Update()
    {
        // Escape does the same as each screen's "<<" button, and on the main menu it quits the
        // app.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            switch (curScreen)
            {
                case CUR_SCREEN.MODE_SELECET:
                    nextGameNamePos = gameNameInPos;
                    curScreen = CUR_SCREEN.MAIN_MENU;
                    break;
                // The return target depends on how this screen was reached: VS CPU and single
                // player came from the main menu, so the title slides back in; the other player
                // counts came from MODE_SELECET.
                case CUR_SCREEN.ENTER_NAME:
                    if (gameMode == GAME_MODES.VS_CPU)
                    {
                        nextGameNamePos = gameNameInPos;
                        curScreen = CUR_SCREEN.MAIN_MENU;
                    }
                    else if (ballScript.playerCount == 1)
                    {
                        nextGameNamePos = gameNameInPos;
                        curScreen = CUR_SCREEN.MAIN_MENU;
                    }
                    else
                    {
                        curScreen = CUR_SCREEN.MODE_SELECET;
                    }
                    break;
                case CUR_SCREEN.SETTINGS:
                case CUR_SCREEN.ABOUT:
                case CUR_SCREEN.STATS:
                case CUR_SCREEN.HIGHSCORES:
                    curScreen = CUR_SCREEN.MAIN_MENU;
                    break;
                case CUR_SCREEN.MAIN_MENU:
                    Application.Quit();
                    break;
            }
        }
    }

    public virtual void OnGUI()
    {
        // The matrix has to be set on every OnGUI pass, because each pass starts with the default
        // GUI matrix.
        GUI.matrix = guiMatrix;
        GUI.DrawTexture(new Rect(0f, 0f, SCREEN_WIDTH, SCREEN_HEIGHT), bgTex);
        // The title starts moving only after 0.3 seconds of the level, and then eases toward
        // nextGameNamePos with a 0.4-second smoothing time.
        if (Time.timeSinceLevelLoad > 0.3f)
        {
            gameNamePos = Mathf.SmoothDamp(gameNamePos, nextGameNamePos, ref gameNameVel, 0.4f);
            // Drawing is skipped while the title is within 5 units of its hidden position, where
            // it would be off-screen anyway.
            if (gameNamePos > gameNameOutPos + 5)
            {
                // Centred horizontally with the same shift-halving as the buttons, then moved 4 *
                // mul to the right.
                GUI.DrawTexture(new Rect((SCREEN_WIDTH - gameNameTex.width >> 1) + 4 * mul, gameNamePos, gameNameTex.width, gameNameTex.height), gameNameTex);
            }
        }
        if (loading == true)
        {
            GUI.Label(new Rect(SCREEN_WIDTH - 200 * mul >> 1, 362 * mul, 200 * mul, 30 * mul), "Loading...", centerText1);
        }
        else
        {
            switch (curScreen)
            {
                case CUR_SCREEN.MAIN_MENU:
                    mainMenuGui();
                    break;
                case CUR_SCREEN.SETTINGS:
                    settingsGui();
                    break;
                case CUR_SCREEN.MODE_SELECET:
                    modeSelectGui();
                    break;
                case CUR_SCREEN.ENTER_NAME:
                    enterNameGui();
                    break;
                case CUR_SCREEN.ABOUT:
                    aboutGui();
                    break;
                case CUR_SCREEN.STATS:
                    statsGui();
                    break;
                case CUR_SCREEN.HIGHSCORES:
                    highscoresGui();
                    break;
            }
        }
    }

    public virtual void mainMenuGui()
    {
        // While the rating dialog is visible, none of the menu buttons are drawn, so the player
        // has to answer it first.
        if (showRatingMessage == true)
        {
            // The box is drawn at half alpha and GUI.color is restored right after, so only the
            // box is translucent.
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.5f);
            GUI.Box(new Rect(SCREEN_WIDTH - 280 * mul >> 1, SCREEN_HEIGHT - 130 * mul >> 1, 280 * mul, 130 * mul), string.Empty, roundRectBoxStyle);
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
            GUI.Label(new Rect(SCREEN_WIDTH - 280 * mul >> 1, SCREEN_HEIGHT - 130 * mul >> 1, 280 * mul, 70 * mul), "Love Bowling Game 3D?\nPlease rate it in the App Store!", centerText1);
            if (GUI.Button(new Rect((SCREEN_WIDTH - 280 * mul >> 1) + 10 * mul, (SCREEN_HEIGHT - 130 * mul >> 1) + 75 * mul, 125 * mul, BUTTON_H), "Later", btnStyle))
                showRatingMessage = false;
            if (GUI.Button(new Rect((SCREEN_WIDTH - 280 * mul >> 1) + 145 * mul, (SCREEN_HEIGHT - 130 * mul >> 1) + 75 * mul, 125 * mul, BUTTON_H), "Rate Now!", btnStyle))
            {
                // Marks this version as rated, so askForRating will not pick it again on later
                // launches.
                PlayerPrefs.SetInt("userRated" + version, 1);
                Application.OpenURL("market://details?id=com.weltaria.BowlingGame3D");
                showRatingMessage = false;
            }
        }
        else
        {
            // Pressing a game-mode button sends the title to its hidden position, and it slides
            // away while the next screen is drawn.
            if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP, BUTTON_W, BUTTON_H), "Single Player", btnStyle))
            {
                nextGameNamePos = gameNameOutPos;
                gameMode = GAME_MODES.NORMAL;
                // Single player uses one name slot; VS CPU below sets two slots, but enterNameGui
                // shows only the first for that mode.
                ballScript.playerCount = 1;
                curScreen = CUR_SCREEN.ENTER_NAME;
            }
            if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP * 2, BUTTON_W, BUTTON_H), "Pass n Play", btnStyle))
            {
                nextGameNamePos = gameNameOutPos;
                curScreen = CUR_SCREEN.MODE_SELECET;
            }
            if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP * 3, BUTTON_W, BUTTON_H), "VS. CPU", btnStyle))
            {
                nextGameNamePos = gameNameOutPos;
                gameMode = GAME_MODES.VS_CPU;
                ballScript.playerCount = 2;
                curScreen = CUR_SCREEN.ENTER_NAME;
            }
            // The 20 * mul extra offset opens a gap between the game-mode buttons and the settings
            // and scores buttons.
            if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP * 4 + 20 * mul, BUTTON_W, BUTTON_H), "Settings", btnStyle))
            {
                curScreen = CUR_SCREEN.SETTINGS;
            }
            if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP * 5 + 20 * mul, BUTTON_W, BUTTON_H), "High Scores", btnStyle))
            {
                curScreen = CUR_SCREEN.HIGHSCORES;
            }
            if (GUI.Button(new Rect(0f, SCREEN_HEIGHT - 45 * mul, 45 * mul, 45 * mul), string.Empty, aboutBtnStyle))
            {
                curScreen = CUR_SCREEN.ABOUT;
            }
            if (GUI.Button(new Rect(SCREEN_WIDTH - 50 * mul >> 1, SCREEN_HEIGHT - 45 * mul, 50 * mul, 50 * mul), string.Empty, statsBtnStyle))
            {
                curScreen = CUR_SCREEN.STATS;
            }
            if (GUI.Button(new Rect(SCREEN_WIDTH - 45 * mul, SCREEN_HEIGHT - 45 * mul, 45 * mul, 45 * mul), string.Empty, gmgBtnStyle))
            {
                Application.OpenURL("market://search?q=weltaria");
            }
        }
    }

    public virtual void settingsGui()
    {
        // The label shows the current state, and a press flips the flag and saves it at once.
        if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP * 2, BUTTON_W, BUTTON_H), "Sound FX: " + (soundEnabled ? "ON" : "OFF"), btnStyle))
        {
            if (soundEnabled)
                soundEnabled = false;
            else
                soundEnabled = true;
            PlayerPrefs.SetInt("soundEnabled", soundEnabled ? 1 : 0);
        }
        // Each press steps through the levels 0 to 4 and wraps: e.g. at 4 (shown "100%") a press
        // makes 5, which resets to 0 ("OFF") and sets the volume to 0. Going from 0 to 1 starts
        // playback if the music was stopped.
        if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP * 3, BUTTON_W, BUTTON_H), "Music: " + ((musicVol > 0) ? musicVol * 25 + "%" : "OFF"), btnStyle))
        {
            ++musicVol;
            if (musicVol > 4)
                musicVol = 0;
            musicObj.audio.volume = musicVol / 4f;
            PlayerPrefs.SetInt("musicVol", musicVol);
            if (musicVol > 0 && musicObj.audio.isPlaying == false)
                musicObj.audio.Play();
        }
        if (GUI.Button(new Rect(5 * mul, SCREEN_HEIGHT - 50 * mul, 50 * mul, BUTTON_H), "<<", btnStyle))
        {
            curScreen = CUR_SCREEN.MAIN_MENU;
        }
    }

    /// <summary>
    /// All three buttons keep NORMAL mode and differ only in the player count passed on to the name
    /// screen.
    /// </summary>
    public virtual void modeSelectGui()
    {
        GUI.Label(new Rect(SCREEN_WIDTH - 200 * mul >> 1, 50 * mul, 200 * mul, 30 * mul), "Select Players", centerText1);
        if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP, BUTTON_W, BUTTON_H), "2 Players", btnStyle))
        {
            gameMode = GAME_MODES.NORMAL;
            ballScript.playerCount = 2;
            curScreen = CUR_SCREEN.ENTER_NAME;
        }
        if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP * 2, BUTTON_W, BUTTON_H), "3 Players", btnStyle))
        {
            gameMode = GAME_MODES.NORMAL;
            ballScript.playerCount = 3;
            curScreen = CUR_SCREEN.ENTER_NAME;
        }
        if (GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP * 3, BUTTON_W, BUTTON_H), "4 Players", btnStyle))
        {
            gameMode = GAME_MODES.NORMAL;
            ballScript.playerCount = 4;
            curScreen = CUR_SCREEN.ENTER_NAME;
        }
        if (GUI.Button(new Rect(5 * mul, SCREEN_HEIGHT - 50 * mul, 50 * mul, BUTTON_H), "<<", btnStyle))
        {
            // Only the back path to the main menu slides the title back in; moving forward to the
            // name screen leaves it hidden.
            nextGameNamePos = gameNameInPos;
            curScreen = CUR_SCREEN.MAIN_MENU;
        }
    }

    public virtual void enterNameGui()
    {
        if (gameMode == GAME_MODES.VS_CPU)
        {
            // Tapping a name clears it before the keyboard opens, so the keyboard starts with
            // empty text.
            if (GUI.Button(new Rect(SCREEN_WIDTH - 260 * mul >> 1, 120 * mul, 260 * mul, 40 * mul), playerNamesArray[0], btnStyle))
            {
                curEditingName = 0;
                playerNamesArray[curEditingName] = string.Empty;
                keyboard = TouchScreenKeyboard.Open(playerNamesArray[0], TouchScreenKeyboardType.Default, false, false, false, true);
            }
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.5f);
            GUI.Label(new Rect(SCREEN_WIDTH - 300 * mul >> 1, 300 * mul, 300 * mul, 30 * mul), "Tap on the Name to Edit", centerText1);
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
        }
        else
        {
            // The group's top moves up 27 * mul per player so the list stays near the middle: with
            // mul 1, 2 players start at y 96 and 4 players at y 42. Rows are 50 * mul apart inside
            // the group.
            GUI.BeginGroup(new Rect(SCREEN_WIDTH - 260 * mul >> 1, 150 * mul - ballScript.playerCount * 27 * mul, 260 * mul, 300 * mul));
            i = 0;
            while (i < ballScript.playerCount)
            {
                if (GUI.Button(new Rect(0f, i * 50 * mul, 260 * mul, 40 * mul), playerNamesArray[i], btnStyle))
                {
                    curEditingName = i;
                    playerNamesArray[curEditingName] = string.Empty;
                    keyboard = TouchScreenKeyboard.Open(playerNamesArray[i], TouchScreenKeyboardType.Default, false, false, false, true);
                }
                i++;
            }
            GUI.EndGroup();
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.5f);
            // Adds the plural "s" only when more than one name is shown.
            GUI.Label(new Rect(SCREEN_WIDTH - 300 * mul >> 1, 300 * mul, 300 * mul, 30 * mul), "Tap on the Name" + ((ballScript.playerCount <= 1) ? string.Empty : "s") + " to Edit", centerText1);
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
        }
        // While the keyboard is open, its text is copied into the slot being edited on every pass,
        // after being cut to its first 10 characters; writing the cut text back also limits what
        // the keyboard shows.
        if (keyboard != null && keyboard.active)
        {
            if (keyboard.text.Length > 10)
            {
                string tempStr = string.Empty;
                i = 0;
                while (i < 10)
                {
                    tempStr += keyboard.text[i];
                    i++;
                }
                keyboard.text = tempStr;
            }
            playerNamesArray[curEditingName] = keyboard.text;
        }
        // Once the keyboard has closed, any name left empty falls back to "Player n", where n is
        // the slot index plus 1, so a cleared but unedited name is not kept blank.
        if (keyboard != null && !keyboard.active)
        {
            i = 0;
            while (i < ballScript.playerCount)
            {
                if (playerNamesArray[i] == string.Empty)
                {
                    playerNamesArray[i] = "Player " + (i + 1);
                }
                i++;
            }
        }
        if (GUI.Button(new Rect(SCREEN_WIDTH - 125 * mul, SCREEN_HEIGHT - 50 * mul, 120 * mul, BUTTON_H), "Start Game", btnStyle))
        {
            // Setting loading first makes the following GUI passes show "Loading..." while the
            // level loads.
            loading = true;
            // All four slots are saved, including ones not used in this game, so names typed
            // earlier are kept.
            savePlayerNames();
            Application.LoadLevel("1");
        }
        if (GUI.Button(new Rect(5 * mul, SCREEN_HEIGHT - 50 * mul, 50 * mul, BUTTON_H), "<<", btnStyle))
        {
            if (gameMode == GAME_MODES.VS_CPU)
            {
                nextGameNamePos = gameNameInPos;
                curScreen = CUR_SCREEN.MAIN_MENU;
            }
            else if (ballScript.playerCount == 1)
            {
                nextGameNamePos = gameNameInPos;
                curScreen = CUR_SCREEN.MAIN_MENU;
            }
            else
            {
                curScreen = CUR_SCREEN.MODE_SELECET;
            }
        }
    }

    public virtual void statsGui()
    {
        GUI.Label(new Rect(SCREEN_WIDTH - 280 * mul >> 1, BUTTON_Y_START + BUTTON_Y_DISP, 280 * mul, 20 * mul), "Total Strikes", centerText1);
        // centerText3 is a static style shared with other screens, so it is switched to centred
        // for each number and set back to UpperLeft straight after.
        centerText3.alignment = TextAnchor.UpperCenter;
        GUI.Label(new Rect(SCREEN_WIDTH - 280 * mul >> 1, BUTTON_Y_START + BUTTON_Y_DISP + 25 * mul, 280 * mul, 60 * mul), string.Empty + totalStrikesVal, centerText3);
        centerText3.alignment = TextAnchor.UpperLeft;
        GUI.Label(new Rect(SCREEN_WIDTH - 280 * mul >> 1, BUTTON_Y_START + BUTTON_Y_DISP + 100 * mul, 280 * mul, 20 * mul), "Total Spares", centerText1);
        centerText3.alignment = TextAnchor.UpperCenter;
        GUI.Label(new Rect(SCREEN_WIDTH - 280 * mul >> 1, BUTTON_Y_START + BUTTON_Y_DISP + 125 * mul, 280 * mul, 60 * mul), string.Empty + totalSparesVal, centerText3);
        centerText3.alignment = TextAnchor.UpperLeft;
        GUI.Label(new Rect(SCREEN_WIDTH - 280 * mul >> 1, BUTTON_Y_START + BUTTON_Y_DISP + 200 * mul, 280 * mul, 20 * mul), "Total Throws", centerText1);
        centerText3.alignment = TextAnchor.UpperCenter;
        GUI.Label(new Rect(SCREEN_WIDTH - 280 * mul >> 1, BUTTON_Y_START + BUTTON_Y_DISP + 225 * mul, 280 * mul, 60 * mul), string.Empty + totalThrowsVal, centerText3);
        centerText3.alignment = TextAnchor.UpperLeft;
        if (GUI.Button(new Rect(5 * mul, SCREEN_HEIGHT - 50 * mul, 50 * mul, BUTTON_H), "<<", btnStyle))
        {
            curScreen = CUR_SCREEN.MAIN_MENU;
        }
    }

    public virtual void highscoresGui()
    {
        GUI.Label(new Rect(SCREEN_WIDTH - 280 * mul >> 1, BUTTON_Y_START + BUTTON_Y_DISP, 280 * mul, 25 * mul), "Local High Scores\n (Single Player)", centerText1);
        // Names go in the left half, aligned right so they end at the centre line; the scores go
        // in the right half from 10 * mul past the centre, so each name sits beside its score.
        centerText3.alignment = TextAnchor.UpperRight;
        GUI.Label(new Rect(0f, BUTTON_Y_START + BUTTON_Y_DISP + 60 * mul, SCREEN_WIDTH / 2, 130 * mul), highscoresNamesArray[0] + " :\n" + highscoresNamesArray[1] + " :\n" + highscoresNamesArray[2] + " :\n" + highscoresNamesArray[3] + " :\n" + highscoresNamesArray[4] + " :", centerText3);
        centerText3.alignment = TextAnchor.UpperLeft;
        // The (object) casts let each conditional mix an int score with the "--" string; a score
        // of 0 or less, including an empty slot, shows "--".
        GUI.Label(new Rect(SCREEN_WIDTH / 2 + 10 * mul, BUTTON_Y_START + BUTTON_Y_DISP + 60 * mul, SCREEN_WIDTH / 2, 130 * mul), ((highscoresArray[0] > 0) ? (object)highscoresArray[0] : "--") + "\n" + ((highscoresArray[1] > 0) ? (object)highscoresArray[1] : "--") + "\n" + ((highscoresArray[2] > 0) ? (object)highscoresArray[2] : "--") + "\n" + ((highscoresArray[3] > 0) ? (object)highscoresArray[3] : "--") + "\n" + ((highscoresArray[4] > 0) ? (object)highscoresArray[4] : "--"), centerText3);
        if (GUI.Button(new Rect(5 * mul, SCREEN_HEIGHT - 50 * mul, 50 * mul, BUTTON_H), "<<", btnStyle))
        {
            curScreen = CUR_SCREEN.MAIN_MENU;
        }
    }

    public virtual void aboutGui()
    {
        // The text is drawn twice, first in black shifted by 1 * mul and then in the normal colour
        // on top, which gives it a drop shadow. The colour is restored because centerText1 is
        // shared by other screens.
        centerText1.normal.textColor = Color.black;
        GUI.Label(new Rect(1 * mul, 1 * mul, SCREEN_WIDTH, SCREEN_HEIGHT), aboutTextString, centerText1);
        centerText1.normal.textColor = new Color(1f, 1f, 1f, 0.8f);
        GUI.Label(new Rect(0f, 0f, SCREEN_WIDTH, SCREEN_HEIGHT), aboutTextString, centerText1);
        // With alpha 0 the button is invisible and is placed over the link line of the about text,
        // so tapping that text opens the page.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0f);
        if (GUI.Button(new Rect(SCREEN_WIDTH - 280 * mul >> 1, SCREEN_HEIGHT / 2 + 75 * mul, 280 * mul, 50 * mul), string.Empty))
        {
            Application.OpenURL("http://www.weltaria.example/");
        }
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
        if (GUI.Button(new Rect(SCREEN_WIDTH - 185 * mul, SCREEN_HEIGHT - 50 * mul, 180 * mul, BUTTON_H), "Rate This Game", btnStyle))
        {
            Application.OpenURL("market://details?id=com.weltaria.BowlingGame3D");
        }
        // The two icon buttons are each BUTTON_H square and sit side by side, the left one ending
        // exactly at the horizontal centre.
        if (GUI.Button(new Rect(SCREEN_WIDTH / 2 - BUTTON_H, SCREEN_HEIGHT - 130 * mul, BUTTON_H, BUTTON_H), string.Empty, facebookBtnStyle))
        {
            Application.OpenURL("http://www.facebook.com/weltaria");
        }
        if (GUI.Button(new Rect(SCREEN_WIDTH / 2, SCREEN_HEIGHT - 130 * mul, BUTTON_H, BUTTON_H), string.Empty, twitterBtnStyle))
        {
            Application.OpenURL("http://twitter.com/weltaria");
        }
        if (GUI.Button(new Rect(5 * mul, SCREEN_HEIGHT - 50 * mul, 50 * mul, BUTTON_H), "<<", btnStyle))
        {
            curScreen = CUR_SCREEN.MAIN_MENU;
        }
    }

    public virtual void savePlayerNames()
    {
        PlayerPrefs.SetString("playerName0", playerNamesArray[0]);
        PlayerPrefs.SetString("playerName1", playerNamesArray[1]);
        PlayerPrefs.SetString("playerName2", playerNamesArray[2]);
        PlayerPrefs.SetString("playerName3", playerNamesArray[3]);
    }

    /// <summary>
    /// Every value has a fallback for first launch: the default names, sound on, music level 1
    /// (25%), zero totals, and five high-score slots named "Player" with score 0.
    /// </summary>
    public virtual void loadSavedData()
    {
        playerNamesArray[0] = PlayerPrefs.GetString("playerName0", "Player 1");
        playerNamesArray[1] = PlayerPrefs.GetString("playerName1", "Player 2");
        playerNamesArray[2] = PlayerPrefs.GetString("playerName2", "Player 3");
        playerNamesArray[3] = PlayerPrefs.GetString("playerName3", "Player 4");
        soundEnabled = (PlayerPrefs.GetInt("soundEnabled", 1) == 0) ? false : true;
        musicVol = PlayerPrefs.GetInt("musicVol", 1);
        totalSparesVal = PlayerPrefs.GetInt("totalSparesVal", 0);
        totalStrikesVal = PlayerPrefs.GetInt("totalStrikesVal", 0);
        totalThrowsVal = PlayerPrefs.GetInt("totalThrowsVal", 0);
        i = 0;
        // The high scores are read from five keys with indexes 0 to 4; highscoresGui shows them in
        // that order.
        while (i < 5)
        {
            highscoresNamesArray[i] = PlayerPrefs.GetString("highscoresName" + i, "Player");
            highscoresArray[i] = PlayerPrefs.GetInt("highscoresVal" + i, 0);
            i++;
        }
    }

    /// <summary>
    /// Adds the credit lines and the final link line to the about text that the constructor started
    /// with the version; aboutGui draws the result.
    /// </summary>
    public virtual void Main()
    {
        aboutTextString += "Copyright © WeltaRia\n\nDeveloped by WeltaRia\nAlex Rowan\nJamie Rowan\n\n";
        aboutTextString += "Go to WeltaRia Website »";
    }
}
