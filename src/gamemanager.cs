/*
 * Coordinates one player session as a string-driven state machine: touch and key handlers call the
 * request methods, which move playerstate between values such as freeact, try, move, drag, detail,
 * puzzle, save, arrow, repeat, escape and surprise, and send SendMessage notifications to the
 * player figure, the view camera and the UI roots. Try and move requests run as coroutines that
 * poll every 0.1 s and raise progress. Each calls its success method once progress passes a
 * threshold, unless a stop request clears trybool first. Random rolls scaled by the saved
 * difficult value and by workprocess spawn interfering prefabs that can force a struggle.
 * flashhide and flashshow switch the touch UI cameras off and back on around each mode. Start must
 * run before any request, because most methods use the references it caches.
 */
using UnityEngine;
using System.Collections;

using System;

[System.Serializable]
public class gamemanager : MonoBehaviour
{
    private GameObject sensor;
    private GameObject joystick;
    private GameObject swipepad;
    private GameObject ui_hand;
    private GameObject ui_foot;
    private GameObject ui_struggle;
    private GameObject ui_screen;
    private GameObject ui_item;
    private GameObject ui_smi;
    private GameObject ui_save;
    private GameObject viewcamera;
	/// <summary>
	/// Current mode, compared as a plain string everywhere. A misspelt value matches no branch, so
	/// that action is silently ignored.
	/// </summary>
	public string playerstate;
    private GameObject playerfigure;
    private GameObject playerspot;
    /// <summary>
    /// Spot of the try in progress. trysuccess, puzzleclose and the stop requests read it, and the
    /// stop requests reset it to null.
    /// </summary>
    public  GameObject myspot;
    /// <summary>
    /// Path of the move in progress. movesuccess reads it and movestoprequest clears it.
    /// </summary>
    public GameObject mypath;
    /// <summary>
    /// Set when a try or move starts and cleared by the stop requests; the polling loops exit on
    /// their next tick once it is false.
    /// </summary>
    private bool trybool;
    /// <summary>
    /// Loop counter of the latest try or move (0 to 49). The stop requests read it, so after a stop
    /// it still holds the last tick's value.
    /// </summary>
    private float progress;
    public  GameObject localroad;
    private GameObject semifigure;
    private GameObject herifigure;
    private GameObject localfigure;
    private GameObject struggle1cam;

    /// <summary>
    /// Stamina shown by ui_foot through hpinit. It starts at 33, and struggleoff overwrites it with
    /// the value the struggle reports.
    /// </summary>
    public float myhp;
    
    private GameObject gainface;
    
    // work
    public float workprocess;
    /// <summary>
    /// Set when an itemjack or heri is spawned, and reset by a successful try or by a move stop.
    /// While it is set and progress is above 5, a stop plays jackevade instead of the normal stop
    /// animation.
    /// </summary>
    private bool jackbool;
    private bool appearbool;
    /// <summary>
    /// Exclusive upper bound of the random rolls. The move-side heri rolls double it to 2000.
    /// </summary>
    private int jackmax;
    private GameObject[] jacks;
    private GameObject[] hands;


	// Use this for initialization
	public virtual void Start ()
	{
        // Initialises stamina and counters, caches child UI roots and tagged scene objects, spawns
        // the saved costume and tells the view camera it is outdoors. playerspot and joystick must
        // be found before figureset runs, because figureset parents the figure under playerspot
        // and messages joystick.
        myhp = 33;
        jackmax = 1000;
        workprocess = 0;
        
		playerstate = "freeact";
		sensor = transform.FindChild("ui_hand").transform.FindChild("sensor").gameObject;
        ui_item = transform.FindChild("ui_item").gameObject;
        swipepad = transform.FindChild("swipepad").gameObject;
        ui_struggle = transform.FindChild("ui_struggle").gameObject;
        ui_screen = transform.FindChild("ui_screen").gameObject;
        ui_hand = transform.FindChild("ui_hand").gameObject;
        ui_foot = transform.FindChild("ui_foot").gameObject;
        ui_smi = transform.FindChild("ui_smi").gameObject;
        ui_save = transform.FindChild("ui_save").gameObject;
        
        joystick = ui_foot.transform.FindChild("joystick").gameObject;

        playerspot = GameObject.FindGameObjectWithTag("playerspot").transform.gameObject;

        // The costume falls back to 1 when none is saved. figureset also writes the choice back to
        // PlayerPrefs.
        if(PlayerPrefs.HasKey("currentcostume"))figureset(PlayerPrefs.GetInt("currentcostume"));else figureset(1);
        if(!PlayerPrefs.HasKey("clearnumber"))PlayerPrefs.SetInt("clearnumber",0);


		viewcamera = GameObject.FindGameObjectWithTag("viewcamera");
        struggle1cam = GameObject.FindGameObjectWithTag("struggle1cam");
		viewcamera.SendMessage("indoorbool",false);
		
        semifigure = GameObject.FindGameObjectWithTag("semi");
        herifigure = GameObject.FindGameObjectWithTag("heri");
        gainface = GameObject.FindGameObjectWithTag("gainface");

        localfigure = herifigure;

        
        //これだけは明示的にtrue
        joystick.SetActive(true);
	}

	/// <summary>
	/// Starts a try on a spot when it is the hand circle's current spot. The call shows the hand
	/// UI, then polls every 0.1 s until progress passes a per-kind limit, trybool drops, or 50
	/// ticks pass. Spot names must be at least nine characters, because characters 5 to 8 pick the
	/// kind.
	/// </summary>
	public virtual IEnumerator tryrequest(GameObject targetspot)
	{


        // The jack roll happens before the spot check, so a refused request can still spawn an
        // itemjack. Example: difficult 2 and workprocess 3 give 2*(3*2+20) = 52 out of 0..999, a
        // 5.2% chance.
        int jackrandom = UnityEngine.Random.Range(0,jackmax);

        if(jackrandom < PlayerPrefs.GetInt("difficult")*(workprocess*2+20)) StartCoroutine(itemjackappear(targetspot));



        if(ui_hand.gameObject.GetComponent<uicamera_handcircle>().localspot == targetspot)
		{

            // A pickup is refused while both the north and south item slots hold a child, and no
            // state changes in that case.
            if(	targetspot.name.Substring(5,4) == "geti" &&
                ui_item.transform.FindChild("north").transform.childCount != 0 &&
                ui_item.transform.FindChild("south").transform.childCount != 0
            )	
            {
                ui_smi.SendMessage("oneshotsmi","itemfull");
                yield break;
            }

			playerstate = "try";
            trybool = true;

            // flashhide leaves ui_save alone, so the save panel camera is turned off here and
            // turned back on by the stop requests.
            ui_save.camera.enabled = false;

			playerfigure.SendMessage("trystartassent",targetspot);
			viewcamera.SendMessage("trystartassent",targetspot);
			ui_hand.SendMessage("trystartassent",targetspot);

            flashhide();
            

			ui_hand.camera.enabled = true;
            ui_hand.GetComponent<uicamera_handcircle>().enabled = true;
            ui_hand.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;
            sensor.camera.enabled = true;


            myspot = targetspot;   

            float progresslimit;
            progresslimit = 0;

            // Success needs progress greater than the limit. With one tick per 0.1 s, geti
            // succeeds at i = 19 (about 2.0 s), other kinds at i = 25 (about 2.6 s) and usei at i
            // = 36 (about 3.7 s).
            if(targetspot.name.Substring(5,4) == "geti")progresslimit = 18;
            else if(targetspot.name.Substring(5,4) == "usei")progresslimit = 35;
            else progresslimit = 24;
            

            for(int i = 0;i < 50;i ++)
			{
				yield return new WaitForSeconds(0.1f);
				progress = i;

                // trystoprequest clears trybool, which ends the wait here without success.
                if(!trybool)break;

				// The state check stops a success from firing after a struggle or other mode has
				// replaced try without clearing trybool.
				if(progress > progresslimit  && playerstate == "try" )
				{
					StartCoroutine(trysuccess());
                    break;

            }
            }
        }
    }

	/// <summary>
	/// Ends a try. It sends terminate to every object tagged jacks, then restores the free UI and
	/// the animations, unless a puzzle is open. In that case only trybool is cleared and myspot is
	/// kept for puzzleclose.
	/// </summary>
	public virtual void trystoprequest()
    {
        hands = GameObject.FindGameObjectsWithTag("jacks");

        for (int i = 0; i < hands.Length; i++) hands[i].SendMessage("terminate");

        trybool = false;

        if(playerstate != "puzzle")
        {

            playerstate = "freeact";

            ui_save.camera.enabled = true;

            // Example: a jack spawned during this try and the stop came after six or more ticks,
            // so the figure plays the evade reaction rather than the plain stop.
            if(jackbool && progress > 5) 
            {
                playerfigure.SendMessage("jackevade");
            }
            else playerfigure.SendMessage("trystopassent");

			viewcamera.SendMessage("trystopassent");
			ui_hand.SendMessage("trystopassent");
            ui_smi.SendMessage("trystopassent");
            flashshow();

            if(myspot!=null)
            {
                // A usei spot is told to stop, so its own state ends with the try.
                if(myspot.name.Substring(5,4)=="usei")myspot.SendMessage("useistop");
                
                myspot = null;

            }


        }


    }

    /// <summary>
    /// Same teardown as trystoprequest, followed by a heri roll. Unlike trystoprequest, it reads
    /// myspot.name without a null check outside puzzle mode.
    /// </summary>
    public virtual void successstoprequest()
    {


        hands = GameObject.FindGameObjectsWithTag("jacks");

        for (int i = 0; i < hands.Length; i++) hands[i].SendMessage("terminate");

        trybool = false;

        if(playerstate != "puzzle")
        {

            playerstate = "freeact";

            ui_save.camera.enabled = true;

            if(jackbool && progress > 5) 
            {
                playerfigure.SendMessage("jackevade");
            }
            else playerfigure.SendMessage("trystopassent");

			viewcamera.SendMessage("trystopassent");
			ui_hand.SendMessage("trystopassent");
            ui_smi.SendMessage("trystopassent");
            flashshow();

            if(myspot.name.Substring(5,4)=="usei")myspot.SendMessage("useistop");
            
            myspot = null;
        }

        jackbool = false;
        int herirandom = UnityEngine.Random.Range(0,jackmax);

		// Chance is difficult*2*workprocess*10 out of 1000. For example, difficult 2 and
		// workprocess 3 give 120, a 12% chance. With workprocess 0 the heri never appears.
		if(herirandom < PlayerPrefs.GetInt("difficult")*2*(workprocess*10))heriappear();
    }

	/// <summary>
	/// Handles a completed try. It clears the nearby item on the player's v component and plays a
	/// kind-specific success sound. It then branches on the spot kind: view/bloc trigger children
	/// whose names start with surp, numl opens a puzzle, usei counts as work, and geti stores the
	/// item and ends the try.
	/// </summary>
	public virtual IEnumerator trysuccess()
	{
        jackbool = false;

        ui_hand.SendMessage("spotfard",myspot);

        playerfigure.transform.parent.gameObject.GetComponent<v>().nearitem = null;


        transform.FindChild("ui_hand").SendMessage("movesuccessbefore");
        
		playerstate = "freeact";
        
        // The sound name is built from the kind, for example success_geti for a spot named with
        // geti at characters 5 to 8.
        viewcamera.SendMessage("oneshotsound","success_"+myspot.name.Substring(5,4));


        if(myspot != null)
        {
            if(	myspot.name.Substring(5,4)== "view" ||
                myspot.name.Substring(5,4)== "bloc"
            )
            {
                // Child names must have at least four characters, because each one's prefix is
                // tested.
                for(int i = 0; i < myspot.transform.GetChildCount();i ++)
                {
                    if(myspot.transform.GetChild(i).gameObject.name.Substring(0,4) == "surp") myspot.transform.GetChild(i).gameObject.SendMessage("success");

                }
            }
        }

        if(myspot.name.Substring(5,4)=="numl")puzzlego(myspot);

        if(myspot.name.Substring(5,4)=="usei") 
        {

				myspot.SendMessage("useisuccess");
                playerfigure.animation.CrossFade("idle");
                viewcamera.SendMessage("useisuccess");
                // Each usei success makes later jacks likelier and faster; see the rolls in
                // tryrequest and itemjackappear.
                workprocess += 1;
        }

        ui_smi.SendMessage("trysuccessassent",myspot.name);

        if(myspot.name.Substring(5,4)=="geti")
		{
            ui_hand.SendMessage("spotfard",myspot);
			ui_item.SendMessage("keepitem", myspot);
			// geti ends the try here, while the other kinds leave the try-mode UI for their own
			// follow-up. The frame yield lets the stop messages go out before the walk sound.
			trystoprequest();
			yield return null;
			playerfigure.SendMessage("walksound");
        }
    }

    /// <summary>
    /// Counterpart of tryrequest for paths. It notifies the path, rolls a jack, and if the foot
    /// circle's current path matches, polls every 0.1 s and calls movesuccess after progress passes
    /// 24 (i = 25, about 2.6 s).
    /// </summary>
    public virtual IEnumerator moverequest(GameObject targetpath)
    {

        int jackrandom = UnityEngine.Random.Range(0,jackmax);

        targetpath.SendMessage("pathing");
        if(jackrandom < PlayerPrefs.GetInt("difficult")*(workprocess*2+20)) StartCoroutine(itemjackappear(targetpath));

        if(ui_foot.gameObject.GetComponent<uicamera_footcircle>().localpath == targetpath)
        {


			playerstate = "move";
            trybool = true;

			playerfigure.SendMessage("movestartassent",targetpath);
			viewcamera.SendMessage("movestartassent",targetpath);
			ui_foot.SendMessage("movestartassent",targetpath);

            flashhide();
            
            ui_foot.camera.enabled = true;
            ui_foot.GetComponent<uicamera_footcircle>().enabled = true;
            ui_foot.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;
            

            mypath = targetpath;

            for(int i = 0;i < 50;i ++)
			{
                yield return new WaitForSeconds(0.1f);

                progress = i;

                if(!trybool)break;

				// freeact is accepted here as well as move, so a move whose state was reset by
				// flashshow can still complete while trybool is set.
				if(progress > 24 && (playerstate == "move"||playerstate == "freeact") )
				{
                    ui_foot.SendMessage("pathfard",mypath);
                    movesuccess();

					Debug.Log ("move progress sucess said : "+progress);
					break;
				}
				
			}

        }

    }
    
    /// <summary>
    /// Ends a move: it restores the UI, plays the stop or evade animation, clears mypath and
    /// jackbool, then rolls a heri.
    /// </summary>
    public virtual void movestoprequest()
    {
        playerstate = "freeact";
		trybool = false;
        flashshow();
        // flashshow has already set the state back to freeact before this animation choice.
        if(jackbool && progress > 5) playerfigure.SendMessage("jackevade");
        else playerfigure.SendMessage("movestopassent");
		viewcamera.SendMessage("movestopassent");

		ui_foot.SendMessage("movestopassent");


        mypath = null;

        jackbool = false;
        // The roll runs over 0..1999 against difficult*workprocess*2. For example, difficult 2 and
        // workprocess 3 give 12, a 0.6% chance.
        int herirandom = UnityEngine.Random.Range(0,jackmax*2);

        if(herirandom < PlayerPrefs.GetInt("difficult")*(workprocess*2))heriappear();

    }

    /// <summary>
    /// Completes a move by relocating playerspot to the _pathmark of the path's target and making
    /// the target's parent the current road.
    /// </summary>
    public virtual void movesuccess()
    {

        transform.FindChild("ui_foot").SendMessage("movesuccessbefore");
        

        transform.FindChild("ui_hand").SendMessage("movesuccessbefore");

		playerstate = "freeact";
        // Both lookups must come before movestoprequest, because that call sets mypath to null.
        localroad = mypath.GetComponent<path_commonstate>().pathtarget.transform.parent.gameObject;

        playerspot.transform.position = mypath.GetComponent<path_commonstate>().pathtarget.transform.FindChild("_pathmark").transform.position;

        //spotのセット
        playerspot.SendMessage("setpoint",localroad);
        

        // movestoprequest makes its own heri roll, so a successful move gets two rolls: that one
        // and the one below.
        movestoprequest();

        playerfigure.transform.parent.gameObject.GetComponent<v>().nearitem = null;
		playerfigure.transform.parent.gameObject.GetComponent<v>().nearpath = null;


		viewcamera.SendMessage("distancechange");
		ui_screen.SendMessage("distancechange");



        int herirandom = UnityEngine.Random.Range(0,jackmax*2);

        // Example: difficult 2 and workprocess 3 give 60 out of 0..1999, a 3% chance. Both this
        // roll and the one in movestoprequest are zero while workprocess is 0.
        if(herirandom < PlayerPrefs.GetInt("difficult")*(workprocess*10))heriappear();

    }


    /// <summary>
    /// Both drag starts hide all touch UI with flashhide, then turn the item UI back on so the
    /// dragged item stays interactive.
    /// </summary>
    public virtual void northdragstartrequest()
    {
        ui_item.SendMessage("northdragstartassent");

        playerstate = "drag";
        flashhide();
        ui_item.camera.enabled = true;
        ui_item.GetComponent<uicamera_item>().enabled = true;
        ui_item.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;
    }
    public virtual void southdragstartrequest()
    {
        playerstate = "drag";
        ui_item.SendMessage("southdragstartassent");
        flashhide();
        ui_item.camera.enabled = true;
        ui_item.GetComponent<uicamera_item>().enabled = true;
        ui_item.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;
    }

    /// <summary>
    /// flashshow already sets freeact; the assignment below repeats it.
    /// </summary>
    public virtual void northdroprequest()
    {
        flashshow();
        playerstate = "freeact";
    }

    public virtual void southdroprequest()
    {
        flashshow();
        playerstate = "freeact";
    }

    /// <summary>
    /// Detail views re-enable only the item UI plus the camera of the matching slot, north or
    /// south, after flashhide turned it off.
    /// </summary>
    public virtual void northdetailrequest()
    {
        ui_item.SendMessage("northdetailassent");
        flashhide();
        playerstate = "detail";
        ui_item.camera.enabled = true;
        ui_item.GetComponent<uicamera_item>().enabled = true;
        ui_item.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;

        ui_item.transform.FindChild("north").camera.enabled = true;

    }

    public virtual void southdetailrequest()
    {
        ui_item.SendMessage("southdetailassent");
        flashhide();
        playerstate = "detail";
        ui_item.camera.enabled = true;
        ui_item.GetComponent<uicamera_item>().enabled = true;
        ui_item.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;

        ui_item.transform.FindChild("south").camera.enabled = true;
    }

    public virtual void detailcloserequest()
    {
        flashshow();
        playerstate = "freeact";

    }

	/// <summary>
	/// Forces a struggle against the given figure. The call does nothing while a struggle, escape
	/// or surprise is already running. Otherwise it first closes whatever mode was active, then
	/// picks one of two struggle minigames at random.
	/// </summary>
	public virtual void strugglego(GameObject figure)
	{	

        if(playerstate != "repeat" && playerstate != "arrow" && playerstate != "escape" && playerstate != "surprise")
        {

            if(playerstate == "try")trystoprequest(); 

            if(playerstate == "move")movestoprequest(); 

            if(playerstate == "detail")
            {
                detailcloserequest();
                ui_item.SendMessage("detailclose");
            }

            if(playerstate == "drag")	ui_item.SendMessage("dragremove");

            if(playerstate == "puzzle")	puzzleclose(myspot);

            if(playerstate == "save")	ui_save.SendMessage("gamereturnpress");


			// Random.Range with int bounds excludes the maximum, so strugglekind is 0 or 1, each
			// about half the time.
			int strugglekind = UnityEngine.Random.Range(0,2);

			if(strugglekind == 1)
			{
				playerstate = "arrow";
				ui_struggle.SendMessage("arrowgo");
			}

			else if(strugglekind == 0)
			{
				playerstate = "repeat";
				ui_struggle.GetComponent<struggle_repeat>().enabled = true;
				ui_struggle.SendMessage("repeatgo");
			}
            
            // The state is set before this call on purpose: flashhide hides the ui_smi camera only
            // when the state is arrow or repeat.
            flashhide();

            playerfigure.SendMessage("struggle",figure);
            figure.SendMessage("struggle");
			viewcamera.SendMessage("struggle",figure);
            // The struggle camera is given the figure's name with face appended, for example
            // semiface for a figure named semi.
            struggle1cam.SendMessage("struggleon",figure.name+"face");
			localfigure = figure;
            
        }

	}

    public virtual void surpgo()
    {
        ui_smi.SendMessage("thishide");
        flashhide();
        playerstate = "surprise";
    }


	/// <summary>
	/// Called when a struggle ends with the resulting stamina. It moves the enemy figure onto the
	/// player and notifies both figures and the camera; the state stays escape until idleinit.
	/// </summary>
	public virtual void struggleoff(float num)
	{
		myhp = num;
		playerstate = "escape";
		viewcamera.SendMessage("struggleoff");
        localfigure.transform.position = playerfigure.transform.position;
		localfigure.SendMessage("struggleoff");
		playerfigure.SendMessage("struggleoff");
		
	}

    public virtual void idleinit()
    {
        
        Debug.Log("idleinit");
        
        playerstate = "freeact";
        playerfigure.SendMessage("idleinit");
        flashshow();



    }

    /// <summary>
    /// Costs 3 stamina when above 5. For example, 6 becomes 3, so the value can end below 5 but
    /// never changes from 5 or less.
    /// </summary>
    public virtual void run()
    {
        if(myhp>5)
        {
            myhp -= 3;
            ui_foot.SendMessage("hpinit",myhp);
        }
    }
    /// <summary>
    /// Costs 0.05 per call under the same floor as run.
    /// </summary>
    public virtual void walk()
    {
        if(myhp>5)
        {
            myhp -=0.05f;
            ui_foot.SendMessage("hpinit",myhp);
        }
    }
    /// <summary>
    /// Adds 15 while below 110, so it can overshoot. For example, 100 becomes 115.
    /// </summary>
    public virtual void rest()
    {
        if(myhp<110)
        {
            myhp += 15;
            ui_foot.SendMessage("hpinit",myhp);
        }
    }


    public virtual void Update()
    {
        // Left Shift and Escape both toggle the pause/save menu.
        if(Input.GetKeyDown(KeyCode.LeftShift)||Input.GetKeyDown(KeyCode.Escape))escapepress();
    }
    
	/// <summary>
	/// Acts only in freeact. If the save camera is already showing, the menu is closed; otherwise
	/// touch UI and the view camera are hidden and the panel opens with the escape reason.
	/// </summary>
	public virtual void escapepress()
    {
        if(playerstate == "freeact")
        {
            playerstate = "save";

            // In this branch flashshow runs after the state was set to save, so the state ends as
            // freeact again.
            if(ui_save.camera.enabled)
            {
                ui_save.SendMessage("allmenuremove");
                flashshow();
                viewcamera.SendMessage("activestart");
            }
            else
            {
                flashhide();
                ui_save.camera.enabled = true;
                viewcamera.camera.enabled = false;

                ui_save.SendMessage("pannelopen", "escape");
            }

        }
    }

	/// <summary>
	/// Spawns an itemjack near the target and rotates it randomly. The coroutine waits 15 ticks,
	/// then forces a struggle if a try or move is still running and destroys the jack. Target names
	/// must start with spot or path for the jack to be placed.
	/// </summary>
	public virtual IEnumerator itemjackappear(GameObject targetobj)
	{

        jackbool = true;
        GameObject itemjack;
        itemjack = (GameObject)Instantiate(Resources.Load("prefab/itemjack_left", typeof(GameObject)));

        // geti spots get the jack at the spot, 1.35 forward on z and 0.15 up. Other spot kinds and
        // int paths get it 0.4 above the player. out paths get it 0.2 above the path.
        if(targetobj.name.Substring(0,4) =="spot")
        {
            if(targetobj.name.Substring(5,4) =="geti")
            {
                int rand_y_angle;
				// Integer Random.Range excludes the upper bound, so this angle lies between -70
				// and 89.
				rand_y_angle = UnityEngine.Random.Range(-70,90);
				Vector3 eulerangle_mv;
				eulerangle_mv = itemjack.transform.eulerAngles;
				eulerangle_mv.y = rand_y_angle;
				itemjack.transform.eulerAngles = eulerangle_mv;

                int rand_z_angle;
				rand_z_angle = UnityEngine.Random.Range(-70,90);
				Vector3 eulerangle_mz;
				eulerangle_mz = itemjack.transform.eulerAngles;
				eulerangle_mz.z = rand_z_angle;
				itemjack.transform.eulerAngles = eulerangle_mz;

                itemjack.transform.position = targetobj.transform.position;
                float z_pos_mv;
                z_pos_mv = targetobj.transform.position.z + 1.35f;
                Vector3 position_mv;
                position_mv = itemjack.transform.position;
                position_mv.z = z_pos_mv;
                itemjack.transform.position = position_mv;

                float y_pos_mv;
                y_pos_mv = targetobj.transform.position.y + 0.15f;
                Vector3 position_my;
                position_my = itemjack.transform.position;
                position_my.y = y_pos_mv;
                itemjack.transform.position = position_my;

            }
            else
            {
                int rand_x_angle;
				rand_x_angle = UnityEngine.Random.Range(-33,33);
				Vector3 eulerangle_mx;
				eulerangle_mx = itemjack.transform.eulerAngles;
				eulerangle_mx.x = rand_x_angle;
				itemjack.transform.eulerAngles = eulerangle_mx;

                int rand_y_angle;
				rand_y_angle = UnityEngine.Random.Range(-33,33);
				Vector3 eulerangle_mv;
				eulerangle_mv = itemjack.transform.eulerAngles;
				eulerangle_mv.y = rand_y_angle;
				itemjack.transform.eulerAngles = eulerangle_mv;

                int rand_z_angle;
				rand_z_angle = UnityEngine.Random.Range(-66,33);
				Vector3 eulerangle_mz;
				eulerangle_mz = itemjack.transform.eulerAngles;
				eulerangle_mz.z = rand_z_angle;
				itemjack.transform.eulerAngles = eulerangle_mz;

                itemjack.transform.position = playerfigure.transform.position;
                float y_pos_mv;
                y_pos_mv = playerfigure.transform.position.y + 0.4f;
                Vector3 position_mv;
                position_mv = itemjack.transform.position;
                position_mv.y = y_pos_mv;
                itemjack.transform.position = position_mv;
            }


        }
        
        if(targetobj.name.Substring(0,4) =="path")
        {
            if(targetobj.name.Substring(5,3) =="int")
            {
                int rand_x_angle;
				rand_x_angle = UnityEngine.Random.Range(-33,33);
				Vector3 eulerangle_mx;
				eulerangle_mx = itemjack.transform.eulerAngles;
				eulerangle_mx.x = rand_x_angle;
				itemjack.transform.eulerAngles = eulerangle_mx;

                int rand_y_angle;
				rand_y_angle = UnityEngine.Random.Range(-33,33);
				Vector3 eulerangle_mv;
				eulerangle_mv = itemjack.transform.eulerAngles;
				eulerangle_mv.y = rand_y_angle;
				itemjack.transform.eulerAngles = eulerangle_mv;

                int rand_z_angle;
				rand_z_angle = UnityEngine.Random.Range(-66,33);
				Vector3 eulerangle_mz;
				eulerangle_mz = itemjack.transform.eulerAngles;
				eulerangle_mz.z = rand_z_angle;
				itemjack.transform.eulerAngles = eulerangle_mz;

                itemjack.transform.position = playerfigure.transform.position;
                float y_pos_mv;
                y_pos_mv = playerfigure.transform.position.y + 0.4f;
                Vector3 position_mv;
                position_mv = itemjack.transform.position;
                position_mv.y = y_pos_mv;
                itemjack.transform.position = position_mv;

            }

            if(targetobj.name.Substring(5,3) =="out")
            {
                int rand_x_angle;
				rand_x_angle = UnityEngine.Random.Range(-33,33);
				Vector3 eulerangle_mx;
				eulerangle_mx = itemjack.transform.eulerAngles;
				eulerangle_mx.x = rand_x_angle;
				itemjack.transform.eulerAngles = eulerangle_mx;

                int rand_y_angle;
				rand_y_angle = UnityEngine.Random.Range(-33,33);
				Vector3 eulerangle_mv;
				eulerangle_mv = itemjack.transform.eulerAngles;
				eulerangle_mv.y = rand_y_angle;
				itemjack.transform.eulerAngles = eulerangle_mv;

                int rand_z_angle;
				rand_z_angle = UnityEngine.Random.Range(-66,33);
				Vector3 eulerangle_mz;
				eulerangle_mz = itemjack.transform.eulerAngles;
				eulerangle_mz.z = rand_z_angle;
				itemjack.transform.eulerAngles = eulerangle_mz;

                itemjack.transform.position = targetobj.transform.position;
                float y_pos_mv;
                y_pos_mv = targetobj.transform.position.y + 0.2f;
                Vector3 position_mv;
                position_mv = itemjack.transform.position;
                position_mv.y = y_pos_mv;
                itemjack.transform.position = position_mv;

            }


        }


        // Example: workprocess 5 plays the animation at 1.3 times normal speed.
        itemjack.animation["itemjack1"].speed = (1+workprocess*0.06f);

        for(int i = 0;i < 20;i ++)
        {
        // Each tick lasts 0.114 s minus 0.002 per work unit. At workprocess 0 the 15 ticks before
        // the check take about 1.71 s; at workprocess 5 they take about 1.56 s.
        yield return new WaitForSeconds(0.114f-workprocess*0.002f);

            // The check first passes at i = 14, so the loop always ends there and the last six
            // iterations never run. In other modes the jack is just removed.
            if(i>13)
            {
                if(playerstate == "try")strugglego(semifigure);

                if(playerstate == "move")strugglego(herifigure);

                Destroy(itemjack);
                break;
            }
        }



    }

    /// <summary>
    /// Closes the puzzle of the spot that opened it; myspot must still be set.
    /// </summary>
    public virtual void returnpress()
    {
        puzzleclose(myspot);
    }

	/// <summary>
	/// Entered from trysuccess on a numl spot. The puzzle child's camera shows it while touch UI is
	/// hidden.
	/// </summary>
	public virtual void puzzlego(GameObject targetnuml)
	{
		playerstate = "puzzle";
        flashhide();
		targetnuml.transform.FindChild("puzzle").gameObject.camera.enabled = true;
		targetnuml.transform.FindChild("puzzle").SendMessage("puzzleopen");
	}
	/// <summary>
	/// Reverses puzzlego, then sends the same stop notifications as a finished try, because the try
	/// that opened the puzzle was never stopped while the state was puzzle.
	/// </summary>
	public virtual void puzzleclose(GameObject targetnuml)
	{
		playerstate = "freeact";
        flashshow();
		targetnuml.transform.FindChild("puzzle").SendMessage("puzzleremove");
		targetnuml.transform.FindChild("puzzle").gameObject.camera.enabled = false;
        playerfigure.SendMessage("trystopassent");

		viewcamera.SendMessage("trystopassent");
		ui_hand.SendMessage("trystopassent");
        ui_smi.SendMessage("trystopassent");
        joystick.SetActive(true);
	}


    /// <summary>
    /// Turns off the item, foot and hand UI cameras and their input components, the sensor and both
    /// slot cameras, and deactivates the joystick. ui_save and the view camera are left as they
    /// are.
    /// </summary>
    public virtual void flashhide()
    {
        ui_item.camera.enabled = false;
        ui_item.GetComponent<uicamera_item>().enabled = false;
        ui_item.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = false;

        ui_foot.camera.enabled = false;
        ui_foot.GetComponent<uicamera_footcircle>().enabled = false;
        ui_foot.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = false;

        ui_hand.camera.enabled = false;
        ui_hand.GetComponent<uicamera_handcircle>().enabled = false;
        ui_hand.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = false;

        sensor.camera.enabled = false;

        ui_item.transform.FindChild("north").camera.enabled = false;
        ui_item.transform.FindChild("south").camera.enabled = false;

        if(playerstate == "arrow"||playerstate =="repeat")ui_smi.camera.enabled = false;

        // The joystick is messaged before deactivation, and only when active, so repeated hides
        // don't send the message twice.
        if(joystick.activeSelf)
        {
            joystick.SendMessage("OnDisable");
            joystick.SetActive(false);
            Debug.Log("joystickoff");
        }

    }

    /// <summary>
    /// Reverses flashhide, restores the view camera and hides the save panel. It always resets
    /// playerstate to freeact, so callers that set another state before calling it lose that state.
    /// </summary>
    public virtual void flashshow()
    {
        playerstate = "freeact";

        viewcamera.camera.enabled = true;
        
        if(ui_save.camera.enabled == true) ui_save.camera.enabled = false;


        ui_item.camera.enabled = true;
        ui_item.GetComponent<uicamera_item>().enabled = true;
        ui_item.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;

        ui_foot.camera.enabled = true;
        ui_foot.GetComponent<uicamera_footcircle>().enabled = true;
        ui_foot.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;

        ui_hand.camera.enabled = true;
        ui_hand.GetComponent<uicamera_handcircle>().enabled = true;
        ui_hand.GetComponent<MovieClipOverlayCameraBehaviour>().enabled = true;

        sensor.camera.enabled = true;
        
        ui_item.transform.FindChild("north").camera.enabled = true;
        ui_item.transform.FindChild("south").camera.enabled = true;

        ui_smi.camera.enabled = true;

        // Mirrors flashhide: activate first, then message, so the joystick is active when it
        // receives OnEnable.
        if(joystick.activeSelf == false)
        {
        joystick.SetActive(true);
        joystick.SendMessage("OnEnable");
        }

    }

    /// <summary>
    /// Opens the save panel at a save point; unlike escapepress, it does not check the current
    /// state.
    /// </summary>
    public virtual void savepointpress()
    {
        flashhide();

        ui_save.camera.enabled = true;
        viewcamera.camera.enabled = false;
        
        ui_save.SendMessage("pannelopen", "point");
        
        playerstate = "save";

    }

    /// <summary>
    /// Both combine replies restore the UI, then show a one-shot message naming the failure.
    /// </summary>
    public virtual void combinefalserequest()
    {
        flashshow();
        ui_smi.SendMessage("oneshotsmi","notcombine");
    }

    public virtual void combinenothingrequest()
    {
        flashshow();
        ui_smi.SendMessage("oneshotsmi","nothingitem");
    }

	/// <summary>
	/// Spawns the heri prefab at the player only while no object tagged jacks exists and no
	/// struggle is running. It also aims the view camera at the prefab's neck bone.
	/// </summary>
	public virtual void heriappear()
    {
        jacks = GameObject.FindGameObjectsWithTag("jacks");
        if(jacks.Length < 1)
        {
        if(playerstate != "arrow" && playerstate != "repeat")
        {
            jackbool = true;
            GameObject appearheri;
            appearheri = (GameObject)Instantiate(Resources.Load("prefab/appear_heri", typeof(GameObject)));
            appearheri.transform.position = playerfigure.transform.position;
            // Picks one of two yaw ranges, 260 to 289 or 430 to 459 degrees. Unity stores Euler
            // angles within 0 to 360, so the second range matches 70 to 99.
            int appear_flow = UnityEngine.Random.Range(0,2);

            if(appear_flow == 0)
            {
                int rand_appear_yangle;
				rand_appear_yangle = UnityEngine.Random.Range(260,290);
				Vector3 eulerangle_mv;
				eulerangle_mv = appearheri.transform.eulerAngles;
				eulerangle_mv.y = rand_appear_yangle;
				appearheri.transform.eulerAngles = eulerangle_mv;
            }
            else
            {
                int rand_appear_yangle;
				rand_appear_yangle = UnityEngine.Random.Range(430,460);
				Vector3 eulerangle_mv;
				eulerangle_mv = appearheri.transform.eulerAngles;
				eulerangle_mv.y = rand_appear_yangle;
				appearheri.transform.eulerAngles = eulerangle_mv;
            }




            // The prefab must contain this exact Bip001 bone chain down to the neck, or FindChild
            // returns null and the chained call throws.
            viewcamera.SendMessage("appearon", appearheri.transform.FindChild("Bip001").FindChild("Bip001 Pelvis").FindChild("Bip001 Spine").FindChild("Bip001 Spine1").FindChild("Bip001 Spine2").FindChild("Bip001 Neck"));
            viewcamera.transform.position = appearheri.transform.FindChild("Bip001").FindChild("Bip001 Pelvis").FindChild("Bip001 Spine").FindChild("Bip001 Spine1").FindChild("Bip001 Spine2").FindChild("Bip001 Neck").transform.position;
        }
        }
    }

    /// <summary>
    /// Plays the death animation, hides the current enemy figure and all touch UI; the state is
    /// left unchanged.
    /// </summary>
    public virtual void gameover()
    {
        playerfigure.animation.CrossFade("die");
        viewcamera.SendMessage("gameover");
        ui_struggle.SendMessage("gameover");
        localfigure.SetActive(false);
        flashhide();
    }


	public virtual void escapeassent()
	{

		if(playerstate != "arrow"&& playerstate != "repeat")
        {
        }


	}

    /// <summary>
    /// Replaces the player model with costume 1 to 5 and saves the choice. Any other number leaves
    /// spawnfigure null, and the parent assignment below then throws.
    /// </summary>
    public virtual void figureset(int num)
    {
        // Destroy is deferred to the end of the frame, so the old figure briefly coexists with the
        // new one under the same tag.
        if(playerfigure != null) Destroy(playerfigure);
        GameObject spawnfigure = null;


        if(num == 1)spawnfigure = (GameObject)Instantiate(Resources.Load("prefab/gain_cos_default", typeof(GameObject)));
        if(num == 2)spawnfigure = (GameObject)Instantiate(Resources.Load("prefab/gain_cos_summer", typeof(GameObject)));
        if(num == 3)spawnfigure = (GameObject)Instantiate(Resources.Load("prefab/gain_cos_sailor", typeof(GameObject)));
        if(num == 4)spawnfigure = (GameObject)Instantiate(Resources.Load("prefab/gain_cos_maid", typeof(GameObject)));
        if(num == 5)spawnfigure = (GameObject)Instantiate(Resources.Load("prefab/gain_cos_veika", typeof(GameObject)));

        PlayerPrefs.SetInt("currentcostume",num);
        playerfigure = spawnfigure;
        spawnfigure.transform.parent = playerspot.transform;

        spawnfigure.tag = "playerfigure";
        spawnfigure.name = "playerfigure";
        
        playerfigure.transform.localPosition = new Vector3(0,0,0);

        // The joystick is activated only so it receives the new figure, then deactivated again;
        // Start and flashshow reactivate it.
        joystick.SetActive(true);
        joystick.SendMessage("figureset",spawnfigure);
        joystick.SetActive(false);

        // The indoor camera follows the new figure's spine bone, so the prefab needs the Bip001
        // chain down to Bip001 Spine.
        playerspot.transform.FindChild("indoorcam").gameObject.SendMessage("targetchange",spawnfigure.transform.FindChild("Bip001").FindChild("Bip001 Pelvis").FindChild("Bip001 Spine").transform);
    }
    
    public virtual void figurelookat(Transform target)
    {
        // The target's height is replaced by the figure's own, so the figure turns only around its
        // vertical axis.
        playerfigure.transform.LookAt(new Vector3(target.position.x,playerfigure.transform.position.y,target.position.z));
    }
}
