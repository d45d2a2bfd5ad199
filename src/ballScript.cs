/*
 * Runs one bowling match from the ball object: swipes aim, throw and curve the ball, the camera
 * and shadow follow it, and OnGUI draws every panel. A roll ends when the ball enters the end
 * trigger; OnTriggerEnter slides in the scorecard, waits, then calls resetBall, which records pins
 * counted by fallTriggerOnExit, runs decideTerm and calculateFrameScores, and resets pins.
 * Dismissing the card calls hideScorecard and switchTurn, which advances player and frame and
 * starts AI_start for the computer. Per-player score arrays, currentTurn and curFrame are shared
 * by these methods; static fields keep pin positions, textures and clips across scene loads.
 */
using UnityEngine;
using System.Collections;
	
[System.Serializable]
public class ballScript : MonoBehaviour
{
    #region Custom Data Members

    /// <summary>
    /// Scale factor copied from mainMenu.mul in Awake; layout sizes are multiplied by it and drag
    /// distances divided by it.
    /// </summary>
    private int						mul;
	private float					nativeWidth;
	private float					nativeHeight;
	/// <summary>
	/// Scales GUI drawing from the native layout size to the real screen; OnGUI reassigns it after
	/// rotating the arrow button.
	/// </summary>
	private Matrix4x4				guiMatrix;
	private bool					loading;
	private bool					gamePaused;
	private bool					gameComplete;
	private bool					showSettings;
	private bool					showGameComplete;

	private Rigidbody				thisRigidbody;
	private Transform				thisTransform;
	private GameObject				cameraObj;
	private GameObject				innerMesh;
	private GameObject				ballShadowObj;
	/// <summary>
	/// pinsArray holds the physical pins; pinsDisplayObjArray holds the small pin icons, which are
	/// hidden by moving them to y 200 when the matching pin falls.
	/// </summary>
	private GameObject[]			pinsArray;
	private GameObject[]			pinsDisplayObjArray;
	/// <summary>
	/// Static so the icons' starting heights are captured once, in the first Start, and reused
	/// after every scene reload.
	/// </summary>
	public	static	float[]			pinsDisplayPosArray;
	/// <summary>
	/// Half-width of the lane in world units: aiming clamps the ball's x to between -4.5 and 4.5.
	/// </summary>
	private float					ballOffsetLimit;
	private Vector3					ballStartPos;
	/// <summary>
	/// Starting pin positions, captured once like pinsDisplayPosArray; resetPins puts every pin
	/// back here.
	/// </summary>
	public	static	Vector3[]		pinPosArray;
	/// <summary>
	/// One slot per pin, 1 once that pin has been counted as fallen; resetPins replaces the array,
	/// so counts accumulate across both shots of a frame.
	/// </summary>
	private int[]					fallenArray;
	/// <summary>
	/// Pins down so far in the frame, not in the roll: on a second shot it includes the first
	/// shot's pins.
	/// </summary>
	private int						totalFallenPins;
	public	LayerMask				layerMaskGround;
	private RaycastHit				rayHit;
	/// <summary>
	/// shotStarted is true from the throw until resetBall; hitStarted becomes true on first pin
	/// contact; ballReachedEnd makes the end trigger score a roll once.
	/// </summary>
	private bool					shotStarted;
	private bool					hitStarted;
	private bool					ballReachedEnd;
	private float					camVelocityX;
	private float					camVelocityZ;
	private float					camTargetPosZ;
	private float					camTargetPosX;
	/// <summary>
	/// Limits for the camera target: x follows the ball only within plus or minus 2, and z stops
	/// following at 85.
	/// </summary>
	private int						camTargetPosLimitX;
	private int						camTargetPosLimitZ;
	private float					curX;
	private float					prevX;
	/// <summary>
	/// TAP_RECT_HEIGHT is a third of the real screen height in pixels and is compared with raw
	/// touch positions; TAP_RECT_HEIGHT_2 is the same fraction in native GUI units and sizes
	/// tapStartRect.
	/// </summary>
	private int						TAP_RECT_HEIGHT;
	private int						TAP_RECT_HEIGHT_2;
	private Rect					tapStartRect;
	private bool					tapStarted;
	private Vector2					tapStartPos;
	private Vector2					tapEndPos;
	private float					tapStartTime;
	private float					tapEndTime;
	private float					tapEndDuration;
	/// <summary>
	/// Throw speeds along the lane are clamped to 30..70; a vertical swipe shorter than 20 pixels
	/// (forceCancel) throws nothing.
	/// </summary>
	private int						minForce;
	private int						maxForce;
	private int						forceCancel;
	private float					shootForce;
	private float					shootAngle;

    /// <summary>
    /// Per player, the index of the next roll in eachShotScoreArray; 21 slots fit nine two-roll
    /// frames plus three rolls in the tenth.
    /// </summary>
    private int[]					throwNumber	                = new int[4];
	/// <summary>
	/// Per player, the next box in eachShotScoreString; it runs ahead of throwNumber because a
	/// strike before the tenth frame also fills the frame's second box with "-".
	/// </summary>
	private int[]					throwNumForString			= new int[4];
	/// <summary>
	/// curShot is 0 for the first ball of a frame and 1 for the second; curFrame is 0..9, shared by
	/// all players, and advances only after the last player's turn.
	/// </summary>
	private int						curShot;
	private int						curFrame;
	
	/// <summary>
	/// Per player, the first frame whose running total is not yet known and the roll index where
	/// that frame starts; calculateFrameScores advances both by at most one frame per call.
	/// </summary>
	private int[]					nextFrameToCalculate		= new int[4];
	private int[]					nextFrameToCalculateShotNum	= new int[4];
	
	/// <summary>
	/// Running totals per frame, -1 until known; index 9 is the final score used by the game-over
	/// screens and the high-score table.
	/// </summary>
	private int[][]					runningTotalScoreArray	    = new int[4][]{new int[10],new int[10],new int[10],new int[10]};
	/// <summary>
	/// Pins knocked down by each roll, -1 for rolls not yet made; a second shot stores only the
	/// pins it added.
	/// </summary>
	private int[][]					eachShotScoreArray			= new int[4][]{new int[21],new int[21],new int[21],new int[21]};
	private string[][]				eachShotScoreString		    = new string[4][]{
							new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty},
							new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty},
							new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty},
							new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty}};
	/// <summary>
	/// Per frame: -1 undecided, 1 strike, 2 spare, 0 open; resetBall only writes a frame still at
	/// -1, so the first outcome in the tenth frame sticks.
	/// </summary>
	private int[][]					strikeSpareArray			= new int[4][]{new int[10],new int[10],new int[10],new int[10]};
	/// <summary>
	/// Per player, one past the roll that completed the last turkey, so a strike run after a turkey
	/// is counted from one again.
	/// </summary>
	private int[]					lastTurkeyHappened			= new int[4];
	
	private int						currentTurn;
	/// <summary>
	/// Index of the player with the highest final total, set when a game with more than one player
	/// completes.
	/// </summary>
	private int						passNPlayWinner;
	
	private bool					showScorecard;
	/// <summary>
	/// Y positions of the scorecard panel when hidden above the screen and when shown; scorecardGui
	/// eases scorecardPosY toward scorecardTargetPosY.
	/// </summary>
	private float					scorecardOutPosY			= -150*mainMenu.mul;
	private float					scorecardInPosY				= 48*mainMenu.mul;
	private float					scorecardPosY				= -150*mainMenu.mul;
	private float 					scorecardTargetPosY			= -150*mainMenu.mul;
	private float					scorecardVel;
	
	private string					playerNameString			= mainMenu.playerNamesArray[0];
	
	private float					menuArrowRotation;
	private float					menuArrowRotationTarget;
	private float					menuArrowVel;
	private bool					scorecardShowingFromArrow;

	/// <summary>
	/// Bottom-left 45 by 45 square in native GUI units; Update scales it to screen pixels so a
	/// touch on it does not start a swipe.
	/// </summary>
	private Rect					pauseBtnRect				= new Rect(0,mainMenu.SCREEN_HEIGHT-45*mainMenu.mul,45*mainMenu.mul,45*mainMenu.mul);
	/// <summary>
	/// Sideways speed for a swipe across the full native width, and extra forward speed for a swipe
	/// as long as TAP_RECT_HEIGHT.
	/// </summary>
	int								MAX_SHOOT_ANGLE;
	int								SHOOT_FORCE;

	/// <summary>
	/// True while the computer takes its shot; Update ignores touch input for aiming and throwing
	/// while it is set.
	/// </summary>
	private bool					aiPlaying;

	private bool				    ballSelectionActive;
	private GameObject			    ballSelectionObj;
	private GameObject			    ballSelectedObj;
	private GameObject			    ballSelCamera;
	private GameObject[]		    ballSelectionBallArray;
	/// <summary>
	/// Index 0..7 into ballSelectionBallArray and ballTexOffsetArray; the selection wheel turns 45
	/// degrees per ball, so eight balls fill a full turn.
	/// </summary>
	private int				        curSelectedBall;
	private float				    ballSelRotationVel;
	private float				    ballSelRotationTarget;
	
	/// <summary>
	/// Texture offsets of the eight ball designs, laid out as two columns and four rows of one
	/// shared texture.
	/// </summary>
	private Vector2[]				ballTexOffsetArray			= new Vector2[]{new Vector2(0,0.75f),new Vector2(0.5f,0.75f),new Vector2(0,0.5f),new Vector2(0.5f,0.5f),new Vector2(0,0.25f),new Vector2(0.5f,0.25f),new Vector2(0,0),new Vector2(0.5f,0)};

	private Texture2D				scorecardBG;
	private Texture2D				blackFillTex;
	private Texture2D				curTurnDisplayBG;
	
	private Texture2D				helpTex;
	private bool					showHelp					= false;
	/// <summary>
	/// Side length of the square help image: the native screen width, but no more than 582.
	/// </summary>
	private int						helpSize;
	
	private GUIStyle				pauseBtnStyle				= new GUIStyle();
	private GUIStyle				scorecardArrowBtnStyle		= new GUIStyle();
	
	private bool				    showTerm;
	public	static	Texture2D[]    	termTexArray;
	/// <summary>
	/// Index into termTexArray: 0 strike, 1 spare, 2 double, 3 turkey, 4 gutterball, as loaded in
	/// Start.
	/// </summary>
	private int				        termToShow;
	
	public	SpriteManager			spriteMan;
	
	private Transform				specObjTransform;

	private GameObject				musicObj;
	
	private GameObject				ballRollingSoundObj;
	/// <summary>
	/// Static clips are loaded from Resources only while still null, so later scene loads reuse
	/// them.
	/// </summary>
	public	static	AudioClip		strikeSound;
	public	static	AudioClip		ballRollingSound;

	private bool					strikeSoundPlayed;
	public	static	AudioClip		gameCompleteSound;
	
	private bool				    showCurrentTurn;
	/// <summary>
	/// X positions of the current-player tag when off screen at the right edge and when slid 128
	/// units in.
	/// </summary>
	private float					curTurnOutPosX				= mainMenu.SCREEN_WIDTH;
	private float					curTurnInPosX				= mainMenu.SCREEN_WIDTH-128*mainMenu.mul;
	private float				    curTurnPosX					= mainMenu.SCREEN_WIDTH;
	private float					curTurnTargetPosX			= mainMenu.SCREEN_WIDTH;
	private float				    curTurnVel;
	
	private int						bounceEnd;
	/// <summary>
	/// Spring state for the term popup: bounceActualSize is the drawn scale, bounceSizeAdd its
	/// per-tick change, bounceAccel the damping and bounceConvert the pull toward bounceEnd.
	/// </summary>
	private float					bounceAccel=0.6f, bounceConvert=0.4f, bounceActualSize, bounceSizeAdd=0.01f;

	#endregion
	
	/// <summary>
	/// Awake runs before Start, so TAP_RECT_HEIGHT and tapStartRect are ready before any input is
	/// handled.
	/// </summary>
	void Awake()
	{
		mul							= mainMenu.mul;
		nativeWidth					= mainMenu.SCREEN_WIDTH;
		nativeHeight				= mainMenu.SCREEN_HEIGHT;
		ballOffsetLimit				= 4.5f;
		fallenArray					= new int[10];
		camTargetPosLimitX			= 2;
		camTargetPosLimitZ			= 85;

		MAX_SHOOT_ANGLE				= 25;
        SHOOT_FORCE					= 70;

        TAP_RECT_HEIGHT				= (int)(Screen.height/3.2f);
		TAP_RECT_HEIGHT_2			= (int)(mainMenu.SCREEN_HEIGHT/3.2f);
		// The swipe start zone is the bottom strip of the screen in native GUI units, with y
		// measured from the top.
		tapStartRect				= new Rect(0,mainMenu.SCREEN_HEIGHT-TAP_RECT_HEIGHT_2,mainMenu.SCREEN_WIDTH,TAP_RECT_HEIGHT_2);
		minForce					= 30;
        maxForce					= 70;
        forceCancel					= 20;
	}
	
	/// <summary>
	/// Static so a value set before this scene loads is still in place when Start reads it.
	/// </summary>
	public static	int				playerCount					= 1;
	// Use this for initialization
	void Start()
	{
		// Ratio of real to native screen size, applied to every OnGUI call through guiMatrix.
		Vector3 			scale 				= new Vector3(Screen.width/nativeWidth,Screen.height/nativeHeight, 1.0f);
        guiMatrix                       		= Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);

		// Restores normal time in case the previous scene was left while paused with timeScale at
		// 0.
		Time.timeScale 						= 1;
		
		thisRigidbody 						= rigidbody;
		thisTransform 						= transform;

		// Help shows on the first game only: the stored flag defaults to 1 and is cleared right
		// after being read.
		showHelp							= PlayerPrefs.GetInt("showHelp",1)!=0;
		if(mainMenu.SCREEN_WIDTH				< 582)		helpSize = mainMenu.SCREEN_WIDTH;
									else		helpSize = 582;
		PlayerPrefs.SetInt("showHelp",0);
		
		cameraObj							= GameObject.Find("camera");
		innerMesh							= GameObject.Find("ball/ballMesh");
		ballShadowObj						= GameObject.Find("ballShadow");
		
		specObjTransform					= GameObject.Find("ball/spec").transform;
		

		pinsArray							= new GameObject[10];
		pinsDisplayObjArray					= new GameObject[10];
		for(int a=0;a<10;a++)
		{
			pinsArray[a]					= GameObject.Find("pin"+a);
			pinsDisplayObjArray[a]			= GameObject.Find("pinsDisplay/pinDisPos"+a);
		}
		// Pin and icon positions are captured before anything can move them; on later loads the
		// stored values are kept.
		if(pinPosArray						== null)
		{
			pinPosArray						= new Vector3[10];
			pinsDisplayPosArray				= new float[10];
			for(int a=0;a<10;a++)
			{
				pinPosArray[a]				= pinsArray[a].transform.position;
				pinsDisplayPosArray[a]		= pinsDisplayObjArray[a].transform.position.y;
			}
		}
		// Fills every score slot with -1 and every box string with empty, which scorecardGui and
		// calculateFrameScores treat as not yet played.
		resetScores();
		ballStartPos						= thisTransform.position;
		currentTurn							= 0;
		
		
		
		ballSelectionObj					= GameObject.Find("ballSelection");
		ballSelectedObj						= GameObject.Find("ballSelected");
		ballSelCamera						= GameObject.Find("ballSelectCamera");
		ballSelectionBallArray				= new GameObject[8];
		for(int a=0;a<8;a++)			ballSelectionBallArray[a] = GameObject.Find("ballSelection/ball"+(a+1));
		// Starts with selection closed and the game camera at lane height before the saved ball
		// choice is applied.
		hideBallSelection();
		
		curSelectedBall 					= PlayerPrefs.GetInt("curSelectedBall",0);
		innerMesh.renderer.material.mainTextureOffset = ballTexOffsetArray[curSelectedBall];
		// Turns the selection wheel so the saved ball faces the camera, 45 degrees per index.
		ballSelRotationTarget				= -45*curSelectedBall;
		ballSelectedObj.SetActive(false);
		
		
		scorecardBG							= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"scorecard");
		blackFillTex						= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"blackFill");
		curTurnDisplayBG					= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"curTurnDisplay");
		
		helpTex								= (Texture2D)Resources.Load("help");
		pauseBtnStyle.normal.background		= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"pauseBtn");
		scorecardArrowBtnStyle.normal.background  = (Texture2D)Resources.Load(mainMenu.resourcePrefix+"scorecardArrowBtn");
		
		// Term textures are static and loaded only on the first scene load.
		if(termTexArray	== null)
		{
			termTexArray						= new Texture2D[5];
			termTexArray[0]						= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"terms/strike");
			termTexArray[1]						= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"terms/spare");
			termTexArray[2]						= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"terms/double");
			termTexArray[3]						= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"terms/turkey");
			termTexArray[4]						= (Texture2D)Resources.Load(mainMenu.resourcePrefix+"terms/gutterball");
		}

		// With several players the current-player tag slides in at the start.
		if(playerCount != 1)	
		{
			showCurrentTurn						= true;
			curTurnTargetPosX					= curTurnInPosX;
		}
		
		CreateSprites();
		
		musicObj							= GameObject.Find("music");
		// Music starts only when its level is above 0 and it is not already playing.
		if(mainMenu.musicVol > 0)	{if(!musicObj.audio.isPlaying)	musicObj.audio.Play();}
		
		ballRollingSoundObj					= GameObject.Find("ballRollingSoundObj");
		if(strikeSound						== null)		strikeSound = (AudioClip)Resources.Load("sounds/strike");
		if(ballRollingSound					== null)		ballRollingSound = (AudioClip)Resources.Load("sounds/ballRolling");
		if(gameCompleteSound				== null)		gameCompleteSound = (AudioClip)Resources.Load("sounds/music/Shortcut Groove");
	}
	
	public virtual void CreateSprites()
    {
		// Adds a 2.6 by 2.6 sprite for each pin icon through the SpriteManager, cut from a 50 by
		// 50 area at 462, 320 of its texture.
		for(int a=0;a<10;a++)		spriteMan.AddSprite(pinsDisplayObjArray[a],2.6f,2.6f,462,320,50,50,false);
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Escape closes the topmost layer first: help, then settings, then ball selection, then
		// the pause menu; otherwise it pauses unless the game is over.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(showHelp)	showHelp			= false;
		 else if(showSettings)	showSettings	= false;
		 else if(ballSelectionActive)	hideBallSelection();
		 else if(gamePaused)	pauseGame(false);
		 else if(!gameComplete)	pauseGame(true);
		}
		
		if(ballSelectionActive)
		{
			// Each 40 native units of horizontal drag steps one ball and resets prevX, so a long
			// drag can step several balls; indices wrap from 7 to 0 and back.
			if(Input.GetMouseButtonDown(0))	prevX = Input.mousePosition.x;
			if(Input.GetMouseButton(0))
			{
				curX						= Input.mousePosition.x;
				if((curX-prevX)/mul			>40)
				{
					ballSelectedObj.SetActive(false);
					ballSelRotationTarget	-= 45;
					curSelectedBall++;
					if(curSelectedBall			>7)	curSelectedBall = 0;
					prevX						= curX;
				}
				else if((curX-prevX)/mul		< -40)
				{
					ballSelectedObj.SetActive(false);
					ballSelRotationTarget	+= 45;
					curSelectedBall--;
					if(curSelectedBall			<0)	curSelectedBall = 7;
					prevX						= curX;
				}				
			}
			Vector3		selAngles	= ballSelectionObj.transform.rotation.eulerAngles;
			// Eases the wheel toward its target over about 0.3 seconds; SmoothDampAngle takes the
			// short way across 0 and 360 degrees.
			selAngles.y				= Mathf.SmoothDampAngle(selAngles.y,ballSelRotationTarget,ref ballSelRotationVel,0.3f);
			ballSelectionObj.transform.rotation = Quaternion.Euler(selAngles);
			
			// The chosen ball is shown, applied to the real ball and saved only once the wheel
			// turns slower than 3 degrees per second; it hides again above 3.1, so the two limits
			// do not flicker around one value.
			if(!ballSelectedObj.activeSelf)
			{
				if(Mathf.Abs(ballSelRotationVel) < 3)
				{
					ballSelectedObj.SetActive(true);
					innerMesh.renderer.material.mainTextureOffset = ballTexOffsetArray[curSelectedBall];
					PlayerPrefs.SetInt("curSelectedBall",curSelectedBall);
				}
			}
			else
			{
				if(Mathf.Abs(ballSelRotationVel) > 3.1f)	ballSelectedObj.SetActive(false);
			}
			
			ballSelectionBallArray[curSelectedBall].transform.Rotate(Vector3.up*Time.deltaTime*100);
		}
		else
		{
			// Touch input is read only while the game runs with no pause, game-over, help or
			// computer turn.
			if(!gamePaused && !gameComplete && !aiPlaying && !showHelp)
			{
				if(Input.GetMouseButtonDown(0))
				{
					// The rects are in native units with y from the top, so they are scaled to
					// pixels and the touch y is flipped before testing.
					Rect		r		= new Rect(pauseBtnRect.x*(Screen.width/nativeWidth),pauseBtnRect.y*(Screen.height/nativeHeight),pauseBtnRect.width*(Screen.width/nativeWidth),pauseBtnRect.height*(Screen.height/nativeHeight));
					if(!r.Contains(new Vector2(Input.mousePosition.x,Mathf.Abs(Input.mousePosition.y-(mainMenu.SCREEN_HEIGHT*(Screen.height/nativeHeight))))))
					{
						Rect	r2		= new Rect(tapStartRect.x*(Screen.width/nativeWidth),tapStartRect.y*(Screen.height/nativeHeight),tapStartRect.width*(Screen.width/nativeWidth),tapStartRect.height*(Screen.height/nativeHeight));
						if(r2.Contains(new Vector2(Input.mousePosition.x,Mathf.Abs(Input.mousePosition.y-(mainMenu.SCREEN_HEIGHT*(Screen.height/nativeHeight))))))
						{
							// A second touch within 0.3 seconds of the previous one that hits the
							// ball's collider opens ball selection.
							if(Time.timeSinceLevelLoad-tapStartTime < 0.3f)
							{
								RaycastHit	hit;
								if(Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition),out hit,100))
								{
									if(hit.collider.name == "ball")	showBallSelection();
								}
							}
							// A touch that opened ball selection starts no swipe.
							prevX					= Input.mousePosition.x;
							tapStarted				= !ballSelectionActive;
							tapStartPos				= Input.mousePosition;
							tapStartTime			= Time.timeSinceLevelLoad;
						}
					}					
				}	
				// Releasing above TAP_RECT_HEIGHT pixels from the bottom counts as a swipe and
				// throws; releasing lower only ends the touch.
				if(Input.GetMouseButtonUp(0))
			if(tapStarted)
			{
					if(Input.mousePosition.y > TAP_RECT_HEIGHT)
					{			
						tapEndPos				= Input.mousePosition;
						tapEndTime				= Time.timeSinceLevelLoad;
						throwTheBall();
					}
					tapStarted					= false;
			}
				
				// Aiming: while the finger stays in the bottom third before the throw, horizontal
				// movement slides the ball.
				if(!shotStarted && tapStarted)
				{
					if(Input.mousePosition.y < TAP_RECT_HEIGHT && Input.GetMouseButton(0))
					{
						
						curX						= Input.mousePosition.x;
						if(curX > prevX || curX < prevX)
						{
							// The ball moves 1.3 world units per second for each pixel of drag
							// divided by mul; the mesh rolls only inside the lane limits so it
							// does not spin against the clamp below.
							thisTransform.position = new Vector3(thisTransform.position.x+(curX-prevX)*1.3f/mul*Time.deltaTime,thisTransform.position.y,thisTransform.position.z);
							if(thisTransform.position.x < ballOffsetLimit && thisTransform.position.x > -ballOffsetLimit)	innerMesh.transform.Rotate(0,0,-(curX-prevX)*56/mul *Time.deltaTime);
							prevX					= curX;
						}
						if(!shotStarted)
						{
							if(thisTransform.position.x > ballOffsetLimit)	thisTransform.position = new Vector3(ballOffsetLimit,thisTransform.position.y,thisTransform.position.z);
							else if(thisTransform.position.x < -ballOffsetLimit)	thisTransform.position = new Vector3(-ballOffsetLimit,thisTransform.position.y,thisTransform.position.z);
						}
					}
					// A swipe that has risen more than TAP_RECT_HEIGHT since it began throws at
					// once, without waiting for release.
					if(Input.mousePosition.y-tapStartPos.y > TAP_RECT_HEIGHT) {
						tapEndPos				= Input.mousePosition;
						tapEndTime				= Time.timeSinceLevelLoad;
						throwTheBall();
					}
				}
				
				// During a roll, horizontal drag bends the path: each pixel adds 0.03 divided by
				// mul to sideways speed, so a 100-pixel drag at mul 1 adds 3 units per second.
				if(shotStarted)
				{
					if(Input.GetMouseButtonDown(0))	prevX = Input.mousePosition.x;
					if(Input.GetMouseButton(0))
					{
						curX						= Input.mousePosition.x;
						if(curX > prevX || curX < prevX )
						{
							thisRigidbody.velocity = new Vector3(thisRigidbody.velocity.x+(curX-prevX)*0.03f/mul,thisRigidbody.velocity.y,thisRigidbody.velocity.z);
							prevX					= curX;
						}
					}
				}
			}
			
			// The camera stays 10 units behind the ball until the ball passes z 85, then holds at
			// 75.
			if(thisTransform.position.z < camTargetPosLimitZ) {camTargetPosZ = thisTransform.position.z-10;}
			else camTargetPosZ = camTargetPosLimitZ-10;
			
			// Sideways the camera follows the ball only within plus or minus 2, and centres once
			// the ball reaches the end.
			if(!ballReachedEnd)
			{
				if(thisTransform.position.x > -camTargetPosLimitX && thisTransform.position.x < camTargetPosLimitX)	camTargetPosX = thisTransform.position.x;
				else
				{
					if(thisTransform.position.x < -camTargetPosLimitX)	camTargetPosX = -camTargetPosLimitX;
					else	camTargetPosX = camTargetPosLimitX;
				}
			}
			else	camTargetPosX = 0;
			
			cameraObj.transform.position = new Vector3(cameraObj.transform.position.x,cameraObj.transform.position.y,Mathf.SmoothDamp(cameraObj.transform.position.z,camTargetPosZ,ref camVelocityZ,0.5f));
			cameraObj.transform.position = new Vector3(Mathf.SmoothDamp(cameraObj.transform.position.x,camTargetPosX,ref camVelocityX,0.4f),cameraObj.transform.position.y,cameraObj.transform.position.z);
			
			// The shadow sits where a downward ray from the ball meets the ground layer; if
			// nothing is hit it stays where it was.
			if(Physics.Raycast(thisRigidbody.position,-thisTransform.up,out rayHit,100,layerMaskGround))
			{
				ballShadowObj.transform.position = rayHit.point;
			}
			
			// Field of view widens while the camera lags: 20 units behind its target gives 60 +
			// 20/4 = 65 degrees.
			if(shotStarted)	Camera.main.fieldOfView  = 60+Mathf.Abs(cameraObj.transform.position.z-camTargetPosZ)/4;
		}
		 	
	}
	
	void FixedUpdate()
	{
		// Points the highlight object from the ball toward a fixed point, so the shine keeps one
		// direction while the ball rolls.
		specObjTransform.up = new Vector3(0,60,-50)-thisTransform.position;
		
		// Spins the visible mesh in step with the ball's velocity so it appears to roll.
		if(thisRigidbody.velocity.magnitude > 0.2f)		innerMesh.transform.Rotate(this.rigidbody.velocity.z*1.5f,0,-this.rigidbody.velocity.x*1.5f);
		
		if(mainMenu.soundEnabled)
		{
			// Rolling volume follows speed: 10 units per second gives 10/20 = 0.5, and 20 or more
			// gives full volume.
			if(thisRigidbody.velocity.magnitude > 0.001f)		ballRollingSoundObj.audio.volume = Mathf.Clamp01(this.rigidbody.velocity.magnitude/20);
		}
	}
	
	
	#region Ball Selection Functions
	
	/// <summary>
	/// Drops the game camera to y -500, out of the lane view, while the selection camera is active;
	/// hideBallSelection returns it to 5.9.
	/// </summary>
	public	virtual void showBallSelection()
	{
		ballSelectionActive = true;
		ballSelCamera.SetActive(true);
		
		cameraObj.transform.position	= new Vector3(cameraObj.transform.position.x,-500,cameraObj.transform.position.z);
	}
	
	public	virtual void hideBallSelection()
	{
		ballSelectionActive = false;
		cameraObj.transform.position	= new Vector3(cameraObj.transform.position.x,5.9f,cameraObj.transform.position.z);
		ballSelCamera.SetActive(false);
	}
	
	#endregion
	
	void OnGUI()
	{
		GUI.matrix	= guiMatrix;
		// Only one layer is drawn per frame, in priority order: loading, help, ball selection,
		// pause menu, then the in-game overlay.
		if(loading)
		{
			GUI.color	 								= new Color(GUI.color.r,GUI.color.g,GUI.color.b,0.8f);
			GUI.DrawTexture(new Rect(0,0,mainMenu.SCREEN_WIDTH,mainMenu.SCREEN_HEIGHT),mainMenu.bgTex);
			
			GUI.color								= new Color(GUI.color.r,GUI.color.g,GUI.color.b,1);
			GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-200*mul)>>1,362*mul,200*mul,30*mul),"Loading...",mainMenu.centerText1);
		}
		else if(showHelp)
		{
			GUI.color	 								= new Color(GUI.color.r,GUI.color.g,GUI.color.b,0.4f);
			GUI.DrawTexture(new Rect(0,0,mainMenu.SCREEN_WIDTH,mainMenu.SCREEN_HEIGHT),mainMenu.bgTex);
			
			GUI.color								= new Color(GUI.color.r,GUI.color.g,GUI.color.b,1);
			GUI.DrawTexture(new Rect((mainMenu.SCREEN_WIDTH-helpSize)>>1,mainMenu.SCREEN_HEIGHT-helpSize,helpSize,helpSize),helpTex);
			
			// A fully transparent button over the whole screen, so any tap closes help.
			GUI.color								= new Color(GUI.color.r,GUI.color.g,GUI.color.b,0f);
			if(GUI.Button(new Rect(0,0,mainMenu.SCREEN_WIDTH,mainMenu.SCREEN_HEIGHT),string.Empty))	showHelp = false;
			GUI.color								= new Color(GUI.color.r,GUI.color.g,GUI.color.b,1f);
		}
		else if(ballSelectionActive)
		{
			GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-200*mul)>>1,70*mul,200*mul,30*mul),"Select Ball",mainMenu.centerText1);
			
			if(GUI.Button(new Rect((mainMenu.SCREEN_WIDTH-120*mul)>>1,mainMenu.SCREEN_HEIGHT-100*mul,120*mul,mainMenu.BUTTON_H),"OK",mainMenu.btnStyle))		hideBallSelection();
		}
		else if(gamePaused)	pauseGui();
		else
		{
			if(!gameComplete && !showHelp)
			{
				if(GUI.Button(pauseBtnRect, string.Empty, pauseBtnStyle))								pauseGame(true);
				
				// The arrow turns 180 degrees while the scorecard is open and back to 0 when it
				// closes.
				menuArrowRotation = Mathf.SmoothDamp(menuArrowRotation,menuArrowRotationTarget,ref menuArrowVel,0.5f);
				
				// RotateAroundPivot works on the already-scaled GUI matrix, so the pivot, the
				// arrow's centre, is converted to screen pixels first.
				GUIUtility.RotateAroundPivot (menuArrowRotation, new Vector2((mainMenu.SCREEN_WIDTH/2+100*mul+25*mul)*(Screen.width/nativeWidth),(scorecardPosY+152*mul+25*mul)*(Screen.height/nativeHeight)));
				if(GUI.Button(new Rect((mainMenu.SCREEN_WIDTH/2+100*mul),scorecardPosY+152*mul,50*mul,50*mul), string.Empty, scorecardArrowBtnStyle ))
				{
					if(!showScorecard)
					{
						showScorecard = true;
						scorecardTargetPosY			= scorecardInPosY;
						menuArrowRotationTarget		= 180;
						scorecardShowingFromArrow	= true;
					}
				}
				// Puts the unrotated matrix back so later drawing is not turned with the arrow.
				GUI.matrix	= guiMatrix;
			}
			
			
			if(showCurrentTurn && !showGameComplete)
			{
				curTurnPosX = Mathf.SmoothDamp(curTurnPosX,curTurnTargetPosX,ref curTurnVel,0.4f);
				// Once the tag is sliding out and within 2 units of its off-screen position, it
				// stops drawing.
				if(curTurnVel > 0 && curTurnPosX > curTurnOutPosX-2)		showCurrentTurn = false;
				GUI.DrawTexture(new Rect(curTurnPosX,mainMenu.SCREEN_HEIGHT-53*mul,128*mul,53*mul),curTurnDisplayBG);
				GUI.Label(new Rect(curTurnPosX+10*mul,mainMenu.SCREEN_HEIGHT-39*mul,128*mul,30*mul),playerNameString,mainMenu.leftText1);
				
			}
			
			if(aiPlaying && !shotStarted && !showScorecard)
			{
				// centerText3 is a shared mainMenu style; its colour and alignment are restored
				// right after the blinking label.
				mainMenu.centerText3.normal.textColor		= Color.white;
				mainMenu.centerText3.alignment				= TextAnchor.UpperCenter;
				// PingPong keeps the alpha between 0.5 and 1, so "Thinking..." pulses while the
				// computer aims.
				GUI.color 									= new Color(GUI.color.r,GUI.color.g,GUI.color.b,Mathf.PingPong(Time.time*2,0.5f)+0.5f);
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-200*mul)>>1,mainMenu.SCREEN_HEIGHT-50*mul,200*mul,40*mul),"Thinking...",mainMenu.centerText3);
				GUI.color 									= new Color(GUI.color.r,GUI.color.g,GUI.color.b,1f);
				
				mainMenu.centerText3.normal.textColor		= new Color(1,1,1,0.8f);
				mainMenu.centerText3.alignment				= TextAnchor.UpperLeft;
			}				
			
			if(showScorecard)			scorecardGui();
			if(showGameComplete)		gameCompleteGui();
			
			// The term image is centred at mid-screen and y 400 and scaled by bounceActualSize,
			// which the bounce and zoom-out invokes animate.
			if(showTerm)				GUI.DrawTexture(new Rect(mainMenu.SCREEN_WIDTH/2-termTexArray[termToShow].width*bounceActualSize/2,400*mul-termTexArray[termToShow].height*bounceActualSize/2,termTexArray[termToShow].width*bounceActualSize,termTexArray[termToShow].height*bounceActualSize),termTexArray[termToShow]);
		}
	}
	
	public	virtual void pauseGui()
	{
		GUI.color		 							= new Color(GUI.color.r,GUI.color.g,GUI.color.b,0.7f);
		GUI.DrawTexture(new Rect(0,0,mainMenu.SCREEN_WIDTH,mainMenu.SCREEN_HEIGHT),mainMenu.bgTex);
		GUI.color		 							= new Color(GUI.color.r,GUI.color.g,GUI.color.b,1f);
		
		if(showSettings)
		{
			GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-200*mul)>>1,150*mul,200*mul,30*mul),"Settings",mainMenu.centerText1);
			
			// Each settings change is written to PlayerPrefs at once.
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*2,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Sound FX: "+((!mainMenu.soundEnabled)?"OFF":"ON"),mainMenu.btnStyle))
			{
				if(mainMenu.soundEnabled)	mainMenu.soundEnabled	= false;
								else		mainMenu.soundEnabled	= true;
				
				PlayerPrefs.SetInt("soundEnabled",	(!mainMenu.soundEnabled)?0:1);
			}
			
			// Music steps through levels 0 to 4, shown as OFF or 25 to 100 percent and applied as
			// a volume of level/4.
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*3,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Music: "+((mainMenu.musicVol <= 0)?"OFF":((mainMenu.musicVol*25)+"%")),mainMenu.btnStyle))
			{
				mainMenu.musicVol++;
				if(mainMenu.musicVol > 4)	mainMenu.musicVol = 0;
				musicObj.audio.volume	= mainMenu.musicVol/4f;
				PlayerPrefs.SetInt("musicVol",mainMenu.musicVol);
				if(mainMenu.musicVol > 0)	{if(!musicObj.audio.isPlaying)	musicObj.audio.Play();}
			}
			
			if(GUI.Button(new Rect(5*mul,mainMenu.SCREEN_HEIGHT-50*mul,50*mul,mainMenu.BUTTON_H),"<<",mainMenu.btnStyle))	showSettings = false;
		}
		else
		{
			GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-200*mul)>>1,100*mul,200*mul,30*mul),"Game Paused",mainMenu.centerText1);
			
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Resume",mainMenu.btnStyle))			pauseGame(false);
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*2,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Settings",mainMenu.btnStyle))		showSettings 	= true;
			// pauseGame(false) must come first because pauseGame ignores calls while selection is
			// active, which would leave timeScale at 0.
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*3,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Select Ball",mainMenu.btnStyle))
			{
				pauseGame(false);
				showBallSelection();
			}
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*4,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Help",mainMenu.btnStyle))
			{
				pauseGame(false);
				showHelp = true;
			}
			// loading switches OnGUI to the loading overlay, and cancelInvokes stops the term
			// animation before the scene changes.
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*5,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Main Menu",mainMenu.btnStyle))
			{
				loading = true;
				cancelInvokes();
				Application.LoadLevel("mainMenu");
			}
		}
	}
	
	/// <summary>
	/// Keeps a top-five table in PlayerPrefs sorted high to low by carrying the new entry down the
	/// slots: wherever it is at least the stored score, it takes the slot and the old entry is
	/// carried on. With 200, 150, 100 stored, a new 150 takes slot 1, the old 150 slot 2 and 100
	/// slot 3. An empty slot takes the carried entry only if above 0, after which the carry becomes
	/// 0, so nothing further is written.
	/// </summary>
	public	virtual void saveHighScore(string name,int score)
	{
		int		newScore,prevScore;
		string	newName,prevName;

		newScore	=	score;
		newName		=	name;
		for(int a=0;a<5;a++)
		{
			if(PlayerPrefs.HasKey("highscoresVal"+a))
			{
				if(PlayerPrefs.GetInt("highscoresVal"+a) <= newScore)
				{
					prevScore	= PlayerPrefs.GetInt("highscoresVal"+a);
					prevName	= PlayerPrefs.GetString("highscoresName"+a);
					PlayerPrefs.SetInt("highscoresVal"+a,newScore);
					PlayerPrefs.SetString("highscoresName"+a,newName);
					
					newScore	= prevScore;
					newName		= prevName;
				}
			}
			else
			{
				if(newScore > 0)
				{
					PlayerPrefs.SetInt("highscoresVal"+a,newScore);
					PlayerPrefs.SetString("highscoresName"+a,newName);
					newScore	= 0;
					newName		= string.Empty;
				}
			}
		}
	}
	
	public	virtual void scorecardGui()
	{
		// Eases the panel toward its target; once moving out and within 2 units of the hidden
		// position, it stops drawing.
		scorecardPosY					= Mathf.SmoothDamp(scorecardPosY,scorecardTargetPosY,ref scorecardVel,0.4f);
		if(scorecardVel < 0 && scorecardPosY < scorecardOutPosY+2)
		{
			showScorecard				= false;
			// The game-complete screen waits for the scorecard to leave, so final totals are seen
			// first; the high score is saved only for a single player in normal mode.
			if(gameComplete)
			{
				showGameComplete		= true;
				if(mainMenu.gameMode	== GAME_MODES.NORMAL && playerCount == 1)	saveHighScore(playerNameString,runningTotalScoreArray[0][9]);
				if(mainMenu.soundEnabled)
				{
					musicObj.audio.Stop();
					audio.PlayOneShot(gameCompleteSound);
				}
			}
		}
		
		GUI.Box(new Rect((mainMenu.SCREEN_WIDTH-300*mul)>>1,scorecardPosY-40*mul,300*mul,35*mul),string.Empty,mainMenu.roundRectBoxStyle);
		GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-286*mul)>>1,scorecardPosY-40*mul,286*mul,32*mul),playerNameString,mainMenu.leftText1);
		
		GUI.BeginGroup(new Rect((mainMenu.SCREEN_WIDTH-304*mul)>>1,scorecardPosY,304*mul,152*mul));GUI.DrawTexture(new Rect(0,0,304*mul,152*mul),scorecardBG);
		
		int		sidePadding			= 5*mul;
		// Boxes 0..9 go on the top row and 10..20 on the bottom. Each box is 20 units wide, 19
		// more is added before the first box of each frame up to box 17, and the padding restarts
		// at box 10; only boxes with text advance it.
		for(int a=0;a<21;a++)
		{
			if(eachShotScoreString[currentTurn][a] != string.Empty)
			{
				if(a == 10)	sidePadding = 5*mul;
				if(a < 18 && (a+1)%2 == 1) sidePadding += 19*mul;
				
				GUI.Label(new Rect(sidePadding,26*mul+((a<=9)?0:71*mul),19*mul,22*mul),eachShotScoreString[currentTurn][a],mainMenu.centerText1);
				
				sidePadding				+= 20*mul;
			}
		}
		
		for(int a=0;a<10;a++)
		{
			// Frames 0..4 sit on the top row and 5..9 on the bottom, 59 units apart; totals still
			// at -1 are left blank.
			if(runningTotalScoreArray[currentTurn][a] != -1)
				GUI.Label(new Rect(5*mul+(a-((a<=4)?0:5))*59*mul,49*mul+((a<=4)?0:70*mul),55*mul,22*mul),string.Empty+runningTotalScoreArray[currentTurn][a],mainMenu.centerText1);
		}
		GUI.EndGroup();
		
		// A tap dismisses the card only once it has settled and the ball is back at the start,
		// since ballReachedEnd stays true until resetBall.
		if(!ballReachedEnd && scorecardVel < 1 && scorecardVel > -0.1f && Input.GetMouseButtonDown(0))	hideScorecard();
	}
	
	/// <summary>
	/// Closing a card that opened at the end of a roll passes the turn; closing one opened from the
	/// arrow button only hides it.
	/// </summary>
	public	virtual void hideScorecard()
	{
		scorecardTargetPosY		= scorecardOutPosY;
		menuArrowRotationTarget	= 0;
		if(!scorecardShowingFromArrow)	switchTurn();
		scorecardShowingFromArrow	= false;
	}
	
	/// <summary>
	/// Shows results by mode: a single normal player sees the final total; with several players,
	/// two equal totals show a draw, otherwise all totals and the winner; against the computer the
	/// higher of players 0 and 1 wins.
	/// </summary>
	public	virtual void gameCompleteGui()
	{
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,0.8f);
		GUI.DrawTexture(new Rect(0,0,mainMenu.SCREEN_WIDTH,mainMenu.SCREEN_HEIGHT),mainMenu.bgTex);
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,1f);
		
		if(mainMenu.gameMode == GAME_MODES.NORMAL)
		{
			if(playerCount == 1)
			{
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP,280*mul,30*mul),"Your Final Score",mainMenu.centerText1);
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP+25*mul,280*mul,100*mul),string.Empty+runningTotalScoreArray[0][9],mainMenu.centerText2);
				
				if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*4,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Play Again",mainMenu.btnStyle))
				{
					loading = true;
					cancelInvokes();
					Application.LoadLevel("1");
				}
				if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*5,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Main Menu",mainMenu.btnStyle))
				{
					loading = true;
					cancelInvokes();
					Application.LoadLevel("mainMenu");
				}
			}
			else
			{
				if(playerCount	== 2 && runningTotalScoreArray[0][9] == runningTotalScoreArray[1][9])
				{
					GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP,280*mul,30*mul),"The Game is a",mainMenu.centerText1);
					GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP+25*mul,280*mul,100*mul),"Draw",mainMenu.centerText2);
				}
				else
				{
					GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,100*mul,280*mul,20*mul),"Scores are like this",mainMenu.centerText1);
					mainMenu.centerText3.alignment = TextAnchor.UpperRight;
					GUI.Label(new Rect(0,125*mul,mainMenu.SCREEN_WIDTH/2,130*mul),mainMenu.playerNamesArray[0]+" :"+"\n"+mainMenu.playerNamesArray[1]+" :"+((playerCount > 2)?"\n"+mainMenu.playerNamesArray[2]+" :":string.Empty)+((playerCount > 3)?"\n"+mainMenu.playerNamesArray[3]+" :":string.Empty),mainMenu.centerText3);
					mainMenu.centerText3.alignment = TextAnchor.UpperLeft;
					GUI.Label(new Rect(mainMenu.SCREEN_WIDTH/2+10*mul,125*mul,mainMenu.SCREEN_WIDTH/2,130*mul),runningTotalScoreArray[0][9]+"\n"+runningTotalScoreArray[1][9]+((playerCount > 2)?"\n"+runningTotalScoreArray[2][9]:string.Empty)+((playerCount > 3)?"\n"+runningTotalScoreArray[3][9]:string.Empty),mainMenu.centerText3);
					GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,310*mul,280*mul,30*mul),"The Winner is",mainMenu.centerText1);
					GUI.Label(new Rect(0,335*mul,mainMenu.SCREEN_WIDTH,100*mul),string.Empty+mainMenu.playerNamesArray[passNPlayWinner],mainMenu.centerText2);
				}
				
				if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*5,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Play Again",mainMenu.btnStyle))
				{
					loading = true;
					cancelInvokes();
					Application.LoadLevel("1");
				}
				if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*6,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Main Menu",mainMenu.btnStyle))
				{
					loading = true;
					cancelInvokes();
					Application.LoadLevel("mainMenu");
				}
			}
		}
		else if(mainMenu.gameMode == GAME_MODES.VS_CPU)
		{
			if(runningTotalScoreArray[0][9] > runningTotalScoreArray[1][9])
			{
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START		,280*mul,20*mul),"The Winner is",mainMenu.centerText1);
				mainMenu.centerText3.alignment		= TextAnchor.UpperCenter;
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+25*mul,280*mul,60*mul),string.Empty+mainMenu.playerNamesArray[0],mainMenu.centerText3);
				mainMenu.centerText3.alignment		= TextAnchor.UpperLeft;
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+100*mul,280*mul,30*mul),"With the Score of",mainMenu.centerText1);
				GUI.Label(new Rect(0,mainMenu.BUTTON_Y_START+125*mul,mainMenu.SCREEN_WIDTH,100*mul),string.Empty+runningTotalScoreArray[0][9],mainMenu.centerText2);
			}
			else if(runningTotalScoreArray[0][9] < runningTotalScoreArray[1][9])
			{
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START		,280*mul,20*mul),"The Winner is",mainMenu.centerText1);
				mainMenu.centerText3.alignment		= TextAnchor.UpperCenter;
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+25*mul,280*mul,60*mul),"CPU",mainMenu.centerText3);
				mainMenu.centerText3.alignment		= TextAnchor.UpperLeft;
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+100*mul,280*mul,30*mul),"With the Score of",mainMenu.centerText1);
				GUI.Label(new Rect(0,mainMenu.BUTTON_Y_START+125*mul,mainMenu.SCREEN_WIDTH,100*mul),string.Empty+runningTotalScoreArray[1][9],mainMenu.centerText2);
			}
			else
			{
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP,280*mul,30*mul),"The Game is a",mainMenu.centerText1);
				GUI.Label(new Rect((mainMenu.SCREEN_WIDTH-280*mul)>>1,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP+25*mul,280*mul,100*mul),"Draw",mainMenu.centerText2);
			}
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*5,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Play Again",mainMenu.btnStyle))
			{
				loading = true;
				cancelInvokes();
				Application.LoadLevel("1");
			}
			if(GUI.Button(new Rect(mainMenu.BUTTON_X,mainMenu.BUTTON_Y_START+mainMenu.BUTTON_Y_DISP*6,mainMenu.BUTTON_W,mainMenu.BUTTON_H),"Main Menu",mainMenu.btnStyle))
			{
				loading = true;
				cancelInvokes();
				Application.LoadLevel("mainMenu");
			}
		}
	}
	
	/// <summary>
	/// Turns a finished swipe into a launch velocity. With TAP_RECT_HEIGHT 300, a 300-pixel swipe
	/// gives 300/300 = 1, then 20 + 1*70 = 90. A 0.2-second swipe gives (1 - 0.2) times a random
	/// 0.5..1, say 0.75, so 0.6, and 90*0.6 = 54, inside 30..70. A swipe of one second or more
	/// makes the factor 0, so speed falls to the minimum 30.
	/// </summary>
	public	virtual void throwTheBall()
	{
		if(shotStarted)		return;
		
		// Vertical swipe length in pixels; below 20 the call returns before any state changes.
		shootForce			= tapEndPos.y - tapStartPos.y;
		if(shootForce < forceCancel)	return;
		// Slides the current-player tag off screen once the throw is accepted.
		curTurnTargetPosX	= curTurnOutPosX;
		strikeSoundPlayed	= false;
		
		tapStarted 											= false;
		shotStarted 										= true;
		hitStarted 											= false;
		ballReachedEnd 										= false;
		mainMenu.totalThrowsVal++;
		PlayerPrefs.SetInt("totalThrowsVal",mainMenu.totalThrowsVal);
		
		shootForce 											/= TAP_RECT_HEIGHT;
		shootForce 											= forceCancel+shootForce*SHOOT_FORCE;
		
		tapEndDuration 										= tapEndTime - tapStartTime;
		if(tapEndDuration > 1)					tapEndDuration 	= 1;
		tapEndDuration 										= Mathf.Abs(tapEndDuration-1)*Random.Range(0.5f,1f);
		
		shootForce											*= tapEndDuration;
		if(shootForce < minForce)				shootForce 		= minForce;
		if(shootForce > maxForce)				shootForce 		= maxForce;
		
		// Sideways speed is the horizontal swipe over the native width times 25: a 64-unit swipe
		// on a width of 320 gives 0.2*25 = 5.
		shootAngle 											= tapEndPos.x - tapStartPos.x;
		shootAngle 											/= mainMenu.SCREEN_WIDTH;
		
		thisRigidbody.velocity 								= new Vector3(shootAngle*MAX_SHOOT_ANGLE,0,shootForce);
		if(mainMenu.soundEnabled)					ballRollingSoundObj.audio.volume = 1;
											else	ballRollingSoundObj.audio.volume = 0;
		ballRollingSoundObj.audio.Play();
	}
	
	/// <summary>
	/// Scores the finished roll after OnTriggerEnter's wait, then returns the ball to its start.
	/// decideTerm runs first, while throwNumber still points past the previous roll. A strike, a
	/// completed second shot, or a first shot once this player's last frame is scored resets all
	/// pins; otherwise curShot becomes 1 and only fallen pins are removed.
	/// </summary>
	public	virtual void resetBall()
	{
		ballRollingSoundObj.audio.Stop();
		decideTerm();
		if(curShot == 0)
		{
			if(totalFallenPins == 10)
			{
				eachShotScoreArray[currentTurn][throwNumber[currentTurn]] 	= 10;
				throwNumber[currentTurn]++;
				eachShotScoreString[currentTurn][throwNumForString[currentTurn]]	= "X";
				throwNumForString[currentTurn]++;
				// Before the tenth frame a strike also fills the frame's second box with "-",
				// keeping two boxes per frame on the card; in the tenth each ball gets its own
				// box.
				if(curFrame < 9)
				{
					eachShotScoreString[currentTurn][throwNumForString[currentTurn]]	= "-";
					throwNumForString[currentTurn]++;
				}
				
				if(strikeSpareArray[currentTurn][curFrame] == -1)		strikeSpareArray[currentTurn][curFrame]	= 1;
				resetPins();
				
				if(playerCount			== 1)
				{
					mainMenu.totalStrikesVal++;
					PlayerPrefs.SetInt("totalStrikesVal",mainMenu.totalStrikesVal);
				}
			}
			else
			{
				// Fallen pins are taken off the lane and their icons hidden before the second
				// shot.
				for(int a=0;a<10;a++)
				{
					if(fallenArray[a]	==	1)
					{
						pinsArray[a].SetActive(false);
						pinsDisplayObjArray[a].transform.position = new Vector3(pinsDisplayObjArray[a].transform.position.x,200,pinsDisplayObjArray[a].transform.position.z);
					}
				}
				eachShotScoreArray[currentTurn][throwNumber[currentTurn]] 	= totalFallenPins;
				eachShotScoreString[currentTurn][throwNumForString[currentTurn]]	= totalFallenPins+string.Empty;
				throwNumber[currentTurn]++;
				throwNumForString[currentTurn]++;
				// A first shot can complete the bonus of an earlier spare or strike, so scores are
				// brought up to date here.
				calculateFrameScores();
				if(nextFrameToCalculate[currentTurn] <= 9)		curShot 	= 1;
				else											resetPins();
			}
		}
		else
		{
			// totalFallenPins counts the whole frame, so the previous roll is subtracted: 7 on the
			// first shot and 9 in total gives 2.
			eachShotScoreArray[currentTurn][throwNumber[currentTurn]]	= totalFallenPins-eachShotScoreArray[currentTurn][throwNumber[currentTurn]-1];
			if(totalFallenPins == 10)
			{
				eachShotScoreString[currentTurn][throwNumForString[currentTurn]]	= "/";
				if(strikeSpareArray[currentTurn][curFrame] == -1)		strikeSpareArray[currentTurn][curFrame]	= 2;
				if(playerCount			== 1)
				{
					mainMenu.totalSparesVal++;
					PlayerPrefs.SetInt("totalSparesVal",mainMenu.totalSparesVal);
				}
			}
			else
			{
				eachShotScoreString[currentTurn][throwNumForString[currentTurn]]	= eachShotScoreArray[currentTurn][throwNumber[currentTurn]]+string.Empty;
				if(strikeSpareArray[currentTurn][curFrame] == -1)		strikeSpareArray[currentTurn][curFrame]	= 0;
			}
			throwNumber[currentTurn]++;
			throwNumForString[currentTurn]++;
			resetPins();
		}
		
		tapStarted 			= false;
		thisRigidbody.velocity = Vector3.zero;
		thisTransform.position = ballStartPos;
		shotStarted 		= false;
		hitStarted 			= false;
		ballReachedEnd 		= false;
		
		// The computer never taps the scorecard, so its turn moves on here automatically.
		if(aiPlaying)		hideScorecard();
	}
	
	/// <summary>
	/// Scores are brought up to date before totalFallenPins is cleared, because an open frame's
	/// total is read from it. An open frame gets a second call: after a strike then 3 and 4, the
	/// first call scores the strike frame as 10 + 3 + 4 = 17 and the second scores the open frame
	/// as 7 + 17 = 24.
	/// </summary>
	public	virtual void resetPins()
	{
		calculateFrameScores();
		if(strikeSpareArray[currentTurn][curFrame] == 0)	calculateFrameScores();
		totalFallenPins 	= 0;
		fallenArray 		= new int[10];
		curShot				= 0;
		for(int a=0;a<10;a++)
		{
			pinsArray[a].SetActive(true);
			pinsArray[a].rigidbody.velocity 		= Vector3.zero;
			pinsArray[a].rigidbody.angularVelocity 	= Vector3.zero;
			pinsArray[a].transform.rotation			= Quaternion.identity;
			pinsArray[a].transform.position 		= pinPosArray[a];
			
			pinsDisplayObjArray[a].transform.position	= new Vector3(pinsDisplayObjArray[a].transform.position.x,pinsDisplayPosArray[a],pinsDisplayObjArray[a].transform.position.z);
		}
	}
	
	/// <summary>
	/// Sets all four players' rolls, totals and frame results to -1 and box strings to empty.
	/// </summary>
	public	virtual void resetScores()
	{
		for(int a=0;a<4;a++)
		{
			for(int b=0;b<21;b++)
			{
				eachShotScoreArray[a][b]	= -1;
				eachShotScoreString[a][b]	= string.Empty;
				if(b < 10)
				{
					runningTotalScoreArray[a][b]	= -1;
					strikeSpareArray[a][b]			= -1;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs when an end-of-roll scorecard is dismissed. After a completed frame the turn passes on,
	/// except in the tenth frame, where the same player keeps rolling until that frame is scored.
	/// When the turn wraps past the last player, curFrame advances, up to 9. Mid-frame the player
	/// stays, and a computer turn is started again.
	/// </summary>
	public	virtual void switchTurn()
	{
		if(curShot == 0)
		{
			if(curFrame < 9)	currentTurn++;
			else if(nextFrameToCalculate[currentTurn] > 9)	currentTurn++;
				
			if(currentTurn == playerCount)
			{
				currentTurn			= 0;
				if(curFrame < 9)	curFrame++;
			}
			
			playerNameString = mainMenu.playerNamesArray[currentTurn];
			
			if(mainMenu.gameMode == GAME_MODES.VS_CPU)
			{
				// Against the computer, player index 1 is the computer, so its turn starts the AI
				// coroutine.
				if(currentTurn		== 1)		StartCoroutine(AI_start());
				else					aiPlaying	= false;
			}
		}
		else if(aiPlaying)	StartCoroutine(AI_start());
		
		if(playerCount != 1)
		{
			showCurrentTurn				= true;
			curTurnTargetPosX			= curTurnInPosX;
		}
	}
	
	/// <summary>
	/// Scores at most one frame per call, the first not yet known. A strike needs the two rolls
	/// after it, a spare the one roll after it; an open frame is scored at once from
	/// totalFallenPins. Example: a spare of 7 and 3 at rolls 0 and 1, then 4 at roll 2, makes
	/// throwNumber 3, above 0 + 2, so the frame scores 10 + 4 = 14 and the next frame starts at
	/// roll 2.
	/// </summary>
	public	virtual void calculateFrameScores()
	{
		if(nextFrameToCalculate[currentTurn] > 9)	return;
		
		if(strikeSpareArray[currentTurn][nextFrameToCalculate[currentTurn]] == 1)
		{
			if(throwNumber[currentTurn] > nextFrameToCalculateShotNum[currentTurn] + 2)
			{
				runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] = 10 + eachShotScoreArray[currentTurn][nextFrameToCalculateShotNum[currentTurn] + 1] + eachShotScoreArray[currentTurn][nextFrameToCalculateShotNum[currentTurn] + 2];
				if(nextFrameToCalculate[currentTurn] > 0 )	runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] +=  runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]-1];
				nextFrameToCalculate[currentTurn]++;
				// Reached when three rolls from the frame start are recorded, so throwNumber - 2
				// is the roll after the strike, where the next frame starts.
				nextFrameToCalculateShotNum[currentTurn] = throwNumber[currentTurn] - 2;
			}
		}
		else if(strikeSpareArray[currentTurn][nextFrameToCalculate[currentTurn]] == 2)
		{
			if(throwNumber[currentTurn] > nextFrameToCalculateShotNum[currentTurn] + 2)
			{
				runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] = 10 + eachShotScoreArray[currentTurn][nextFrameToCalculateShotNum[currentTurn] + 2];
				if(nextFrameToCalculate[currentTurn] > 0 )	runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] +=  runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]-1];
				nextFrameToCalculate[currentTurn]++;
				nextFrameToCalculateShotNum[currentTurn] = throwNumber[currentTurn] - 1;
			}
		}
		else if(strikeSpareArray[currentTurn][nextFrameToCalculate[currentTurn]] == 0)
		{
			// Called before resetPins clears totalFallenPins, so this holds both shots of the
			// frame.
			runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] = totalFallenPins;
			if(nextFrameToCalculate[currentTurn] > 0 )	runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] +=  runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]-1];
			nextFrameToCalculate[currentTurn]++;
			nextFrameToCalculateShotNum[currentTurn] = throwNumber[currentTurn];
		}
		
		// The game ends when every player's frame 9 total is known.
		int		totalEndedFrames = 0;
		for(int a=0;a<playerCount;a++)		if(nextFrameToCalculate[a] > 9)	totalEndedFrames++;
		if(totalEndedFrames == playerCount)
		{
			gameComplete = true;
			if(playerCount > 1)
			{
				// Unused player slots still hold -1, so they cannot exceed a real total; on a tie
				// the later player index wins.
				int maxScore	= Mathf.Max(runningTotalScoreArray[0][9],runningTotalScoreArray[1][9],runningTotalScoreArray[2][9],runningTotalScoreArray[3][9]);
				for(int a=0;a<playerCount;a++)			if(runningTotalScoreArray[a][9] == maxScore)	passNPlayWinner	= a;
			}
		}
	}
	
	/// <summary>
	/// Pausing sets timeScale to 0, which stops physics and the WaitForSeconds waits in the
	/// coroutines, and mutes the rolling sound until FixedUpdate sets its volume again while the
	/// ball moves with sound on. Calls during ball selection or after the game ends do nothing.
	/// </summary>
	public virtual void pauseGame(bool val)
	{
		if(ballSelectionActive || gameComplete)		return;
		if(val)
		{
			gamePaused		= true;
			Time.timeScale	= 0;
			ballRollingSoundObj.audio.volume = 0;
		}
		else
		{
			gamePaused		= false;
			Time.timeScale	= 1;
		}
	}
	
	/// <summary>
	/// Chooses the popup word before the roll is recorded, so throwNumber - 1 is the previous roll.
	/// A first-shot strike shows strike, double after one strike, or turkey after two;
	/// lastTurkeyHappened restarts the count after a turkey, so the next three strikes show strike,
	/// double, turkey again. A second shot that clears the pins shows spare.
	/// </summary>
	public	virtual void decideTerm()
	{
		if(totalFallenPins == 10)
		{
			if(curShot == 0)
			{
				if(throwNumber[currentTurn] > (lastTurkeyHappened[currentTurn]+1))
				{
					if(eachShotScoreArray[currentTurn][throwNumber[currentTurn]-1] == 10)
					{
						if(eachShotScoreArray[currentTurn][throwNumber[currentTurn]-2] == 10)
						{
							showTerm		= true;termToShow		= 3;bounce(1);
							lastTurkeyHappened[currentTurn]	= throwNumber[currentTurn]+1;
						}
						else
						{
							showTerm		= true;termToShow		= 2;bounce(1);
						}
					}
					else
					{
						showTerm		= true;termToShow	= 0;bounce(1);
					}
				}
				else
				{
					if(throwNumber[currentTurn] > lastTurkeyHappened[currentTurn])
					{
						if(eachShotScoreArray[currentTurn][throwNumber[currentTurn]-1] == 10)
						{
							showTerm		= true;termToShow	= 2;bounce(1);
						}
						else
						{
							showTerm		= true;termToShow	= 0;bounce(1);
						}
					}
					else
					{
						showTerm		= true;termToShow	= 0;bounce(1);
					}
				}
			}
			else
			{
				showTerm			= true;termToShow	= 1;bounce(1);
			}
		}
		else
		{
			// Gutterball shows when nothing fell in the frame, or when a second shot adds nothing
			// to the first.
			if(totalFallenPins == 0)
			{
				showTerm		= true;termToShow		= 4;bounce(1);
			}
			else if(curShot == 1 && (totalFallenPins-eachShotScoreArray[currentTurn][throwNumber[currentTurn]-1] == 0))
			{
				showTerm		= true;termToShow		= 4;bounce(1);
			}
		}
	}
	
	/// <summary>
	/// The computer's roll: after 1 second it places the ball at a random x within plus or minus 1,
	/// after 1.2 more it launches with sideways speed up to 0.6 and forward speed from
	/// Random.Range(50, 70), which for integers gives 50 to 69. The end trigger then scores it like
	/// any roll.
	/// </summary>
	public	virtual IEnumerator AI_start()
	{
		aiPlaying						= true;
		playerNameString				= "CPU";
		strikeSoundPlayed 				= false;
		hitStarted						= false;
		ballReachedEnd 					= false;
		curTurnTargetPosX				= curTurnOutPosX;

		yield return new WaitForSeconds(1);
		thisTransform.position					= new Vector3(Random.Range(-1f,1f),thisTransform.position.y,thisTransform.position.z);
		yield return new WaitForSeconds(1.2f);
		thisRigidbody.velocity					= new Vector3(Random.Range(-0.6f,0.6f),0,Random.Range(minForce+20,maxForce));
		shotStarted							= true;
		if(mainMenu.soundEnabled)				ballRollingSoundObj.audio.volume = 1;
											else		ballRollingSoundObj.audio.volume = 0;
		ballRollingSoundObj.audio.Play();
	}
	
	/// <summary>
	/// Starts the popup's spring from size 0 toward sizeEnd after 0.2 seconds, ticking every 0.025
	/// seconds; any running spring is cancelled first.
	/// </summary>
	public	virtual void bounce(int sizeEnd)
	{
		CancelInvoke("bounceInvoke");
		bounceEnd			=	sizeEnd;
		bounceActualSize	=	0;
		bounceSizeAdd		=	0.01f;
		
		InvokeRepeating("bounceInvoke",0.2f,0.025f);
	}
	
	/// <summary>
	/// Damped spring step. From size 0 toward 1 the change is 0.01*0.6 + 1*0.4 = 0.406, then 0.2436
	/// + 0.2376 = 0.4812 making size 0.887, then about 0.334 making about 1.22, overshooting before
	/// it settles. Once a step is below 0.0001 the popup holds for 1 second and then shrinks.
	/// </summary>
	public	virtual void bounceInvoke()
	{
		bounceSizeAdd			= bounceSizeAdd*bounceAccel + (bounceEnd-bounceActualSize)*bounceConvert;
		bounceActualSize		+= bounceSizeAdd;
		
		if(Mathf.Abs(bounceSizeAdd) < 0.0001f)
		{
			CancelInvoke("bounceInvoke");
			InvokeRepeating("zoomOutInvoke",1f,0.025f);
		}
	}
	
	public	virtual void zoomOutInvoke()
	{
		// Shrinks 0.15 per tick, so from size 1 it disappears after 7 ticks, about 0.18 seconds.
		bounceActualSize -= 0.15f;
		if(bounceActualSize < 0)
		{
			bounceActualSize	= 0;
			showTerm			= false;
			CancelInvoke("zoomOutInvoke");
		}
	}
	
	/// <summary>
	/// Stops the popup animations and hides the term; called before every scene load.
	/// </summary>
	public	virtual void cancelInvokes()
	{
		showTerm = false;
		CancelInvoke("bounceInvoke");
		CancelInvoke("zoomOutInvoke");
	}
	
	/// <summary>
	/// Counts a pin as fallen the first time it is reported in a frame; repeat reports for the same
	/// pin are ignored. The strike clip plays once per roll, twice together on a first shot, and is
	/// marked as played only when sound is on.
	/// </summary>
	public	virtual void fallTriggerOnExit(int  pinName)
	{
		if(fallenArray[pinName] == 0)
		{
			if(!strikeSoundPlayed)
			{
				if(mainMenu.soundEnabled)
				{
					audio.PlayOneShot(strikeSound);
					if(curShot == 0)	audio.PlayOneShot(strikeSound);
					strikeSoundPlayed 		= true;
				}
			}
			
			fallenArray[pinName] = 1;
			totalFallenPins++;
		}	
	}
	
	public	virtual void OnCollisionEnter(Collision collision)
	{
		// Marks the first contact with a pin during the roll.
		if(collision.collider.tag == "pinTag")		if(!hitStarted) hitStarted = true;
	}
	
	/// <summary>
	/// Starts scoring once per roll: the scorecard slides in as an end-of-roll card, so closing it
	/// later passes the turn, and resetBall runs 3.5 seconds later, giving the pins time to settle.
	/// </summary>
	public	virtual IEnumerator OnTriggerEnter (Collider collision)
	{
		if(collision.collider.name == "endTrigger")
		{
			if(!ballReachedEnd)
			{				
				ballReachedEnd					= true;	
				showScorecard 					= true;
				scorecardTargetPosY				= scorecardInPosY;
				menuArrowRotationTarget			= 180;
				scorecardShowingFromArrow		= false;
				yield return new WaitForSeconds(3.5f);
				resetBall();
			}
		}
	}
	
	/// <summary>
	/// Going to the background pauses the game; returning does not unpause it.
	/// </summary>
	public	virtual void OnApplicationPause(bool paused)
	{
		if(paused)	pauseGame(true);
	}
}
