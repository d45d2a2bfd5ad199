/*
 * Runs a whole bowling game from one MonoBehaviour on the ball. Start caches scene objects by
 * path, loads PlayerPrefs data and builds the screen table. Update then sends input either to the
 * ball-select carousel or to the lane, where a swipe that starts in the bottom third ends in
 * throwTheBall. Lane triggers and collisions mark fallen pins; when the ball reaches the end they
 * schedule resetBall, which records the shot, rescores through resetPins and calculateFrameScores,
 * passes the turn with switchTurn and hands the next throw to a human or to the aiStart coroutine.
 * Screen changes only take effect once updateMenuSystem finishes its button animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

[System.Serializable] public partial class mainScript : MonoBehaviour
{
	private bool FREE_VERSION=false;
	/// <summary>
	/// Loop counters shared by most methods, so a method must not call another looping method from
	/// inside its own loop over the same field, or the caller's count is overwritten.
	/// </summary>
	private int i;
	private int j;
	private int screenWidth;
	/// <summary>
	/// Screen width divided by 320, so swipe thresholds written for a 320-wide screen scale with
	/// the device; a 640-pixel-wide screen gives 2.
	/// </summary>
	private float screenMul;
	private Rigidbody thisRigidbody;
	private Transform thisTransform;
	private Transform cameraObjTransform;
	private GameObject innerMeshObj;
	private Transform innerMeshTransform;
	private Transform ballShadowObjTransform;
	private GameObject ballGutterShadowObj;
	private GameObject[] pinsArray;
	private Rigidbody[] pinsRigidbodyArray;//storing the rigidbodies of the pins
	private GameObject levelParentObj;
	private Transform touchTrailObjTransform;
	private GameObject gameOverParticlesParent;
	private GameObject bannerAdPlaceObj;
	private GameObject menuBgObj;
	private GameObject menuParticleObj;
	private GameObject[] uiPinsDisplayObjArray;
	//scorecard
	private GameObject scorecardObj;
	private RectTransform scorecardParentRectTransform;
	/// <summary>
	/// Anchored Y of the fully shown scorecard. The position used is this minus scorecardAnimValue
	/// times this, so it is 0 when hidden (value 1) and this value when shown (value 0).
	/// </summary>
	private float scorecardTargetPosY;
	private Transform scorecardArrowTransform;
	/// <summary>
	/// One text per ball slot: nine frames of two slots plus three for the tenth frame make 21.
	/// </summary>
	private Text[] scorecardScoreTexts=new Text[21];
	/// <summary>
	/// Running total under each of the ten frames.
	/// </summary>
	private Text[] scorecardTotalTexts=new Text[10];
	private RectTransform[] scorecardNamesBtnsRectTransform=new RectTransform[4];
	private Text[] scorecardNamesTexts=new Text[4];
	//bottom blinking text
	private GameObject bottomBlinkingTextObj;
	private Text bottomBlinkingTextText;
	//terms display
	private GameObject termDisplayObj;
	//curTurnDisplay
	private RectTransform curTurnDisplayRectTransform;
	/// <summary>
	/// Anchored X of the shown turn banner; the same value-times-target formula as the scorecard
	/// slides it out to 0.
	/// </summary>
	private float curTurnDisplayTargetPosX;
	private Text curTurnDisplayText;
	//EnterName screen
	private InputField[] enterNamePlayerTexts=new InputField[4];
	//BallSelect screen
	private GameObject ballSelectLeftArrow;
	private GameObject ballSelectRightArrow;
	private Text ballSelectOkBtnText;
	private Text ballSelectSetTitleText;
	private GameObject ballsLockedObj;
	//GameOver screen
	private Text gameOverText;
	private GameObject gameOverButtonsParent;
	//HighScores
	private Text highScoreText;
	//Settings
	private Toggle spinToggleComponent1;
	private Toggle spinToggleComponent2;
	//throw mechanism
	public LayerMask layerMaskGround;
	private RaycastHit rayHit;
	private float camVelocityX;
	private float camVelocityZ;
	private float camTargetPosZ;
	private float camTargetPosX;
	/// <summary>
	/// Sideways limit for the camera target, stored as an int.
	/// </summary>
	private int camTargetPosLimitX;
	private int camTargetPosLimitZ;
	private float curX;
	private float prevX;
	/// <summary>
	/// Height of the bottom touch zone in pixels. A throw must start below it, and its value is
	/// also the swipe length that maps to full force.
	/// </summary>
	private int TAP_RECT_HEIGHT;
	private bool tapStarted;
	private Vector2 tapStartPos;
	private Vector2 tapEndPos;
	private float tapStartTime;
	private float tapEndTime;
	/// <summary>
	/// Gesture time turned into a force factor; quicker swipes give larger factors.
	/// </summary>
	private float tapEndDuration;
	private int minForce;
	private int maxForce;
	/// <summary>
	/// Upward swipe distance in pixels below which a release is not a throw; it is also added as
	/// the base force.
	/// </summary>
	private int forceCancel;
	private float shootForce;
	private float shootAngle;
	private int MAX_SHOOT_ANGLE;
	private int SHOOT_FORCE;
	private bool bGamePaused;
	private bool bGameComplete;
	private bool shotStarted;
	private bool hitStarted;
	private bool ballReachedEnd;
	private bool enteredGutterballTrigger;
	/// <summary>
	/// Per player, the next free slot in eachShotScoreArray. A strike uses one slot here, so this
	/// can trail throwNumForString.
	/// </summary>
	private int[] throwNumber=new int[4];
	/// <summary>
	/// Per player, the next free slot in eachShotScoreString, where a strike before the tenth frame
	/// takes two slots, "X" and "-".
	/// </summary>
	private int[] throwNumForString=new int[4];
	/// <summary>
	/// 0 for the first ball of a rack, 1 for the second; resetPins always sets it back to 0.
	/// </summary>
	private int curShot;
	/// <summary>
	/// Frame index shared by all players. It moves on only after the last player finishes a frame
	/// and never passes 9.
	/// </summary>
	private int curFrame;
	/// <summary>
	/// Per player, the first frame whose running total is still unknown; above 9 means that
	/// player's game is over.
	/// </summary>
	private int[] nextFrameToCalculate=new int[4];
	/// <summary>
	/// Per player, the eachShotScoreArray index of the first ball of the frame that
	/// nextFrameToCalculate points at.
	/// </summary>
	private int[] nextFrameToCalculateShotNum=new int[4];
	private int[][] runningTotalScoreArray=new int[][]{new int[10], new int[10], new int[10], new int[10]};
	/// <summary>
	/// Pins knocked down by each ball, per player; resetScores fills it with -1 so unplayed slots
	/// are marked.
	/// </summary>
	private int[][] eachShotScoreArray=new int[][]{new int[21], new int[21], new int[21], new int[21]};
	private string[][] eachShotScoreString=new string[][]{new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty}, new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty}, new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty}, new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty}};
	/// <summary>
	/// Per player and frame: -1 undecided, 1 strike, 2 spare, 0 open. Only the first ball that
	/// decides a frame writes it, so later balls in the tenth frame never change it.
	/// </summary>
	private int[][] strikeSpareArray=new int[][]{new int[10], new int[10], new int[10], new int[10]};
	/// <summary>
	/// Per player, a throw index after which strike chains start counting again, so a fourth strike
	/// in a row is not shown as a second turkey.
	/// </summary>
	private int[] lastTurkeyHappened=new int[4];
	/// <summary>
	/// Index of the player who throws next, 0 up to playerCount minus 1.
	/// </summary>
	private int currentTurn;
	/// <summary>
	/// Index of the player shown as winner in a multi-player game.
	/// </summary>
	private int passNPlayWinner;
	/// <summary>
	/// Sideways limit for positioning the ball before a throw, in world units either side of
	/// centre.
	/// </summary>
	private float ballOffsetLimit;
	private Vector3 ballStartPos;
	private Vector3[] pinPosArray=new Vector3[10];
	/// <summary>
	/// Set to 1 the first time a pin leaves its fall trigger during the current rack, so no pin is
	/// counted twice.
	/// </summary>
	private int[] fallenArray=new int[10];
	private int totalFallenPins;
	//
	private bool scorecardActive;
	/// <summary>
	/// 1 means the scorecard is hidden and 0 means fully shown; Update eases it toward
	/// scorecardAnimTarget.
	/// </summary>
	private float scorecardAnimValue=1f;
	private float scorecardAnimTarget;
	private float scorecardAnimVel;
	//
	private string playerNameString;
	private int scorecardCurrentPlayer;
	/// <summary>
	/// True when the player opened the card with the arrow. Hiding it then skips the turn-change
	/// steps in onScorecardHide.
	/// </summary>
	private bool scorecardShowingFromArrow;
	//
	private float curTurnAnimValue=1f;
	private float curTurnAnimTarget;
	private float curTurnAnimVel;
	//
	private int pauseBtnSize;
	private bool showHelpScreen=true;
	//vs cpu
	private bool aiPlaying;
	//ball select
	private int[] curSelectedBall=new int[4];
	private bool ballSelectionActive;
	/// <summary>
	/// Per player, the chosen ball set, 0 or 1.
	/// </summary>
	private int[] ballSelectionGroup=new int[4];
	private GameObject ballSelectionParentObj;
	private GameObject ballSelectionObj;
	private GameObject ballSelectedObj;
	/// <summary>
	/// Carousel ball groups indexed by set and then by ball position.
	/// </summary>
	private GameObject[,] ballSelInnerBallsArray;
	private Transform[] ballSelBallsTransArray;
	private float ballSelRotationVel;
	private float ballSelRotationTarget;
	private Vector3 ballSelBallRotateSpeed;
	/// <summary>
	/// Two sets of eight textures; a ball's texture index is set times 8 plus position, so set 1
	/// ball 3 is texture 11.
	/// </summary>
	private Texture[] ballsTextures=new Texture[16];
	private bool showBallSelectHelp=true;
	private Toggle randomBallToggleComponent;
	/// <summary>
	/// Per player: 1 picks a random ball from the chosen set on every turn, 0 uses the chosen ball.
	/// </summary>
	private int[] randomBallEnabled=new int[4];
	private Vector2[] ballTexOffsetArray=new Vector2[]
	{
		new Vector2(0,  0.75f),
		new Vector2(0.5f, 0.75f),
		new Vector2(0,  0.5f),
		new Vector2(0.5f, 0.5f),
		new Vector2(0,  0.25f),
		new Vector2(0.5f, 0.25f),
		new Vector2(0,  0),
		new Vector2(0.5f, 0),
	};
	//stats
	[System.NonSerialized] public static int totalStrikesVal;
	[System.NonSerialized] public static int totalSparesVal;
	[System.NonSerialized] public static int totalThrowsVal;
	[System.NonSerialized] public static int totalGamesPlayed;
	[System.NonSerialized] public static int totalScore;
	[System.NonSerialized] public static int bestScore;
	//highscores
	private int[] highscoresArray=new int[5];
	private string[] highscoresNamesArray=new string[5];
	//sounds
	private bool strikeSoundPlayed;
	private AudioSource musicAudioSource;
	private AudioSource thisAudioSource;
	private AudioSource ballRollingAudioSource;
	public AudioClip buttonClickSound;
	public AudioClip onePinFallSound;//sound for when 1 pin is fallen by the thrown ball
	public AudioClip[] strikeSounds;
	public AudioClip[] strikeCheersSounds,spareCheersSounds,gutterballSounds;
	public AudioClip gameCompleteSound,gameCompleteMusic;
	[System.NonSerialized] public static bool soundEnabled=true;
	[System.NonSerialized] public static bool soundCheersEnabled=true;
	[System.NonSerialized] public static float musicVol=0.55f;
	private float musicVolMultiplierMenu=1f;
	/// <summary>
	/// Music volume is the slider value times this multiplier; a slider at 0.8 plays at 0.6 during
	/// play.
	/// </summary>
	private float musicVolMultiplierInGame=0.75f;
	//settings
	private bool spinAfterThrow=true;
	/// <summary>
	/// Sideways acceleration applied during the roll when spin is drawn during the swipe instead of
	/// after the throw.
	/// </summary>
	private float spinValue;
	private float spinTouchStartX;
	private float spinTouchMinX;
	private float spinTouchMaxX;
	private float spinTouchEndX;
	//menu system
	private System.Collections.Hashtable screensNameArray;
	private GameObject[] screensObjArray;
	private string[] screensNameStringsArray=new string[]{
		"MainMenu",
		"ModeSelect",
		"EnterName",
		"About",
		"BallSelect",
		"Stats",
		"InGame",
		"Pause",
		"GameOver",
		"MessageBox",
		"Help",
		"Settings",
		"HighScores"
	};
	private string curScreen;
	private string prevScreen;
	/// <summary>
	/// The string "null" marks that no screen change is queued.
	/// </summary>
	private string screenToGoAfterMenuAnim="null";
	[System.NonSerialized] public static float dtTimeAtLastFrame;//last frame time in realTime
	[System.NonSerialized] public static float dtTimeAtCurrentFrame;//current frame time in realTime
	[System.NonSerialized] public static float deltaTimeCustom;//time difference between current and last frame local time
	[System.NonSerialized] public static string version="v1.1";
	[System.NonSerialized] public static bool bAnimateGui=true;
	private float btnAnimVel;
	/// <summary>
	/// Progress of the screen button animation from 0 to 1, read by other scripts through this
	/// static.
	/// </summary>
	[System.NonSerialized] public static float btnAnimValue=1f;
	private float btnAnimTarget;
	/// <summary>
	/// Distance from the target at which the animation counts as finished; it is looser when
	/// heading to 1.
	/// </summary>
	private float btnAnimCompleteCheckVal;
	/// <summary>
	/// Name of a method to Invoke when the current button animation ends; empty means none.
	/// </summary>
	private string whatToDoAfterMenuAnim="";
	[System.NonSerialized] public static float gameNamePos=1;
	private float gameNameTargetPos;
	private float gameNameVel;
	//game mode
	[System.NonSerialized] public static GAME_MODES gameMode=GAME_MODES.NORMAL;
	[System.NonSerialized] public static int playerCount=1;
	//player names
	[System.NonSerialized] public static string[] playerNames=new string[]{"Player 1","Player 2","Player 3","Player 4"};
	[System.NonSerialized] public static string averageScore=string.Empty;
	//rating prompt
	private string rateUrl=string.Empty;
	private WWW wwwRateGameUrlData;
	//cheat
	private bool CHEAT_ENABLED;
	private int cheatTapCount;
	//banner
	[System.NonSerialized] public static int adDisplacement;
	
	
	
	
	/// <summary>
	/// Sets tuning values when the component is built. The tap zone and pause button sizes are
	/// taken from the screen size at that moment, so a 960-pixel-high screen gives a 300-pixel tap
	/// zone.
	/// </summary>
	public mainScript()
	{
		var limitX = 2.5f;
		// The int cast drops the fraction, so the camera follows the ball sideways only to 2 units
		// either side, not 2.5.
		this.camTargetPosLimitX=(int)limitX;
		this.camTargetPosLimitZ=85;
		this.TAP_RECT_HEIGHT=(int)(Screen.height / 3.2f);
		this.minForce=30;
		this.maxForce=70;
		this.forceCancel=20;
		this.MAX_SHOOT_ANGLE=25;
		this.SHOOT_FORCE=70;
		this.ballOffsetLimit=4.5f;
		this.scorecardAnimTarget=this.scorecardAnimValue;
		this.curTurnAnimTarget=this.curTurnAnimValue;
		// Side of the square pause-button area in the bottom-left corner; a 640-pixel-wide screen
		// gives 100.
		this.pauseBtnSize=(int)(Screen.width / 6.4f);
		this.musicVolMultiplierMenu=1f;
		this.musicVolMultiplierInGame=0.75f;
		this.spinAfterThrow=true;
		this.curScreen=this.screensNameStringsArray[0];
		this.prevScreen=this.screensNameStringsArray[0];
		this.screenToGoAfterMenuAnim="null";
		this.whatToDoAfterMenuAnim=string.Empty;
	}
	
	public virtual void Awake()
	{
		this.curTurnDisplayRectTransform=((RectTransform)(GameObject.Find("Canvas/InGame/CurTurnDisplay").GetComponent(typeof(RectTransform))));
		this.curTurnDisplayTargetPosX=this.curTurnDisplayRectTransform.anchoredPosition.x;
		var turnPos = this.curTurnDisplayRectTransform.anchoredPosition;
		// With curTurnAnimValue at 1 this works out to target minus target, so the banner starts
		// hidden at X 0 before the first frame.
		turnPos.x=this.curTurnDisplayTargetPosX - this.curTurnAnimValue * this.curTurnDisplayTargetPosX;
		this.curTurnDisplayRectTransform.anchoredPosition=turnPos;
		this.curTurnDisplayText=((Text)(GameObject.Find("Canvas/InGame/CurTurnDisplay/Name").GetComponent(typeof(Text))));
	}
	
	public virtual void Start()
	{
		// Restores normal time in case a paused game left the time scale at 0.
		Time.timeScale=1f;
		useGUILayout=false;
		this.screenWidth=Screen.width;
		this.screenMul=this.screenWidth / 320f;
		GameObject.Find("Canvas/HighScores/GameCenterBtn").SetActive(false);
		// Must run before the name fields and spin toggles are filled below, because they copy the
		// loaded values.
		this.loadSavedData();
		this.thisRigidbody=((Rigidbody)(this.GetComponent<Rigidbody>()));
		this.thisTransform=this.transform;
		this.cameraObjTransform=GameObject.Find("camera").transform;
		this.innerMeshObj=GameObject.Find("ball/ballMesh");
		this.innerMeshTransform=this.innerMeshObj.transform;
		this.ballShadowObjTransform=GameObject.Find("ballShadow").transform;
		this.ballGutterShadowObj=GameObject.Find("ballShadow/ballShadowGutter");
		this.ballGutterShadowObj.SetActive(false);
		this.levelParentObj=GameObject.Find("levelParent");
		this.levelParentObj.SetActive(false);
		this.touchTrailObjTransform=GameObject.Find("touchTrail").transform;
		this.gameOverParticlesParent=GameObject.Find("Canvas/GameOver/ParticlesParent");
		this.bannerAdPlaceObj=GameObject.Find("Canvas/BannerAdPlace");
		this.menuBgObj=GameObject.Find("Canvas/BG");
		this.menuParticleObj=GameObject.Find("cameraUI/menuParticle");
		//scorecard
		this.scorecardObj=GameObject.Find("Canvas/InGame/ScorecardParent/Scorecard");
		this.scorecardObj.SetActive(false);
		this.scorecardParentRectTransform=((RectTransform)(GameObject.Find("Canvas/InGame/ScorecardParent").GetComponent(typeof(RectTransform))));
		this.scorecardTargetPosY=this.scorecardParentRectTransform.anchoredPosition.y;
		float screenW;
		float screenH;
		var scorecardPos = this.scorecardParentRectTransform.anchoredPosition;
		// curTurn and scorecard animations share one rule: at value 1 the card sits at target
		// minus target, which is 0, fully hidden.
		scorecardPos.y=this.scorecardTargetPosY - this.scorecardAnimValue * this.scorecardTargetPosY;
		this.scorecardParentRectTransform.anchoredPosition=scorecardPos;
		this.scorecardArrowTransform=GameObject.Find("Canvas/InGame/ScorecardParent/Arrow").transform;
		for(this.i=0; this.i < 21; this.i++)
		{
			this.scorecardScoreTexts[this.i]=((Text)(GameObject.Find("Canvas/InGame/ScorecardParent/Scorecard/Score"+this.i).GetComponent(typeof(Text))));
			if(this.i < 10) this.scorecardTotalTexts[this.i]=((Text)(GameObject.Find("Canvas/InGame/ScorecardParent/Scorecard/Total"+this.i).GetComponent(typeof(Text))));
			if(this.i < 4)
			{
				this.scorecardNamesBtnsRectTransform[this.i]=((RectTransform)(GameObject.Find("Canvas/InGame/ScorecardParent/NamesGroup/NameBtn"+this.i).GetComponent(typeof(RectTransform))));
				this.scorecardNamesTexts[this.i]=((Text)(GameObject.Find("Canvas/InGame/ScorecardParent/NamesGroup/NameBtn"+this.i+"/Text").GetComponent(typeof(Text))));
			}
		}
		//
		this.bottomBlinkingTextObj=GameObject.Find("Canvas/InGame/BottomBlinkingText");
		this.bottomBlinkingTextText=((Text)(this.bottomBlinkingTextObj.GetComponent(typeof(Text))));
		this.termDisplayObj=GameObject.Find("Canvas/InGame/TermDisplay");
		this.termDisplayObj.SetActive(false);
		this.enterNamePlayerTexts[0]=((InputField)(GameObject.Find("Canvas/EnterName/NamePlayer1").GetComponent(typeof(InputField))));
		this.enterNamePlayerTexts[1]=((InputField)(GameObject.Find("Canvas/EnterName/NamePlayer2").GetComponent(typeof(InputField))));
		this.enterNamePlayerTexts[2]=((InputField)(GameObject.Find("Canvas/EnterName/NamePlayer3").GetComponent(typeof(InputField))));
		this.enterNamePlayerTexts[3]=((InputField)(GameObject.Find("Canvas/EnterName/NamePlayer4").GetComponent(typeof(InputField))));
		this.enterNamePlayerTexts[0].text=playerNames[0];
		this.enterNamePlayerTexts[1].text=playerNames[1];
		this.enterNamePlayerTexts[2].text=playerNames[2];
		this.enterNamePlayerTexts[3].text=playerNames[3];
		this.ballSelectLeftArrow=GameObject.Find("Canvas/BallSelect/ArrowsParent/LeftArrow");
		this.ballSelectRightArrow=GameObject.Find("Canvas/BallSelect/ArrowsParent/RightArrow");
		this.ballSelectOkBtnText=((Text)(GameObject.Find("Canvas/BallSelect/OkBtn/Text").GetComponent(typeof(Text))));
		this.ballSelectSetTitleText=((Text)(GameObject.Find("Canvas/BallSelect/SetTitle").GetComponent(typeof(Text))));
		this.ballsLockedObj=GameObject.Find("ballSelectionParent/ballsLocked");
		this.gameOverText=((Text)(GameObject.Find("Canvas/GameOver/Texts").GetComponent(typeof(Text))));
		this.gameOverButtonsParent=GameObject.Find("Canvas/GameOver/ButtonsPlace/Buttons");
		this.highScoreText=((Text)(GameObject.Find("Canvas/HighScores/Texts").GetComponent(typeof(Text))));
		this.setHighScoresText();
		this.spinToggleComponent1=((Toggle)(GameObject.Find("Canvas/Settings/SpinToggle1").GetComponent(typeof(Toggle))));
		this.spinToggleComponent2=((Toggle)(GameObject.Find("Canvas/Settings/SpinToggle2").GetComponent(typeof(Toggle))));
		this.setSpinToggleOption(this.spinAfterThrow);
		screenW=Screen.width;
		screenH=Screen.height;
		// Screens whose height is about 1.33 times their width, such as 1024 by 768, give
		// floor(133.3) = 133 and get a smaller scorecard.
		if(Mathf.Floor(screenH / screenW * 100) == 133)// Ipad aspect
		{
			var scorecardScale = this.scorecardParentRectTransform.localScale;
			scorecardScale.y=0.8f;
			this.scorecardParentRectTransform.localScale=scorecardScale;
			scorecardScale=this.scorecardParentRectTransform.localScale;
			scorecardScale.x=0.8f;
			this.scorecardParentRectTransform.localScale=scorecardScale;
			// The target Y is scaled with the card, so the slide still ends where the smaller card
			// rests.
			this.scorecardTargetPosY*=0.8f;
			var scaledPos = this.scorecardParentRectTransform.anchoredPosition;
			scaledPos.y=this.scorecardTargetPosY - this.scorecardAnimValue * this.scorecardTargetPosY;
			this.scorecardParentRectTransform.anchoredPosition=scaledPos;
		}
		this.pinsArray=new GameObject[10];
		this.pinsRigidbodyArray=new Rigidbody[10];
		this.pinPosArray=new Vector3[10];
		this.uiPinsDisplayObjArray=new GameObject[10];
		for(this.i=0; this.i < 10; this.i++)
		{
			this.pinsArray[this.i]=GameObject.Find("pin"+this.i);
			this.pinsRigidbodyArray[this.i]=this.pinsArray[this.i].GetComponent<Rigidbody>();
			// Starting positions are kept so resetPins can put each pin back after it falls.
			this.pinPosArray[this.i]=this.pinsArray[this.i].transform.position;
			this.uiPinsDisplayObjArray[this.i]=GameObject.Find("PinsDisplay/Front"+this.i);
		}
		//
		this.ballStartPos=this.thisTransform.position;
		this.ballSelectionParentObj=GameObject.Find("ballSelectionParent");
		this.ballSelectionObj=GameObject.Find("ballSelectionParent/ballSelection");
		this.ballSelectedObj=GameObject.Find("ballSelectionParent/ballSelected");
		this.ballSelInnerBallsArray=(GameObject[,])System.Array.CreateInstance(typeof(GameObject),new int[] {2,8});
		this.ballsTextures=new Texture[16];
		this.ballSelBallsTransArray=new Transform[16];
		this.ballSelBallRotateSpeed=new Vector3(Random.Range(0.5f, 1.5f),Random.Range(-1.5f, 1.5f),Random.Range(0.5f, 1.5f));
		for(this.i=0; this.i < 16; this.i++)
		{
			// Loads textures BallTextures/0 to 15 from Resources; only the first eight carousel
			// slots have transforms because each slot shows one ball from either set.
			this.ballsTextures[this.i]=((Texture)(Resources.Load("BallTextures/"+this.i)));
			if(this.i < 8) this.ballSelBallsTransArray[this.i]=GameObject.Find("ballSelectionParent/ballSelection/ball"+this.i).transform;
		}
		for(this.i=0; this.i < 2; this.i++)
		for(this.j=0; this.j < 8; this.j++)
		{
			this.ballSelInnerBallsArray[this.i,this.j]=GameObject.Find("ballSelectionParent/ballSelection/ball"+this.j+"/group"+this.i);
			// Only set 0 is visible at first; switchBallSelectSet swaps the groups later.
			if(this.i != 0) this.ballSelInnerBallsArray[this.i,this.j].SetActive(false);
			// Uses the renderer's material, not sharedMaterial, so every carousel ball gets its
			// own instance and its own texture.
			this.ballSelInnerBallsArray[this.i,this.j].GetComponent<Renderer>().material.mainTexture=((Texture)(this.ballsTextures[(this.i * 8) + this.j]));
		}
		this.hideBallSelection();
		this.randomBallToggleComponent=((Toggle)(GameObject.Find("Canvas/BallSelect/RandomToggle").GetComponent(typeof(Toggle))));
		//
		this.ballSelectedObj.SetActive(false);
		this.ballSelectionParentObj.SetActive(false);
		// currentTurn is still 0 here, so this dresses the ball for player 1.
		this.setBallForPlayer();
		//sound
		this.musicAudioSource=((AudioSource)(GameObject.Find("music").GetComponent<AudioSource>()));
		this.thisAudioSource=((AudioSource)(this.GetComponent<AudioSource>()));
		this.ballRollingAudioSource=((AudioSource)(GameObject.Find("ballRollingSoundObj").GetComponent<AudioSource>()));
		((Slider)(GameObject.Find("Canvas/Settings/MusicSlider").GetComponent(typeof(Slider)))).value=mainScript.musicVol;
		this.setMenuMusicVol(this.musicVolMultiplierMenu);
		//
		this.bannerAdPlaceObj.SetActive(false);
		mainScript.adDisplacement=0;
		this.setupMenuSystem();
		// Fetches a rate link in the background while the first screen shows.
		this.StartCoroutine_Auto(this.getRateUrlFromSite());
		this.askToRate();
	}
	
	/// <summary>
	/// Trims all four name fields and stores them, including those of players not in this game.
	/// </summary>
	public virtual void savePlayersData()
	{
		mainScript.playerNames[0]=((string)(this.enterNamePlayerTexts[0].text.Trim()));
		mainScript.playerNames[1]=((string)(this.enterNamePlayerTexts[1].text.Trim()));
		mainScript.playerNames[2]=((string)(this.enterNamePlayerTexts[2].text.Trim()));
		mainScript.playerNames[3]=((string)(this.enterNamePlayerTexts[3].text.Trim()));
		PlayerPrefs.SetString("playerName0",mainScript.playerNames[0]);
		PlayerPrefs.SetString("playerName1",mainScript.playerNames[1]);
		PlayerPrefs.SetString("playerName2",mainScript.playerNames[2]);
		PlayerPrefs.SetString("playerName3",mainScript.playerNames[3]);
	}
	
	public virtual void loadSavedData()
	{
		mainScript.playerNames[0]=((string)(PlayerPrefs.GetString("playerName0","Player 1")));
		mainScript.playerNames[1]=((string)(PlayerPrefs.GetString("playerName1","Player 2")));
		mainScript.playerNames[2]=((string)(PlayerPrefs.GetString("playerName2","Player 3")));
		mainScript.playerNames[3]=((string)(PlayerPrefs.GetString("playerName3","Player 4")));
		mainScript.soundEnabled=PlayerPrefs.GetInt("soundEnabled",1) != 0;
		mainScript.soundCheersEnabled=PlayerPrefs.GetInt("soundCheersEnabled",1) != 0;
		mainScript.musicVol=((float)(PlayerPrefs.GetFloat("musicVol",0.55f)));
		this.spinAfterThrow=PlayerPrefs.GetInt("spinAfterThrow",1) != 0;
		mainScript.totalSparesVal=((int)(PlayerPrefs.GetInt("totalSparesVal",0)));
		mainScript.totalStrikesVal=((int)(PlayerPrefs.GetInt("totalStrikesVal",0)));
		mainScript.totalThrowsVal=((int)(PlayerPrefs.GetInt("totalThrowsVal",0)));
		mainScript.totalGamesPlayed=((int)(PlayerPrefs.GetInt("totalGamesPlayed",0)));
		mainScript.totalScore=((int)(PlayerPrefs.GetInt("totalScore",0)));
		mainScript.bestScore=((int)(PlayerPrefs.GetInt("bestScore",0)));
		// Average uses integer division, so 350 points over 3 games shows "116"; with no points it
		// shows "- -".
		mainScript.averageScore=((string)(mainScript.totalScore <= 0 ? "- -" : string.Empty+(mainScript.totalScore / mainScript.totalGamesPlayed)));
		this.curSelectedBall[0]=((int)(PlayerPrefs.GetInt("curSelectedBall0",0)));
		// Players 2 to 4 default to a random ball so they do not all start with the same one.
		this.curSelectedBall[1]=((int)(PlayerPrefs.GetInt("curSelectedBall1",Random.Range(0, 8))));
		this.curSelectedBall[2]=((int)(PlayerPrefs.GetInt("curSelectedBall2",Random.Range(0, 8))));
		this.curSelectedBall[3]=((int)(PlayerPrefs.GetInt("curSelectedBall3",Random.Range(0, 8))));
		this.ballSelectionGroup[0]=((int)(PlayerPrefs.GetInt("ballSelectionGroup0",0)));
		this.ballSelectionGroup[1]=((int)(PlayerPrefs.GetInt("ballSelectionGroup1",0)));
		this.ballSelectionGroup[2]=((int)(PlayerPrefs.GetInt("ballSelectionGroup2",0)));
		this.ballSelectionGroup[3]=((int)(PlayerPrefs.GetInt("ballSelectionGroup3",0)));
		this.randomBallEnabled[0]=((int)(PlayerPrefs.GetInt("randomBallEnabled0",1)));
		this.randomBallEnabled[1]=((int)(PlayerPrefs.GetInt("randomBallEnabled1",1)));
		this.randomBallEnabled[2]=((int)(PlayerPrefs.GetInt("randomBallEnabled2",1)));
		this.randomBallEnabled[3]=((int)(PlayerPrefs.GetInt("randomBallEnabled3",1)));
		// The loop's step clause stores the score after the body stores the name, so each index
		// gets both before i increases.
		for(this.i=0; this.i < 5; this.highscoresArray[this.i]=((int)(PlayerPrefs.GetInt("highscoresVal"+this.i,0))), this.i++) this.highscoresNamesArray[this.i]=((string)(PlayerPrefs.GetString("highscoresName"+this.i,"Player")));
	}

	/// <summary>
	/// Handles the Escape key per current screen, mostly by going back one level and bringing the
	/// game title in again.
	/// </summary>
	public virtual void backButtonFunctions()
	{
		var screenName = this.curScreen;
		if(screenName == "MainMenu") this.messageBoxCancelYes("ARE YOU SURE YOU WANT TO CLOSE THE GAME?",string.Empty,"callbackCloseGame",new string[]{"CANCEL","YES"});
		else if(screenName == "ModeSelect")
		{
			this.switchScreen("MainMenu");
			this.gameNameIn();
		}
		else if(screenName == "About") this.switchScreen("MainMenu");
		else if(screenName == "Stats")
		{
			if(!this.bGameComplete)
			{
				this.switchScreen("MainMenu");
				this.gameNameIn();
			}
			else this.switchScreen("GameOver");
		}
		else if(screenName == "EnterName")
		{
			// While a name field is focused the key is ignored, so typing is not cut off by
			// leaving the screen.
			if(EventSystem.current.currentSelectedGameObject == null || (EventSystem.current.currentSelectedGameObject.name != "NamePlayer1" && EventSystem.current.currentSelectedGameObject.name != "NamePlayer2" && EventSystem.current.currentSelectedGameObject.name != "NamePlayer3" && EventSystem.current.currentSelectedGameObject.name != "NamePlayer4"))
			{
				// Single-player and vs-CPU games reach name entry straight from the main menu, so
				// back returns there instead of to mode select.
				if(mainScript.gameMode == GAME_MODES.VS_CPU || mainScript.playerCount == 1)
				{
					this.switchScreen("MainMenu");
					this.gameNameIn();
				}
				else
				{
					this.switchScreen("ModeSelect");
					this.gameNameIn();
				}
			}
		}
		else if(screenName == "Settings")
		{
			// Settings are saved on every exit, and the screen returns to Pause if it was opened
			// from a paused game.
			this.saveSettings();
			if(this.bGamePaused) this.switchScreen("Pause");
			else
			{
				this.switchScreen("MainMenu");
				this.gameNameIn();
			}
			GameObject.Find("Canvas/Settings/SpinTooltip1").GetComponent<tooltipScript>().hideTooltip();
			GameObject.Find("Canvas/Settings/SpinTooltip2").GetComponent<tooltipScript>().hideTooltip();
		}
		else if(screenName == "InGame")
		{
			this.pauseGameFunction();
		}
		else if(screenName == "Pause")
		{
			this.switchScreen("InGame");
			// The game stays frozen until the screen animation ends, then resumeGameFunction
			// restores time.
			this.doThisAfterAnim("resumeGameFunction");
		}
		else if(screenName == "MessageBox") this.messageBoxOnCancel();
		else if(screenName == "Help")
		{
			// Once the help screen is closed it is no longer shown automatically at game start.
			this.showHelpScreen=false;
			this.switchScreen("InGame");
		}
		else if(screenName == "HighScores") this.switchScreen("MainMenu");
	}
	
	public virtual void Update()
	{
		this.updateMenuSystem();
		if(Input.GetKeyUp(KeyCode.Escape)) this.backButtonFunctions();
		// While the carousel is open it takes all input, and the lane, camera and scorecard are
		// not updated.
		if(this.ballSelectionActive) this.ballSelectionUpdate();
		else
		{
			if(this.scorecardActive)
			{
				// Eases the card toward its target and turns the arrow 180 degrees in step; the
				// card is switched off once nearly fully hidden.
				this.scorecardAnimValue=Mathf.SmoothDamp(this.scorecardAnimValue,this.scorecardAnimTarget,ref this.scorecardAnimVel,0.2f);
				var scorecardPos = this.scorecardParentRectTransform.anchoredPosition;
				scorecardPos.y=this.scorecardTargetPosY - this.scorecardAnimValue * this.scorecardTargetPosY;
				this.scorecardParentRectTransform.anchoredPosition=scorecardPos;
				var arrowAngles = this.scorecardArrowTransform.eulerAngles;
				arrowAngles.z=(1f - this.scorecardAnimValue) * -180;
				this.scorecardArrowTransform.eulerAngles=arrowAngles;
				if(this.scorecardAnimValue > 0.998f)
				{
					this.scorecardActive=false;
					this.scorecardObj.SetActive(false);
				}
				// A tap in the lower 60 percent of the screen closes a fully shown card, but not
				// while the ball is finishing its roll or after the game ends.
				if(Input.GetMouseButtonDown(0) && !this.ballReachedEnd && this.scorecardAnimValue < 0.02f && !this.bGameComplete)
				{
					if(Input.mousePosition.y < Screen.height * 0.6f)
					{
						this.hideScorecard();
					}
				}
			}
			// The turn banner exists only when more than one player is in the game.
			if(mainScript.playerCount != 1)
			{
				this.curTurnAnimValue=Mathf.SmoothDamp(this.curTurnAnimValue,this.curTurnAnimTarget,ref this.curTurnAnimVel,0.15f);
				var turnPos = this.curTurnDisplayRectTransform.anchoredPosition;
				turnPos.x=this.curTurnDisplayTargetPosX - this.curTurnAnimValue * this.curTurnDisplayTargetPosX;
				this.curTurnDisplayRectTransform.anchoredPosition=turnPos;
			}
			if(this.curScreen == "Help")
			{
				// Any release on the help screen closes it through the same path as the back key.
				if(Input.GetMouseButtonUp(0))
				{
					this.backButtonFunctions();
				}
			}
			else if(this.curScreen == "InGame" && !this.bGamePaused && !this.bGameComplete && !this.aiPlaying && !this.ballSelectionActive)
			{
				if(Input.GetMouseButtonDown(0))
				{
					// A tap counts unless it falls inside the pause button square in the
					// bottom-left corner.
					if(Input.mousePosition.x > this.pauseBtnSize || Input.mousePosition.y > this.pauseBtnSize)
					{
						if(Input.mousePosition.y < this.TAP_RECT_HEIGHT)
						{
							// tapStartTime still holds the previous tap, so a second tap on the
							// ball within 0.3 seconds opens ball selection.
							if(Time.timeSinceLevelLoad - this.tapStartTime < 0.3f && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out rayHit,100) && rayHit.collider.name == "ball")
							{
								this.switchScreen("BallSelect");
								this.doThisAfterAnim("showBallSelection");
							}
							this.prevX=(Input.mousePosition.x);
							this.tapStarted=true;
							this.tapStartPos=Input.mousePosition;
							this.tapStartTime=Time.timeSinceLevelLoad;
						}
					}
					// In swipe-spin mode the start, leftmost and rightmost finger X all begin at
					// the touch point.
					if(!this.spinAfterThrow) this.spinTouchStartX=this.spinTouchMinX=this.spinTouchMaxX=Input.mousePosition.x;
				}
				// Tracks how far the finger swings left and right during the swipe, and moves the
				// trail object to follow it.
				if(!this.shotStarted && this.tapStarted && !this.spinAfterThrow && Input.GetMouseButton(0))
				{
					this.touchTrailObjTransform.position=Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,5));
					if(Input.mousePosition.x < this.spinTouchMinX) this.spinTouchMinX=(Input.mousePosition.x);
					if(Input.mousePosition.x > this.spinTouchMaxX) this.spinTouchMaxX=(Input.mousePosition.x);
				}
				if(Input.GetMouseButtonUp(0))
				{
					if(this.tapStarted)
					{
						// A release counts as a throw only above the tap zone; a release inside it
						// just ends the tap.
						if(Input.mousePosition.y > this.TAP_RECT_HEIGHT)
						{
							this.tapEndPos=Input.mousePosition;
							this.tapEndTime=Time.timeSinceLevelLoad;
							if(!this.spinAfterThrow)
							{
								this.spinTouchEndX=Input.mousePosition.x;
								// A swipe that bends left then comes back gives positive spin, and
								// the aim uses the leftmost point. With width 640, start 320,
								// leftmost 200 and end 360, spin is 160/640*20 = 5 and the aim
								// offset is -120 pixels.
								if(this.spinTouchMinX < this.spinTouchStartX && this.spinTouchMinX < this.spinTouchEndX)
								{
									this.spinValue=(this.spinTouchEndX - this.spinTouchMinX) / this.screenWidth * 20;
									this.tapEndPos.x=this.spinTouchMinX;
								}
								else if(this.spinTouchMaxX > this.spinTouchStartX && this.spinTouchMaxX > this.spinTouchEndX)
								{
									this.spinValue=(this.spinTouchEndX - this.spinTouchMaxX) / this.screenWidth * 20;
									this.tapEndPos.x=this.spinTouchMaxX;
								}
								else if(this.spinTouchMinX == this.spinTouchStartX) this.spinValue=0;
								else if(this.spinTouchMaxX == this.spinTouchStartX) this.spinValue=0;
							}
							this.throwTheBall();
						}
					}
					this.tapStarted=false;
				}
				// Before the throw, dragging inside the tap zone slides the ball sideways. A
				// 16-pixel move on a 640-wide screen at 60 fps moves it about 16*500/640/60 = 0.21
				// units.
				if(!this.shotStarted && this.tapStarted)
				{
					if(Input.mousePosition.y < this.TAP_RECT_HEIGHT && Input.GetMouseButton(0))
					{
						this.curX=Input.mousePosition.x;
						if(this.curX > this.prevX || this.curX < this.prevX)
						{
							var ballPos = this.thisTransform.position;
							ballPos.x=this.thisTransform.position.x + Mathf.Clamp(this.curX - this.prevX,-50,50) * 500 / this.screenWidth * Time.deltaTime;
							this.thisTransform.position=ballPos;
							// The mesh is rolled only while the ball is inside the limits, so
							// pushing against a limit does not spin it.
							if(this.thisTransform.position.x < this.ballOffsetLimit)
							{
								if(this.thisTransform.position.x > -this.ballOffsetLimit)
								{
									this.innerMeshTransform.Rotate(0,0,-((Mathf.Clamp(this.curX - this.prevX,-50,50) * 25000) / this.screenWidth) * Time.deltaTime,Space.World);
								}
							}
							this.prevX=(this.curX);
						}
						// Keeps the ball within ballOffsetLimit either side of centre.
						if(this.thisTransform.position.x > this.ballOffsetLimit)
						{
							var limitPos = this.thisTransform.position;
							limitPos.x=this.ballOffsetLimit;
							this.thisTransform.position=limitPos;
						}
						else if(this.thisTransform.position.x < -this.ballOffsetLimit)
						{
							var limitPos = this.thisTransform.position;
							limitPos.x=-this.ballOffsetLimit;
							this.thisTransform.position=limitPos;
						}
					}
					// In spin-after-throw mode the throw fires as soon as the finger has travelled
					// the tap-zone height upward, without waiting for release.
					if(this.spinAfterThrow)
					if(Input.mousePosition.y - this.tapStartPos.y > this.TAP_RECT_HEIGHT)
					{
						this.tapEndPos=Input.mousePosition;
						this.tapEndTime=Time.timeSinceLevelLoad;
						this.throwTheBall();
					}
				}
				// The else below pairs with the spinAfterThrow test, so it runs only during a
				// throw in swipe-spin mode.
				if(this.shotStarted)
				if(this.spinAfterThrow)
				{
					if(Input.GetMouseButtonDown(0)) this.prevX=(Input.mousePosition.x);
					if(Input.GetMouseButton(0))
					{
						this.curX=Input.mousePosition.x;
						if(this.curX > this.prevX || this.curX < this.prevX)
						{
							var ballVel = this.thisRigidbody.velocity;
							// After the throw, dragging steers the ball; a 16-pixel move at 60 fps
							// on a 640-wide screen adds about 0.33 to sideways speed.
							ballVel.x=this.thisRigidbody.velocity.x + Mathf.Clamp(this.curX - this.prevX,-50,50) * 800 / this.screenWidth * Time.deltaTime;
							this.thisRigidbody.velocity=ballVel;
							this.prevX=(this.curX);
						}
					}
				}
				else
				{
					var ballVel = this.thisRigidbody.velocity;
					// Swipe spin acts as a constant sideways acceleration for the whole roll; a
					// spin of 5 adds 5 units per second to sideways speed every second.
					ballVel.x=this.thisRigidbody.velocity.x + this.spinValue * Time.deltaTime;
					this.thisRigidbody.velocity=ballVel;
				}
			}
			// The camera trails the ball 10 units behind until the ball passes z 85, then holds at
			// z 75.
			if(this.thisTransform.position.z < this.camTargetPosLimitZ)
			{
				this.camTargetPosZ=this.thisTransform.position.z - 10;
			}
			else if(this.thisTransform.position.z >= this.camTargetPosLimitZ)
			{
				this.camTargetPosZ=this.camTargetPosLimitZ - 10;
			}
			if(!this.ballReachedEnd)
			{
				// Sideways the camera follows the ball inside plus or minus 2 units, and recentres
				// once the ball reaches the end.
				if(this.thisTransform.position.x > -this.camTargetPosLimitX)
				{
					if(this.thisTransform.position.x < this.camTargetPosLimitX)
					{
						this.camTargetPosX=this.thisTransform.position.x;
					}
					else if(this.thisTransform.position.x >= this.camTargetPosLimitX)
					{
						this.camTargetPosX=this.camTargetPosLimitX;
					}
				}
				else if(this.thisTransform.position.x <= -this.camTargetPosLimitX)
				{
					this.camTargetPosX=-this.camTargetPosLimitX;
				}
			}
			else this.camTargetPosX=0;
			var camPos = this.cameraObjTransform.position;
			// Depth and sideways follow use separate smoothing times, so the camera lags more in
			// depth than sideways.
			camPos.z=Mathf.SmoothDamp(this.cameraObjTransform.position.z,this.camTargetPosZ,ref this.camVelocityZ,0.5f);
			this.cameraObjTransform.position=camPos;
			camPos=this.cameraObjTransform.position;
			camPos.x=Mathf.SmoothDamp(this.cameraObjTransform.position.x,this.camTargetPosX,ref this.camVelocityX,0.3f);
			this.cameraObjTransform.position=camPos;
			// Drops the shadow onto the ground below the ball using the ground layer mask.
			if(Physics.Raycast(this.thisRigidbody.position,-this.thisTransform.up,out this.rayHit,100,this.layerMaskGround)) this.ballShadowObjTransform.position=this.rayHit.point;
			// The field of view widens with camera lag; a camera 20 units behind its target gives
			// 60 + 20/4 = 65 degrees.
			if(this.shotStarted) Camera.main.fieldOfView=60 + (Mathf.Abs(this.cameraObjTransform.position.z - this.camTargetPosZ) / 4);

		}
	}
	
	public virtual void FixedUpdate()
	{
		// Rolls the mesh in proportion to speed so it matches the movement; it stops below 0.2 to
		// avoid jitter at rest.
		if(this.thisRigidbody.velocity.magnitude > 0.2f) this.innerMeshTransform.Rotate(this.thisRigidbody.velocity.z * 1.5f,0,-this.thisRigidbody.velocity.x * 1.5f,Space.World);
		// Rolling volume follows speed: 10 units per second gives 0.5, and 20 or more gives full
		// volume.
		if(mainScript.soundEnabled) if(this.thisRigidbody.velocity.magnitude > 0.001f) this.ballRollingAudioSource.volume=(Mathf.Clamp01(this.thisRigidbody.velocity.magnitude / 20));
	}
	
	/// <summary>
	/// Starts or restarts a game. From name entry it first checks the names and lays out the
	/// scorecard name buttons; it then clears all round state, rack and scores and shows help or
	/// the lane.
	/// </summary>
	public virtual void startGame()
	{
		if(this.curScreen == "EnterName")
		{
			this.savePlayersData();
			// All four names are checked even in smaller games; setPlayerCount has already filled
			// empty ones with defaults.
			if(mainScript.playerNames[0].Trim() == string.Empty || mainScript.playerNames[1].Trim() == string.Empty || mainScript.playerNames[2].Trim() == string.Empty || mainScript.playerNames[3].Trim() == string.Empty)
			{
				this.messageBoxOk("PLEASE ENTER THE PLAYER NAMES.",string.Empty);
				return;
			}
			for(this.i=0; this.i < 4; this.i++)
			{
				this.scorecardNamesTexts[this.i].text = ((string)(mainScript.playerNames[this.i]));
				if(mainScript.gameMode == GAME_MODES.VS_CPU) this.scorecardNamesTexts[1].text = ((string)("CPU"));
				if(this.i < mainScript.playerCount)
				{
					((GameObject)(this.scorecardNamesBtnsRectTransform[this.i].gameObject)).SetActive(true);
					var btnSize = this.scorecardNamesBtnsRectTransform[this.i].sizeDelta;
					// Buttons share a 600-unit-wide row: 3 players give 600/3 = 200 wide at X 0,
					// 200 and 400.
					btnSize.x=(600 / mainScript.playerCount);
					this.scorecardNamesBtnsRectTransform[this.i].sizeDelta=btnSize;
					var btnPos = this.scorecardNamesBtnsRectTransform[this.i].anchoredPosition;
					btnPos.x=this.i * (600 / mainScript.playerCount);
					this.scorecardNamesBtnsRectTransform[this.i].anchoredPosition=btnPos;
				}
				else ((GameObject)(this.scorecardNamesBtnsRectTransform[this.i].gameObject)).SetActive(false);
			}
		}
		// Drops a resetBall still pending from an earlier game so it cannot score into the new
		// one.
		this.CancelInvoke("resetBall");
		// After a finished game the victory music is stopped and the normal playlist restarts.
		if(this.bGameComplete)
		{
			this.musicAudioSource.Stop();
			musicPlayer.playNextTrack=true;
		}
		this.setMenuMusicVol(this.musicVolMultiplierInGame);
		this.totalFallenPins=0;
		this.tapStarted=false;
		this.aiPlaying=false;
		this.bGamePaused=false;
		this.bGameComplete=false;
		this.shotStarted=false;
		this.hitStarted=false;
		this.ballReachedEnd=false;
		this.enteredGutterballTrigger=false;
		// Fresh arrays zero every per-player counter for the new game.
		this.throwNumber=new int[4];
		this.throwNumForString=new int[4];
		this.curShot=0;
		this.curFrame=0;
		this.nextFrameToCalculate=new int[4];
		this.nextFrameToCalculateShotNum=new int[4];
		this.lastTurkeyHappened=new int[4];
		this.currentTurn=0;
		this.passNPlayWinner=0;
		this.scorecardActive=false;
		this.scorecardAnimValue=1f;
		this.scorecardAnimTarget=this.scorecardAnimValue;
		this.scorecardObj.SetActive(false);
		var scorecardPos = this.scorecardParentRectTransform.anchoredPosition;
		scorecardPos.y=this.scorecardTargetPosY - this.scorecardAnimValue * this.scorecardTargetPosY;
		this.scorecardParentRectTransform.anchoredPosition=scorecardPos;
		var arrowAngles = this.scorecardArrowTransform.eulerAngles;
		arrowAngles.z=(1f - this.scorecardAnimValue) * -180;
		this.scorecardArrowTransform.eulerAngles=arrowAngles;
		this.thisRigidbody.velocity=Vector3.zero;
		this.thisTransform.position=this.ballStartPos;
		this.setBallForPlayer();
		var camPos = this.cameraObjTransform.position;
		// The camera starts 40 units short of the follow limit, at z 45, centred.
		camPos.z=this.camTargetPosLimitZ - 40;
		this.cameraObjTransform.position=camPos;
		camPos=this.cameraObjTransform.position;
		camPos.x=0;
		this.cameraObjTransform.position=camPos;
		this.innerMeshTransform.transform.localEulerAngles=new Vector3(0,296,0);
		this.ballGutterShadowObj.SetActive(false);
		this.termDisplayObj.SetActive(false);
		// Scores must be reset before the pins, because resetPins runs calculateFrameScores, which
		// then finds only -1 frames and scores nothing.
		this.resetScores();
		this.resetPins();
		this.levelParentObj.SetActive(true);
		this.menuBgObj.SetActive(false);
		this.menuParticleObj.SetActive(false);
		this.hideBottomBlinkingText();
		this.playerNameString=mainScript.playerNames[0];
		if(mainScript.playerCount != 1) this.showCurrentTurnDisplay();
		// The CPU gets a new random ball each vs-CPU game; otherwise player 2's saved ball is
		// reloaded.
		if(mainScript.gameMode == GAME_MODES.VS_CPU) this.curSelectedBall[1]=Random.Range(0, 8);
		else this.curSelectedBall[1]=((int)(PlayerPrefs.GetInt("curSelectedBall1",Random.Range(0, 8))));
		if(this.showHelpScreen) this.switchScreen("Help");
		else this.switchScreen("InGame");
	}
	
	public virtual void setGameMode(int val)
	{
		// The int from the UI is cast straight to GAME_MODES, so button values must match the
		// enum's order.
		mainScript.gameMode=((GAME_MODES)(val));
	}
	
	public virtual void setPlayerCount(int val)
	{
		mainScript.playerCount=((int)(val));
		// The loop's step clause hides every field, and the body refills any blank name with its
		// default.
		for(this.i=0; this.i < 4; ((GameObject)(this.enterNamePlayerTexts[this.i].gameObject)).SetActive(false), this.i++) if(mainScript.playerNames[this.i].Trim() == string.Empty)
		{
			mainScript.playerNames[this.i]="Player "+(this.i + 1);
			this.enterNamePlayerTexts[this.i].text = ((string)(mainScript.playerNames[this.i]));
		}
		// In vs-CPU mode only the human's name field is shown.
		if(mainScript.gameMode == GAME_MODES.VS_CPU) ((GameObject)(this.enterNamePlayerTexts[0].gameObject)).SetActive(true);
		else
		for(this.i=0; this.i < mainScript.playerCount; this.i++)((GameObject)(this.enterNamePlayerTexts[this.i].gameObject)).SetActive(true);
	}
	
	public virtual void onSoundEnabledToggle(bool val)
	{
		mainScript.soundEnabled=((bool)(val));
	}
	
	public virtual void onSoundCheersEnabledToggle(bool val)
	{
		mainScript.soundCheersEnabled=((bool)(val));
	}
	
	public virtual void onMusicSliderValueChange(float val)
	{
		mainScript.musicVol=((float)(val));
		// Settings can be opened from Pause, so a paused game keeps the in-game multiplier.
		if(this.bGamePaused) this.setMenuMusicVol(this.musicVolMultiplierInGame);
		else this.setMenuMusicVol(this.musicVolMultiplierMenu);
	}
	
	public virtual void setMenuMusicVol(float val)
	{
		this.musicAudioSource.volume=mainScript.musicVol * val;
		// Restarts the playlist when music was silent and the volume is raised above 0.
		if(mainScript.musicVol > 0 && !this.musicAudioSource.isPlaying) musicPlayer.playNextTrack=true;
	}
	
	public virtual void setSpinToggleOption(bool val)
	{
		this.spinAfterThrow=((bool)(val));
		// The two toggles show the same choice as opposites, so exactly one of them is on.
		this.spinToggleComponent1.isOn=this.spinAfterThrow;
		this.spinToggleComponent2.isOn=!this.spinAfterThrow;
	}
	
	public virtual void saveSettings()
	{
		PlayerPrefs.SetInt("soundEnabled",!mainScript.soundEnabled ? 0 : 1);
		PlayerPrefs.SetInt("soundCheersEnabled",!mainScript.soundCheersEnabled ? 0 : 1);
		PlayerPrefs.SetFloat("musicVol",mainScript.musicVol);
		PlayerPrefs.SetInt("spinAfterThrow",!this.spinAfterThrow ? 0 : 1);
	}
	
	public virtual void onClickScorecardArrow()
	{
		if(!this.scorecardActive)
		{
			this.showScorecard();
			this.scorecardShowingFromArrow=true;
		}
	}
	
	public virtual void showScorecard()
	{
		this.scorecardObj.SetActive(true);
		this.scorecardActive=true;
		// Starts the slide in and shows the current player's scores.
		this.scorecardAnimTarget=0;
		this.scorecardCurrentPlayer=this.currentTurn;
		this.playButtonClickSound();
		this.setScoreTextsOnScorecard();
	}
	
	public virtual void hideScorecard()
	{
		this.scorecardAnimTarget=1f;
		// Only a card opened at the end of a throw triggers the next-turn steps when it hides.
		if(!this.scorecardShowingFromArrow) this.onScorecardHide();
		this.scorecardShowingFromArrow=false;
		// Drops a pending automatic hide so it cannot run a second time.
		this.CancelInvoke("scorecardHideInvoke");
	}
	
	public virtual void scorecardHideInvoke()
	{
		this.hideScorecard();
	}
	
	public virtual void scorecardNamesBtnsOnClick(int val)
	{
		// Shows another player's scores; the click sound plays only when there is more than one
		// player.
		this.scorecardCurrentPlayer=val;
		this.setScoreTextsOnScorecard();
		if(mainScript.playerCount > 1) this.playButtonClickSound();
	}
	
	/// <summary>
	/// Runs as the end-of-throw card closes. On a new frame it shows the next player's name and, in
	/// vs-CPU, starts the CPU's throw on turn 1; mid-frame it lets the CPU throw its second ball.
	/// </summary>
	public virtual void onScorecardHide()
	{
		if(this.curShot == 0)
		{
			this.playerNameString=((string)(mainScript.playerNames[this.currentTurn]));
			if(mainScript.gameMode == GAME_MODES.VS_CPU)
			{
				if(this.currentTurn == 1) this.StartCoroutine_Auto(this.aiStart());
				else this.aiPlaying=false;
			}
		}
		else if(this.aiPlaying) this.StartCoroutine_Auto(this.aiStart());
		if(mainScript.playerCount != 1) this.showCurrentTurnDisplay();
	}
	
	public virtual void showBottomBlinkingText(string val)
	{
		this.bottomBlinkingTextObj.SetActive(true);
		this.bottomBlinkingTextText.text = ((string)(val));
	}
	
	public virtual void hideBottomBlinkingText()
	{
		this.bottomBlinkingTextObj.SetActive(false);
	}
	
	public virtual void showCurrentTurnDisplay()
	{
		this.curTurnDisplayText.text = ((string)(this.playerNameString));
		this.curTurnAnimTarget=0;
	}
	
	public virtual void hideCurrentTurnDisplay()
	{
		this.curTurnAnimTarget=1f;
	}
	
	public virtual void throwTheBall()
	{
		if(this.shotStarted) return;
		// Force starts as upward swipe length in pixels; a swipe shorter than forceCancel is
		// ignored and leaves the shot unstarted.
		this.shootForce=this.tapEndPos.y - this.tapStartPos.y;
		if(this.shootForce < this.forceCancel) return;
		this.strikeSoundPlayed=false;
		this.tapStarted=false;
		this.shotStarted=true;
		this.hitStarted=false;
		this.ballReachedEnd=false;
		this.enteredGutterballTrigger=false;
		mainScript.totalThrowsVal++;
		PlayerPrefs.SetInt("totalThrowsVal",mainScript.totalThrowsVal);
		// Example with a 300-pixel tap zone: a 300-pixel swipe gives 1, then 20 + 1*70 = 90.
		this.shootForce/=((float)(this.TAP_RECT_HEIGHT));
		this.shootForce=this.forceCancel + (this.shootForce * this.SHOOT_FORCE);
		// A 0.4-second swipe gives |0.4 - 1| = 0.6 times a random 0.5 to 1, say 0.45, so force
		// becomes 40.5. Swipes of one second or longer fall to the 30 minimum.
		this.tapEndDuration=this.tapEndTime - this.tapStartTime;
		if(this.tapEndDuration > 1) this.tapEndDuration=1;
		this.tapEndDuration=(Mathf.Abs(this.tapEndDuration - 1) * Random.Range(0.5f, 1f));
		this.shootForce*=this.tapEndDuration;
		if(this.shootForce < this.minForce) this.shootForce=this.minForce;
		if(this.shootForce > this.maxForce) this.shootForce=this.maxForce;
		// Sideways speed is swipe width as a share of screen width times 25, so 64 pixels on a
		// 640-wide screen gives 2.5.
		this.shootAngle=this.tapEndPos.x - this.tapStartPos.x;
		this.shootAngle/=((float)(this.screenWidth));
		this.thisRigidbody.velocity=new Vector3(this.shootAngle * this.MAX_SHOOT_ANGLE,0,this.shootForce);
		if(mainScript.soundEnabled) this.ballRollingAudioSource.volume=1f;
		else this.ballRollingAudioSource.volume=0;
		this.ballRollingAudioSource.Play();
	}
	
	public virtual void resetBall()
	{
		if(mainScript.playerNames[0] == "ExampleDev") this.totalFallenPins=10;
		// Scores the finished throw in a fixed order: show the term, record pins, rescore, reset
		// the ball, pass the turn, then pick the next ball.
		this.ballRollingAudioSource.Stop();
		// Runs before the shot is recorded, because it reads earlier shots at throwNumber minus 1
		// and 2.
		this.decideTerm();
		if(this.curShot == 0)
		{
			if(this.totalFallenPins == 10)
			{
				//strike
				this.eachShotScoreArray[this.currentTurn][this.throwNumber[this.currentTurn]]=10;
				this.throwNumber[this.currentTurn]++;
				this.eachShotScoreString[this.currentTurn][this.throwNumForString[this.currentTurn]]="X";
				this.throwNumForString[this.currentTurn]++;
				// Before the tenth frame a strike also fills the frame's second box with "-", so
				// frames stay two boxes wide.
				if(this.curFrame < 9)
				{
					this.eachShotScoreString[this.currentTurn][this.throwNumForString[this.currentTurn]]="-";
					this.throwNumForString[this.currentTurn]++;
				}
				if(this.strikeSpareArray[this.currentTurn][this.curFrame]==-1) this.strikeSpareArray[this.currentTurn][this.curFrame]=1;
				this.resetPins();
				if(mainScript.playerCount == 1)
				{
					mainScript.totalStrikesVal++;
					PlayerPrefs.SetInt("totalStrikesVal",mainScript.totalStrikesVal);
				}
			}
			else
			{
				// Pins knocked down by the first ball are switched off so they cannot affect the
				// second ball.
				for(this.i=0; this.i < 10; this.i++) if(this.fallenArray[this.i]==1) this.pinsArray[this.i].SetActive(false);
				this.eachShotScoreArray[this.currentTurn][this.throwNumber[this.currentTurn]]=this.totalFallenPins;
				this.eachShotScoreString[this.currentTurn][this.throwNumForString[this.currentTurn]]=string.Empty+this.totalFallenPins;
				this.throwNumber[this.currentTurn]++;
				this.throwNumForString[this.currentTurn]++;
				// Scores frames waiting on this ball, such as an earlier spare. If that finishes
				// the player's game, as with the bonus ball after a tenth-frame spare, the rack is
				// reset instead of giving a second ball.
				this.calculateFrameScores();
				if(this.nextFrameToCalculate[this.currentTurn] <= 9) this.curShot=1;
				else this.resetPins();
			}
		}
		else
		{
			// The second ball scores only the pins it added: 9 down in total after a first ball of
			// 7 gives 2.
			this.eachShotScoreArray[this.currentTurn][this.throwNumber[this.currentTurn]]=this.totalFallenPins - this.eachShotScoreArray[this.currentTurn][this.throwNumber[this.currentTurn] - 1];
			if(this.totalFallenPins == 10)
			{
				this.eachShotScoreString[this.currentTurn][this.throwNumForString[this.currentTurn]]="/";
				if(this.strikeSpareArray[this.currentTurn][this.curFrame]==-1) this.strikeSpareArray[this.currentTurn][this.curFrame]=2;
				if(mainScript.playerCount == 1)
				{
					mainScript.totalSparesVal++;
					PlayerPrefs.SetInt("totalSparesVal",mainScript.totalSparesVal);
				}
			}
			else
			{
				this.eachShotScoreString[this.currentTurn][this.throwNumForString[this.currentTurn]]=string.Empty+this.eachShotScoreArray[this.currentTurn][this.throwNumber[this.currentTurn]];
				if(this.strikeSpareArray[this.currentTurn][this.curFrame]==-1) this.strikeSpareArray[this.currentTurn][this.curFrame]=0;
			}
			this.throwNumber[this.currentTurn]++;
			this.throwNumForString[this.currentTurn]++;
			// Every second ball ends the rack, and resetPins scores the frame before setting
			// curShot to 0.
			this.resetPins();
		}
		this.tapStarted=false;
		this.shotStarted=false;
		this.hitStarted=false;
		this.ballReachedEnd=false;
		this.thisRigidbody.velocity=Vector3.zero;
		this.thisTransform.position=this.ballStartPos;
		this.ballGutterShadowObj.SetActive(false);
		// The turn passes only after the shot is recorded, so switchTurn sees the updated frame
		// state.
		this.switchTurn();
		// The CPU's card closes at once so its next ball or the human's turn follows; a human in
		// vs-CPU sees the card for 3 seconds.
		if(this.aiPlaying) this.hideScorecard();
		else if(mainScript.gameMode == GAME_MODES.VS_CPU && !this.aiPlaying) this.Invoke("scorecardHideInvoke",3f);
		// Runs after switchTurn so the ball shows the next thrower's texture.
		this.setBallForPlayer();
	}
	
	public virtual void resetPins()
	{
		// Scoring must happen before totalFallenPins is cleared below. If the current frame is
		// open, a second pass scores it after the first pass has settled an earlier strike or
		// spare.
		this.calculateFrameScores();
		if(this.strikeSpareArray[this.currentTurn][this.curFrame]==0) this.calculateFrameScores();
		this.totalFallenPins=0;
		// A new rack: every pin uncounted, the next ball is a first ball, and all pins and their
		// icons are back in place at rest.
		this.fallenArray=new int[10];
		this.curShot=0;
		for(this.i=0; this.i < 10; this.i++)
		{
			this.pinsArray[this.i].SetActive(true);
			this.pinsRigidbodyArray[this.i].velocity=Vector3.zero;
			this.pinsRigidbodyArray[this.i].angularVelocity=Vector3.zero;
			this.pinsArray[this.i].transform.rotation=Quaternion.identity;
			this.pinsArray[this.i].transform.position=this.pinPosArray[this.i];
			this.uiPinsDisplayObjArray[this.i].SetActive(true);
		}
	}
	
	public virtual void resetScores()
	{
		// Marks every ball slot, frame total and frame type as -1, meaning not played, for all
		// four players.
		for(this.i=0; this.i < 4; this.i++) for(this.j=0; this.j < 21; this.j++)
		{
			this.eachShotScoreArray[this.i][this.j]=-1;
			this.eachShotScoreString[this.i][this.j]=string.Empty;
			if(this.j < 10)
			{
				this.runningTotalScoreArray[this.i][this.j]=-1;
				this.strikeSpareArray[this.i][this.j]=-1;
			}
		}
	}
	
	/// <summary>
	/// Inserts a score into the five-slot table, pushing lower entries down. With stored 200, 150,
	/// 100 and a new 160, the table becomes 200, 160, 150, 100; an equal score goes above the older
	/// one.
	/// </summary>
	public virtual void saveHighScore(string name, int score)
	{
		int curScore;
		string curName;
		int prevScore;
		string prevName;
		curScore=score;
		curName=name;
		for(this.i=0; this.i < 5; this.i++)
		{
			if(PlayerPrefs.HasKey("highscoresVal"+this.i))
			{
				if(PlayerPrefs.GetInt("highscoresVal"+this.i) <= curScore)
				{
					prevScore=PlayerPrefs.GetInt("highscoresVal"+this.i);
					prevName=PlayerPrefs.GetString("highscoresName"+this.i);
					PlayerPrefs.SetInt("highscoresVal"+this.i,curScore);
					PlayerPrefs.SetString("highscoresName"+this.i,curName);
					curScore=prevScore;
					curName=prevName;
				}
			}
			else if(curScore > 0)
			{
				PlayerPrefs.SetInt("highscoresVal"+this.i,curScore);
				PlayerPrefs.SetString("highscoresName"+this.i,curName);
				curScore=0;
				curName=string.Empty;
			}
		}
		// Reloads the table into memory and the display text after the change.
		for(this.i=0; this.i < 5; this.highscoresArray[this.i]=((int)(PlayerPrefs.GetInt("highscoresVal"+this.i,0))), this.i++) this.highscoresNamesArray[this.i]=((string)(PlayerPrefs.GetString("highscoresName"+this.i,"Player")));
		this.setHighScoresText();
	}
	
	public virtual void setHighScoresText()
	{
		// Empty or zero entries show "--" in place of a number.
		var scoresText = "" + this.highscoresNamesArray[0] + " :  "
		+ (this.highscoresArray[0] <= 0 ? "--" : this.highscoresArray[0].ToString()) + "\n"
		+ this.highscoresNamesArray[1] + " :  "
		+ (this.highscoresArray[1] <= 0 ? "--" : this.highscoresArray[1].ToString()) + "\n"
		+ this.highscoresNamesArray[2] + " :  "
		+ (this.highscoresArray[2] <= 0 ? "--" : this.highscoresArray[2].ToString()) + "\n"
		+ this.highscoresNamesArray[3] + " :  "
		+ (this.highscoresArray[3] <= 0 ? "--" : this.highscoresArray[3].ToString()) + "\n"
		+ this.highscoresNamesArray[4] + " :  "
		+ (this.highscoresArray[4] <= 0 ? "--" : this.highscoresArray[4].ToString());

		this.highScoreText.text = ((string)scoresText);
	}
	
	public virtual void switchTurn()
	{
		// Runs only when a frame has ended, after a strike or a second ball.
		if(this.curShot == 0)
		{
			// In the tenth frame the turn stays with the player until their last frame is scored,
			// so strikes and spares there give bonus balls.
			if(this.curFrame < 9) this.currentTurn++;
			else if(this.nextFrameToCalculate[this.currentTurn] > 9) this.currentTurn++;
			// After the last player the turn wraps to player 1 and the shared frame moves on,
			// staying at 9 in the tenth frame.
			if(this.currentTurn == mainScript.playerCount)
			{
				this.currentTurn=0;
				if(this.curFrame < 9) this.curFrame++;
			}
		}
	}
	
	/// <summary>
	/// Scores at most one pending frame per call for the current player, advancing
	/// nextFrameToCalculate and the index of that frame's first ball; it then checks whether every
	/// player has finished.
	/// </summary>
	public virtual void calculateFrameScores()
	{
		if(this.nextFrameToCalculate[this.currentTurn] > 9) return;
		if(this.strikeSpareArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]==1)
		{
			// A strike waits for the next two balls. With slots X, 7, 2 it scores when throwNumber
			// reaches 3: 10 + 7 + 2 = 19, and the next frame starts at slot 3 - 2 = 1.
			if(this.throwNumber[this.currentTurn] > this.nextFrameToCalculateShotNum[this.currentTurn] + 2)
			{
				this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]=10 + this.eachShotScoreArray[this.currentTurn][this.nextFrameToCalculateShotNum[this.currentTurn] + 1] + this.eachShotScoreArray[this.currentTurn][this.nextFrameToCalculateShotNum[this.currentTurn] + 2];
				if(this.nextFrameToCalculate[this.currentTurn] > 0) this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]+=this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn] - 1];
				this.nextFrameToCalculate[this.currentTurn]++;
				this.nextFrameToCalculateShotNum[this.currentTurn]=this.throwNumber[this.currentTurn] - 2;
			}
		}
		else if(this.strikeSpareArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]==2)
		{
			// A spare waits for one more ball. With slots 6, 4, 5 it scores 10 + 5 = 15 when
			// throwNumber is 3, and the next frame starts at slot 2.
			if(this.throwNumber[this.currentTurn] > this.nextFrameToCalculateShotNum[this.currentTurn] + 2)
			{
				this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]=10 + this.eachShotScoreArray[this.currentTurn][this.nextFrameToCalculateShotNum[this.currentTurn] + 2];
				if(this.nextFrameToCalculate[this.currentTurn] > 0) this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]+=this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn] - 1];
				this.nextFrameToCalculate[this.currentTurn]++;
				this.nextFrameToCalculateShotNum[this.currentTurn]=this.throwNumber[this.currentTurn] - 1;
			}
		}
		else if(this.strikeSpareArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]==0)
		{
			// An open frame's score is the pins down in the rack, so this must run before
			// resetPins clears totalFallenPins. After the X, 7, 2 example the frame gives 9 + 19 =
			// 28.
			this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]=this.totalFallenPins;
			if(this.nextFrameToCalculate[this.currentTurn] > 0) this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn]]+=this.runningTotalScoreArray[this.currentTurn][this.nextFrameToCalculate[this.currentTurn] - 1];
			this.nextFrameToCalculate[this.currentTurn]++;
			this.nextFrameToCalculateShotNum[this.currentTurn]=this.throwNumber[this.currentTurn];
		}
		this.setScoreTextsOnScorecard();
		var tempVal = 0;
		// Counts players whose game is over; with the cheat flag on, one scored frame per player
		// is enough to end the game.
		for(this.i=0; this.i < mainScript.playerCount; this.i++) if(this.CHEAT_ENABLED)
		{
			if(this.nextFrameToCalculate[this.i] > 0) tempVal++;
		}
		else if(this.nextFrameToCalculate[this.i] > 9) tempVal++;
		if(tempVal == mainScript.playerCount)
		{
			this.bGameComplete=true;
			if(mainScript.playerCount > 1)
			{
				// Unused players hold -1 and never win. Because the loop keeps the last player
				// with the top score, ties go to the later player.
				tempVal=Mathf.Max(this.runningTotalScoreArray[0][9],this.runningTotalScoreArray[1][9],this.runningTotalScoreArray[2][9],this.runningTotalScoreArray[3][9]);
				for(this.i=0; this.i < mainScript.playerCount; this.i++) if(this.runningTotalScoreArray[this.i][9] == tempVal) this.passNPlayWinner=this.i;
			}
			this.gameCompleteEvent();
		}
	}
	
	public virtual void onClickSelectBall()
	{
		// The CPU's ball cannot be changed, so a message is shown instead.
		if(this.aiPlaying) this.messageBoxOk("Ball can not be selected when CPU is playing.",string.Empty);
		else
		{
			this.switchScreen("BallSelect");
			this.doThisAfterAnim("showBallSelection");
			// Restores time and the lane at once; the carousel appears once the screen animation
			// ends.
			this.resumeGameFunction();
		}
	}
	
	public virtual void showBallSelection()
	{
		// Balls sit 45 degrees apart, so ball 2 rests at -90.
		this.ballSelRotationTarget=-45 * this.curSelectedBall[this.currentTurn];
		this.ballSelectionActive=true;
		this.ballSelectionParentObj.SetActive(true);
		this.menuParticleObj.SetActive(true);
		this.switchBallSelectSet(this.ballSelectionGroup[this.currentTurn]);
		// The carousel starts half a turn off, randomly either way, and spins into place. For ball
		// 7 that is -315 - 180 = -495, brought to -135 and set as 225.
		var startAngle = ((float)(this.ballSelRotationTarget + (180 * (3 - (Random.Range(1, 3) * 2)))));
		if(!(startAngle >= -360)) startAngle+=360;
		var selectionRotation = this.ballSelectionObj.transform.localRotation;
		var selectionAngles = selectionRotation.eulerAngles;
		selectionAngles.y=startAngle + 360;
		selectionRotation.eulerAngles=selectionAngles;
		this.ballSelectionObj.transform.localRotation=selectionRotation;
		this.randomBallToggleComponent.isOn = this.randomBallEnabled[this.currentTurn] != 0;
		// The lane is hidden after half a second, once the carousel covers it.
		this.Invoke("onBallSelectionActive",0.5f);
	}
	
	public virtual void onBallSelectionActive()
	{
		this.levelParentObj.SetActive(false);
	}
	
	public virtual void onClickBallSelectOk()
	{
		this.switchScreen("InGame");
		this.doThisAfterAnim("hideBallSelection");
		// Sends the carousel spinning half a turn away while the screen animates out.
		this.ballSelRotationTarget+=(180 * (3 - (Random.Range(1, 3) * 2)));
		// Stops the pending lane hide so the lane stays visible after leaving.
		this.CancelInvoke("onBallSelectionActive");
		this.levelParentObj.SetActive(true);
		this.menuParticleObj.SetActive(false);
		// The choice is saved per turn slot, so each player keeps their own ball between games.
		PlayerPrefs.SetInt("curSelectedBall"+this.currentTurn,this.curSelectedBall[this.currentTurn]);
		PlayerPrefs.SetInt("randomBallEnabled"+this.currentTurn,this.randomBallEnabled[this.currentTurn]);
		this.setBallForPlayer();
		PlayerPrefs.SetInt("ballSelectionGroup"+this.currentTurn,this.ballSelectionGroup[this.currentTurn]);
	}
	
	public virtual void hideBallSelection()
	{
		this.ballSelectionActive=false;
		this.ballSelectionParentObj.SetActive(false);
	}
	
	public virtual void onClickBallSelectArrow(int val)
	{
		this.switchBallSelectSet(val);
	}
	
	public virtual void switchBallSelectSet(int val)
	{
		if(val == 0)
		{
			this.ballSelectionGroup[this.currentTurn]=0;
			// The loop's step clause hides the set 1 group while the body shows the set 0 group,
			// for all eight slots.
			for(this.i=0; this.i < 8; this.ballSelInnerBallsArray[1, this.i].SetActive(false), this.i++) this.ballSelInnerBallsArray[0, this.i].SetActive(true);
			this.ballSelectOkBtnText.text = ((string)("OK"));
			this.ballSelectSetTitleText.text = ((string)("Set 1"));
			this.ballsLockedObj.SetActive(false);
			this.ballSelectLeftArrow.SetActive(false);
			this.ballSelectRightArrow.SetActive(true);
		}
		else
		{
			this.ballSelectionGroup[this.currentTurn]=1;
			for(this.i=0; this.i < 8; this.ballSelInnerBallsArray[1, this.i].SetActive(true), this.i++) this.ballSelInnerBallsArray[0, this.i].SetActive(false);
			this.ballSelectOkBtnText.text = ((string)("OK"));
			this.ballSelectSetTitleText.text = ((string)("Set 2"));
			this.ballsLockedObj.SetActive(false);
			this.ballSelectLeftArrow.SetActive(true);
			this.ballSelectRightArrow.SetActive(false);
		}
	}
	
	public virtual void onRandomBallToggle(bool val)
	{
		this.randomBallEnabled[this.currentTurn]=((int)((!val) ? 0 : 1));
	}
	
	public virtual void setBallForPlayer()
	{
		// With random off, the chosen texture is set on the shared material, so every renderer
		// using that material changes too.
		if(this.randomBallEnabled[this.currentTurn] == 0) this.innerMeshObj.GetComponent<Renderer>().sharedMaterial.mainTexture=((Texture)(this.ballsTextures[(this.ballSelectionGroup[this.currentTurn] * 8) + this.curSelectedBall[this.currentTurn]]));
		else if(this.randomBallEnabled[this.currentTurn] == 1)
		{
			// The CPU's ball in vs-CPU always comes from set 1 by its stored position; other
			// random players get a random ball from their chosen set each turn.
			if(mainScript.gameMode == GAME_MODES.VS_CPU && this.currentTurn == 1) this.innerMeshObj.GetComponent<Renderer>().material.mainTexture=((Texture)(this.ballsTextures[this.curSelectedBall[this.currentTurn]]));
			else this.innerMeshObj.GetComponent<Renderer>().sharedMaterial.mainTexture=((Texture)(this.ballsTextures[(this.ballSelectionGroup[this.currentTurn] * 8) + Random.Range(0, 8)]));
		}
	}
	
	public virtual void ballSelectionUpdate()
	{
		if(Input.GetMouseButtonDown(0)) this.prevX=(Input.mousePosition.x);
		if(Input.GetMouseButton(0))
		{
			this.curX=Input.mousePosition.x;
			// A drag worth 40 units on a 320-wide screen steps one ball; on a 640-wide screen that
			// is 80 pixels. The finger's X then becomes the new reference, so a long drag can step
			// several balls.
			if((this.curX - this.prevX) / this.screenMul > 40)
			{
				this.ballSelectedObj.SetActive(false);
				this.ballSelRotationTarget-=45;
				this.curSelectedBall[this.currentTurn]++;
				// Positions wrap between 7 and 0.
				if(this.curSelectedBall[this.currentTurn] > 7) this.curSelectedBall[this.currentTurn]=0;
				this.prevX=(this.curX);
				this.ballSelBallRotateSpeed=new Vector3(Random.Range(0.5f, 1.5f),Random.Range(-1.5f, 1.5f),Random.Range(0.5f, 1.5f));
				// Picking a ball by hand turns random selection off for this player.
				this.randomBallToggleComponent.isOn=false;
				this.randomBallEnabled[this.currentTurn]=0;
				if(this.showBallSelectHelp)
				{
					this.showBallSelectHelp=false;
					GameObject.Find("Canvas/BallSelect/HelpHand").SetActive(false);
				}
			}
			else if((this.curX - this.prevX) / this.screenMul < -40)
			{
				this.ballSelectedObj.SetActive(false);
				this.ballSelRotationTarget+=45;
				this.curSelectedBall[this.currentTurn]--;
				if(this.curSelectedBall[this.currentTurn] < 0) this.curSelectedBall[this.currentTurn]=7;
				this.prevX=(this.curX);
				this.ballSelBallRotateSpeed=new Vector3(Random.Range(0.5f, 1.5f),Random.Range(-1.5f, 1.5f),Random.Range(0.5f, 1.5f));
				this.randomBallToggleComponent.isOn=false;
				this.randomBallEnabled[this.currentTurn]=0;
				if(this.showBallSelectHelp)
				{
					this.showBallSelectHelp=false;
					GameObject.Find("Canvas/BallSelect/HelpHand").SetActive(false);
				}
			}
		}
		var selectionRotation = this.ballSelectionObj.transform.localRotation;
		var selectionAngles = selectionRotation.eulerAngles;
		// Eases the carousel toward its target by the shortest angle.
		selectionAngles.y=Mathf.SmoothDampAngle(this.ballSelectionObj.transform.localRotation.eulerAngles.y,this.ballSelRotationTarget,ref this.ballSelRotationVel,0.3f);
		selectionRotation.eulerAngles=selectionAngles;
		this.ballSelectionObj.transform.localRotation=selectionRotation;
		// The selected marker shows below 3 degrees per second of turn speed and hides above 3.1;
		// the gap keeps it from flickering near the limit.
		if(!this.ballSelectedObj.activeSelf)
		{
			if(Mathf.Abs(this.ballSelRotationVel) < 3f) this.ballSelectedObj.SetActive(true);
		}
		else if(Mathf.Abs(this.ballSelRotationVel) > 3.1f) this.ballSelectedObj.SetActive(false);
		// Only the ball in front spins, at a random speed picked on each step.
		this.ballSelBallsTransArray[this.curSelectedBall[this.currentTurn]].Rotate(this.ballSelBallRotateSpeed * Time.deltaTime * 100);
	}
	
	public virtual void pauseGameFunction()
	{
		// Pausing does nothing during ball selection or after the game ends.
		if(this.ballSelectionActive || this.bGameComplete) return;
		this.switchScreen("Pause");
		this.bGamePaused=true;
		// A time scale of 0 freezes physics and Invokes. The menu keeps animating because
		// updateMenuSystem uses real time.
		Time.timeScale=0;
		this.ballRollingAudioSource.volume=0;
		this.levelParentObj.SetActive(false);
		this.menuBgObj.SetActive(true);
		this.menuParticleObj.SetActive(true);
	}
	
	public virtual void resumeGameFunction()
	{
		this.bGamePaused=false;
		Time.timeScale=1f;
		this.levelParentObj.SetActive(true);
		this.menuBgObj.SetActive(false);
		this.menuParticleObj.SetActive(false);
	}
	
	public virtual void onClickHelp()
	{
		this.switchScreen("Help");
		this.doThisAfterAnim("resumeGameFunction");
	}
	
	/// <summary>
	/// Picks the value for termScript.termToShow from the pins down and the player's previous
	/// shots, then shows the term display. With strikes on throws 0, 1 and 2 the third is a turkey
	/// and sets the marker to 3; a fourth strike then counts as single and a fifth as a second in a
	/// row.
	/// </summary>
	public virtual void decideTerm()
	{
		//strike
		if(this.totalFallenPins == 10)
		{
			if(this.curShot == 0)
			{
				//third time turkey
				if(this.throwNumber[this.currentTurn] > (this.lastTurkeyHappened[this.currentTurn] + 1))
				{
					if(this.eachShotScoreArray[this.currentTurn][this.throwNumber[this.currentTurn] - 1] == 10)
					{
						if(this.eachShotScoreArray[this.currentTurn][this.throwNumber[this.currentTurn] - 2] == 10)
						{
							termScript.termToShow=3;
							this.termDisplayObj.SetActive(true);
							this.lastTurkeyHappened[this.currentTurn]=this.throwNumber[this.currentTurn] + 1;
						}
						else//second time strike
						{
							termScript.termToShow=2;
							this.termDisplayObj.SetActive(true);
						}
					}
					else//single strike
					{
						termScript.termToShow=0;
						this.termDisplayObj.SetActive(true);
					}
				}
				else if(this.throwNumber[this.currentTurn] > this.lastTurkeyHappened[this.currentTurn])
				{
					if(this.eachShotScoreArray[this.currentTurn][this.throwNumber[this.currentTurn] - 1] == 10)//second time strike
					{
						termScript.termToShow=2;
						this.termDisplayObj.SetActive(true);
					}
					else//single strike
					{
						termScript.termToShow=0;
						this.termDisplayObj.SetActive(true);
					}
				}
				else//single strike
				{
					termScript.termToShow=0;
					this.termDisplayObj.SetActive(true);
				}
			}
			else//spare
			{
				termScript.termToShow=1;
				this.termDisplayObj.SetActive(true);
			}
		}
		else if(this.enteredGutterballTrigger)//got gutter
		{
			termScript.termToShow=4;
			this.termDisplayObj.SetActive(true);
		}
	}
	
	public virtual IEnumerator aiStart()
	{
		// Runs the CPU's throw in timed steps: announce, wait, aim, wait, roll.
		this.aiPlaying=true;
		this.playerNameString="CPU";
		this.showBottomBlinkingText("THINKING...");
		this.strikeSoundPlayed=false;
		this.hitStarted=false;
		this.ballReachedEnd=false;
		yield return new WaitForSeconds(1);
		// The first ball aims at a random spot within 1 unit of centre; a second ball lines up on
		// the lowest-numbered standing pin.
		if(this.curShot == 0)
		{
			var aimPos = this.thisTransform.position;
			aimPos.x=Random.Range(-1f, 1f);
			this.thisTransform.position=aimPos;
		}
		else
		for(this.i=0; this.i < 10; this.i++) if(this.fallenArray[this.i]==0)
		{
			var pinAimPos = this.thisTransform.position;
			pinAimPos.x=this.pinsArray[this.i].transform.position.x;
			this.thisTransform.position=pinAimPos;
			break;
		}
		yield return new WaitForSeconds(1.2f);
		// The int arguments use the integer overload, so forward speed is a whole number from 50
		// to 69; sideways speed is a random float within 0.6.
		this.thisRigidbody.velocity=new Vector3(Random.Range(-0.6f, 0.6f),0,Random.Range(this.minForce + 20, this.maxForce));
		this.shotStarted=true;
		this.hideBottomBlinkingText();
		if(mainScript.soundEnabled) this.ballRollingAudioSource.volume=1f;
		else this.ballRollingAudioSource.volume=0;
		this.ballRollingAudioSource.Play();
	}
	
	public virtual void gameCompleteEvent()
	{
		// Only single-player normal games enter the high-score table.
		if(mainScript.gameMode == GAME_MODES.NORMAL && mainScript.playerCount == 1) this.saveHighScore(this.playerNameString,this.runningTotalScoreArray[0][9]);
		if(mainScript.musicVol > 0)
		{
			// Plays the victory music once and stops the playlist from starting the next track.
			this.musicAudioSource.Stop();
			musicPlayer.playNextTrack=false;
			this.musicAudioSource.volume=mainScript.musicVol * this.musicVolMultiplierMenu;
			this.musicAudioSource.PlayOneShot(this.gameCompleteMusic);
		}
		if(mainScript.soundCheersEnabled) this.thisAudioSource.PlayOneShot(this.gameCompleteSound);
		mainScript.totalGamesPlayed++;
		PlayerPrefs.SetInt("totalGamesPlayed",mainScript.totalGamesPlayed);
		// Lifetime stats always use player 1's final score, whatever the mode.
		mainScript.totalScore+=this.runningTotalScoreArray[0][9];
		PlayerPrefs.SetInt("totalScore",mainScript.totalScore);
		if(this.runningTotalScoreArray[0][9] > mainScript.bestScore)
		{
			mainScript.bestScore=this.runningTotalScoreArray[0][9];
			PlayerPrefs.SetInt("bestScore",mainScript.bestScore);
		}
		mainScript.averageScore=((string)(mainScript.totalScore <= 0 ? "- -" : string.Empty+(mainScript.totalScore / mainScript.totalGamesPlayed)));
		this.gameOverParticlesParent.SetActive(true);
		string resultText = null;
		if(mainScript.gameMode == GAME_MODES.NORMAL)
		{
			// Player 1's final total is shown large; a two-player tie is reported as a draw before
			// any winner is named.
			if(mainScript.playerCount == 1) resultText="YOUR FINAL SCORE\n\n<size='110'>" + this.runningTotalScoreArray[0][9] + "</size>";
			else if(mainScript.playerCount == 2 && this.runningTotalScoreArray[0][9] == this.runningTotalScoreArray[1][9]) resultText="THE GAME IS A\n\n<size='100'>DRAW</size>";
			else
			{
				resultText="SCORES ARE LIKE THIS";
				resultText=resultText + "\n<size='50'>" + mainScript.playerNames[0] + " :  " + this.runningTotalScoreArray[0][9] + "\n" + mainScript.playerNames[1] + " :  " + this.runningTotalScoreArray[1][9] + (mainScript.playerCount <= 2 ? string.Empty : "\n" + mainScript.playerNames[2] + " :  " + this.runningTotalScoreArray[2][9]) + (mainScript.playerCount <= 3 ? string.Empty : "\n" + mainScript.playerNames[3] + " :  " + this.runningTotalScoreArray[3][9]) + "</size>";
				resultText=resultText + "\n\n\nTHE WINNER IS";
				resultText=resultText + "\n<size='100'>" + mainScript.playerNames[this.passNPlayWinner] + "</size>";
			}
		}
		else if(mainScript.gameMode == GAME_MODES.VS_CPU)
		{
			if(this.runningTotalScoreArray[0][9] > this.runningTotalScoreArray[1][9])
			{
				resultText="THE WINNER IS\n<size='100'>" + mainScript.playerNames[0] + "</size>";
				resultText=resultText + "\n\n\nWITH THE SCORE OF\n<size='100'>" + this.runningTotalScoreArray[0][9] + "</size>";
			}
			else if(this.runningTotalScoreArray[0][9] < this.runningTotalScoreArray[1][9])
			{
				resultText="THE WINNER IS\n<size='100'>CPU</size>";
				resultText=resultText + "\n\n\nWITH THE SCORE OF\n<size='100'>" + this.runningTotalScoreArray[1][9] + "</size>";
				// No celebration particles when the CPU wins.
				this.gameOverParticlesParent.SetActive(false);
			}
			else resultText="THE GAME IS A\n\n<size='100'>DRAW</size>";
		}
		this.gameOverText.text = ((string)resultText);
		this.gameOverButtonsParent.SetActive(false);
		this.switchScreen("GameOver");
		this.menuBgObj.SetActive(true);
		this.menuParticleObj.SetActive(true);
		this.levelParentObj.SetActive(false);
		// Buttons appear after 2.7 seconds, just after ShowInterstitial is invoked at 2.5.
		this.Invoke("ShowInterstitial",2.5f);
		this.Invoke("showGameOverBtnsInvoke",2.7f);
	}
	
	public virtual void showGameOverBtnsInvoke()
	{
		this.gameOverButtonsParent.SetActive(true);
	}
	
	public virtual void onClickGameOverStats()
	{
		this.gameOverParticlesParent.SetActive(false);
		this.switchScreen("Stats");
	}
	
	/// <summary>
	/// Called with a pin index when a pin leaves its fall trigger. Each pin counts once per rack,
	/// and the tenth pin down plays strike or spare cheers depending on the ball.
	/// </summary>
	public virtual void fallTriggerOnExit(int pinName)
	{
		if(this.fallenArray[pinName]==0)
		{
			this.uiPinsDisplayObjArray[pinName].SetActive(false);
			this.fallenArray[pinName]=1;
			this.totalFallenPins++;
			if(this.totalFallenPins == 10 && mainScript.soundCheersEnabled)
			{
				if(this.curShot==0) this.thisAudioSource.PlayOneShot(this.strikeCheersSounds[Random.Range(0,this.strikeCheersSounds.Length)]);
				else this.thisAudioSource.PlayOneShot(this.spareCheersSounds[Random.Range(0,this.spareCheersSounds.Length)]);
			}
		}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.tag == "pinTag")
		{
			// Only the first pin contact of a throw plays a sound and can scatter pins.
			if(!this.hitStarted)
			{
				if(!this.strikeSoundPlayed && mainScript.soundEnabled)
				{
					// With fewer than 7 pins down a crash sound plays, twice on a first ball to
					// layer it; otherwise a lighter sound plays.
					if(this.totalFallenPins < 7)
					{
						this.thisAudioSource.PlayOneShot(this.strikeSounds[Random.Range(0,this.strikeSounds.Length)]);
						if(this.curShot==0) this.thisAudioSource.PlayOneShot(this.strikeSounds[Random.Range(0,this.strikeSounds.Length)]);
					}
					else this.thisAudioSource.PlayOneShot(this.onePinFallSound);
					this.strikeSoundPlayed=true;
				}
				this.hitStarted=true;
				// A first contact between 0.4 and 1.5 units off centre, with no pins yet down,
				// pushes every pin with a random force of 87 to 250 from the ball.
				if(this.totalFallenPins == 0)
				{
					if(Mathf.Abs(this.thisTransform.position.x) < 1.5f)
					{
						if(Mathf.Abs(this.thisTransform.position.x) > 0.4f)
						{
							for(this.i=0; this.i < 10; this.i++)
							{
								this.pinsRigidbodyArray[this.i].AddExplosionForce(Random.Range(87f,250f),this.thisTransform.position,11,3);
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider collision)
	{
		if(collision.GetComponent<Collider>().name == "endTrigger")
		{
			if(!this.ballReachedEnd)
			{
				// The end trigger acts once per throw. It shows the card, hides the turn banner,
				// checks for a gutter sound after 0.7 seconds and scores the throw after 3.5.
				this.ballReachedEnd=true;
				this.showScorecard();
				this.scorecardShowingFromArrow=false;
				this.hideCurrentTurnDisplay();
				this.Invoke("resetBall",3.5f);
				this.Invoke("gutterballSoundInvoke",0.7f);
			}
		}
		// Reaching the gutter trigger marks the throw for the gutter term and sound, and shows the
		// gutter shadow.
		if(collision.GetComponent<Collider>().name == "gutterballTrigger")
		{
			this.enteredGutterballTrigger=true;
			this.ballGutterShadowObj.SetActive(true);
		}
	}
	
	public virtual void gutterballSoundInvoke()
	{
		if(this.enteredGutterballTrigger && mainScript.soundCheersEnabled) this.thisAudioSource.PlayOneShot(this.gutterballSounds[0]);
	}
	
	/// <summary>
	/// Builds the name-to-index table and finds each screen under Canvas. Only MainMenu, index 0,
	/// stays active. Every name passed to switchScreen must be in this list.
	/// </summary>
	public virtual void setupMenuSystem()
	{
		this.screensNameArray=((System.Collections.Hashtable)(new System.Collections.Hashtable()));
		this.screensObjArray=((GameObject[])(new GameObject[this.screensNameStringsArray.Length]));
		for(this.i=0; this.i < this.screensObjArray.Length; this.i++)
		{
			this.screensNameArray.Add(((object)(this.screensNameStringsArray[this.i])),((object)(this.i)));
			this.screensObjArray[this.i]=GameObject.Find("Canvas/"+this.screensNameStringsArray[this.i]);
			if(this.i > 0) this.screensObjArray[this.i].SetActive(false);
		}
	}

	public virtual void updateMenuSystem()
	{
		// Time is taken from the real clock, so screen animations keep running while the game is
		// paused at time scale 0.
		dtTimeAtCurrentFrame=Time.realtimeSinceStartup;
		deltaTimeCustom=(float)(dtTimeAtCurrentFrame - dtTimeAtLastFrame);
		dtTimeAtLastFrame=((float)(dtTimeAtCurrentFrame));
		// Screen animations are held for the first half second after the level loads.
		if(!(Time.timeSinceLevelLoad <= 0.5f))
		{
			if(this.curScreen != "InGame") gameNamePos=Mathf.SmoothDamp(gameNamePos,this.gameNameTargetPos,ref this.gameNameVel,0.15f,Mathf.Infinity,deltaTimeCustom);
			this.btnAnimCompleteCheckVal=((float)(btnAnimTarget != 1f ? 0.003f : 0.05f));
			if(!(Mathf.Abs(btnAnimValue - this.btnAnimTarget) < btnAnimCompleteCheckVal))
			{
				bAnimateGui=true;
				// Eases the button animation toward its target with the real-time step.
				btnAnimValue=Mathf.SmoothDamp(btnAnimValue,this.btnAnimTarget,ref this.btnAnimVel,0.15f,Mathf.Infinity,deltaTimeCustom);
			}
			else if(!(Mathf.Abs(btnAnimValue - this.btnAnimTarget) <= 0))
			{
				bAnimateGui=false;
				btnAnimValue=((float)(this.btnAnimTarget));
				if(this.whatToDoAfterMenuAnim != string.Empty) this.Invoke(this.whatToDoAfterMenuAnim,0);
				if(this.screenToGoAfterMenuAnim != "null")
				{
					this.screensObjArray[((int)(this.screensNameArray[((object)(this.curScreen))]))].SetActive(false);
					this.btnAnimTarget=0;
					this.curScreen=((string)(this.screenToGoAfterMenuAnim));
					this.screensObjArray[((int)(this.screensNameArray[((object)(this.curScreen))]))].SetActive(true);
				}
				this.whatToDoAfterMenuAnim=string.Empty;
				this.screenToGoAfterMenuAnim="null";
			}
		}
	}
	
	public virtual void switchScreen(string targetScreen)
	{
		// A value already resting at 1 would count as finished and never trigger the queued
		// change, so it restarts from 0.
		if(btnAnimValue==1f) btnAnimValue=0;
		this.btnAnimTarget=1f;
		this.prevScreen=((string)(this.curScreen));
		this.screenToGoAfterMenuAnim=((string)(targetScreen));
	}
	
	public virtual void doThisAfterAnim(string action)
	{
		// Queues a method to Invoke when the current animation reaches 1, using the same restart
		// rule as switchScreen.
		if(btnAnimValue==1f) btnAnimValue=0;
		this.btnAnimTarget=1f;
		this.whatToDoAfterMenuAnim=((string)(action));
	}
	
	public virtual void switchToPrevScreen()
	{
		if(btnAnimValue==1f) btnAnimValue=0;
		this.btnAnimTarget=1f;
		// Returns to the screen active before the last switchScreen call.
		this.screenToGoAfterMenuAnim=((string)(this.prevScreen));
	}
	
	public virtual void gameNameIn()
	{
		this.gameNameTargetPos=0;
	}
	
	public virtual void gameNameOut()
	{
		this.gameNameTargetPos=1;
	}
	
	public virtual void goToTorvevanGamesSite()
	{
		Application.OpenURL("http://www.examplegames.example/");
	}
	
	public virtual void goToFacebook()
	{
		Application.OpenURL("fb://page/YOUR_FACEBOOK_PAGE_ID");
	}
	
	public virtual void goToTwitter()
	{
		Application.OpenURL("http://twitter.com/examplegames");
	}
	
	public virtual void goToGMG()
	{
		Application.OpenURL("market://search?q=pub:ExampleGames");
	}
	
	public virtual void goToGameCenter()
	{
	}
	
	public virtual void callbackRateGame()
	{
		// The key includes the version string, so askToRate stops asking until the version
		// changes.
		PlayerPrefs.SetInt("userRated"+mainScript.version,1);
		this.goToRateThisGame();
	}
	
	public virtual IEnumerator getRateUrlFromSite()
	{
		if(this.FREE_VERSION)
		{
			this.rateUrl="https://itunes.apple.com/app/idYOUR_APP_ID";
			this.wwwRateGameUrlData=new WWW("http://www.examplegames.example/gmg/get-rate-url.php?id=37");
		}
		else
		{
			this.rateUrl="https://itunes.apple.com/app/idYOUR_APP_ID";
			this.wwwRateGameUrlData=new WWW("http://www.examplegames.example/gmg/get-rate-url.php?id=37");
		}
		yield return this.wwwRateGameUrlData;
		// The fetched text replaces rateUrl only when the request had no error and returned a
		// non-blank body.
		if(string.IsNullOrEmpty(this.wwwRateGameUrlData.error) && this.wwwRateGameUrlData.text.Trim() != string.Empty) this.rateUrl=((string)(this.wwwRateGameUrlData.text));
	}
	
	public virtual void goToRateThisGame()
	{
		if(this.FREE_VERSION) Application.OpenURL("market://details?id=YOUR_FREE_PACKAGE_NAME");
		else Application.OpenURL("market://details?id=YOUR_PACKAGE_NAME");
	}
	
	public virtual void playButtonClickSound()
	{
		if(mainScript.soundEnabled) this.thisAudioSource.PlayOneShot(this.buttonClickSound);
	}
	
	/// <summary>
	/// Formats seconds as hours, minutes and seconds, leaving out zero parts: 3725 gives "1h 2m
	/// 5s", and 0 or less gives "- -".
	/// </summary>
	public virtual string formatTime(int curTime)
	{
		var result = "";
		if(curTime > 0)
		{
			var hours = ((int)(curTime / 3600));
			var minutes = ((int)((curTime / 60) % 60));
			var seconds = ((int)(curTime % 60));
			result+=(hours <= 0 ? string.Empty : string.Empty+hours+"h ")+(minutes <= 0 ? string.Empty : string.Empty+minutes+"m ")+(seconds <= 0 ? string.Empty : string.Empty+seconds+"s");
		}
		else result="- -";
		return result;
	}

	public virtual void askToRate()
	{
		// Asks on about 1 in 23 launches, since Random.Range(0,23) returns 0 to 22, and only while
		// the rated key for this version is missing.
		if(!PlayerPrefs.HasKey("userRated"+mainScript.version) && Random.Range(0,23) == 10) this.messageBoxCancelYes("Love Bowling Game 3D?\nPlease rate it in the App Store!",string.Empty,"callbackRateGame",new string[]{"Later","Rate Now"});
	}
	
	public virtual void askResetStats()
	{
		this.messageBoxCancelYes("Are you sure you want to reset the Stats?",string.Empty,"callbackResetStats",new string[]{"Cancel","Yes"});
	}
	
	public virtual void askRestartGame()
	{
		this.messageBoxCancelYes("Are you sure you want to restart the Game? Game progress will be lost.",string.Empty,"callbackRestart",new string[]{"Cancel","Yes"});
	}
	
	public virtual void askQuitGame()
	{
		this.messageBoxCancelYes("Are you sure you want to quit the Game?",string.Empty,"callbackQuit",new string[]{"Cancel","Yes"});
	}
	
	public virtual void messageBoxOk(string msg, string callback1)
	{
		// Message contents go into static fields, and the message box screen is opened through the
		// normal animated switch.
		messageBoxScript.msgText = ((string)(msg));
		messageBoxScript.msgConfirmCallback1 = ((string)(callback1));
		messageBoxScript.messageType = MESSAGE_TYPE.OK;
		this.switchScreen("MessageBox");
	}
	
	public virtual void messageBoxCancelYes(string msg, string callback1, string callback2, string[] btnsText)
	{
		messageBoxScript.msgText = ((string)(msg));
		messageBoxScript.msgConfirmCallback1 = ((string)(callback1));
		messageBoxScript.msgConfirmCallback2 = ((string)(callback2));
		messageBoxScript.msgBtnsText[0] = ((string)(btnsText[0]));
		messageBoxScript.msgBtnsText[1] = ((string)(btnsText[1]));
		messageBoxScript.messageType = MESSAGE_TYPE.CANCEL_YES;
		this.switchScreen("MessageBox");
	}
	
	public virtual void messageBoxOnCancel()
	{
		// Callbacks are method names run with Invoke, and an empty name means none. The return
		// switch is queued first, so a callback that calls switchScreen replaces that target.
		if(messageBoxScript.msgConfirmCallback1 != string.Empty)
		{
			this.Invoke(messageBoxScript.msgConfirmCallback1,0);
		}
		this.switchToPrevScreen();
	}
	
	public virtual void messageBoxOnYes()
	{
		if(messageBoxScript.msgConfirmCallback2 != string.Empty)
		{
			this.Invoke(messageBoxScript.msgConfirmCallback2,0);
		}
		this.switchToPrevScreen();
	}
	
	public virtual void callbackResetStats()
	{
		// Zeroes every lifetime stat and writes them back at once; the high-score table is kept.
		mainScript.totalSparesVal=0;
		mainScript.totalStrikesVal=0;
		mainScript.totalThrowsVal=0;
		mainScript.totalGamesPlayed=0;
		mainScript.totalScore=0;
		mainScript.bestScore=0;
		mainScript.averageScore="- -";
		PlayerPrefs.SetInt("totalSparesVal",mainScript.totalSparesVal);
		PlayerPrefs.SetInt("totalStrikesVal",mainScript.totalStrikesVal);
		PlayerPrefs.SetInt("totalThrowsVal",mainScript.totalThrowsVal);
		PlayerPrefs.SetInt("totalGamesPlayed",mainScript.totalGamesPlayed);
		PlayerPrefs.SetInt("totalScore",mainScript.totalScore);
		PlayerPrefs.SetInt("bestScore",mainScript.bestScore);
	}
	
	public virtual void callbackRestart()
	{
	}
	
	public virtual void callbackQuit()
	{
		// Leaves a game for the main menu: restores music and time, parks the ball and drops any
		// pending resetBall so no score is recorded after quitting.
		if(this.bGameComplete)
		{
			this.musicAudioSource.Stop();
			musicPlayer.playNextTrack=true;
		}
		this.setMenuMusicVol(this.musicVolMultiplierMenu);
		this.bGamePaused=false;
		this.bGameComplete=false;
		Time.timeScale=1f;
		this.thisRigidbody.velocity=Vector3.zero;
		this.thisTransform.position=this.ballStartPos;
		this.hideCurrentTurnDisplay();
		this.CancelInvoke("resetBall");
		this.menuBgObj.SetActive(true);
		this.menuParticleObj.SetActive(true);
		this.levelParentObj.SetActive(false);
		this.switchScreen("MainMenu");
		this.gameNameIn();
	}
	
	public virtual void callbackCloseGame()
	{
		Application.Quit();
	}
	
	public virtual void onClickCheatBtn()
	{
		// Ten taps turn the flag on for the rest of the session; calculateFrameScores then ends
		// the game once each player has one scored frame.
		if(!this.CHEAT_ENABLED)
		{
			this.cheatTapCount++;
			if(this.cheatTapCount >= 10)
			{
				this.CHEAT_ENABLED=true;
				this.messageBoxOk("CHEAT ENABLED!",string.Empty);
			}
		}
	}
}
