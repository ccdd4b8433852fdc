/*
 * Runs a four-dial combination-lock puzzle drawn as SWF movie clips on a pumpkin Stage, where each
 * dial shows its digit by frame: frames 1–9 for digits 1–9 and frame 10 for 0. The target code and
 * the starting dial digits come either from passwordinit, which rolls them at random, or from
 * puzzleload, which reads them from PlayerPrefs. Both then call hintinit, which parses the digits
 * into the password and localword arrays and positions the hint panel's children. puzzleopen
 * builds the clips and wires button presses, by method name, to the up/down handlers, which step
 * localword and redraw the dial. unpackbtnpress compares the arrays: repeated misses bring up a
 * hint, and a match plays the success animation, which notifies the parent and then closes the
 * puzzle through the game manager.
 */
using UnityEngine;

using pumpkin.events;
using pumpkin.display;
using pumpkin.text;
using pumpkin.swf;
using pumpkin.media;

[System.Serializable]
public class uicamera_numl_temproom : MonoBehaviour {

	//공용 파일
	
	private float ww;
	private float hh;
	/// <summary>
	/// per_x and per_y scale the 1280x800 layout to the current screen; on a 1920x1200 screen both
	/// are 1.5, so a layout x of 606 becomes 909.
	/// </summary>
	private float per_x;
	private float per_y;
	
	/// <summary>
	/// Display list that every clip is added to and removed from by name; set in Start.
	/// </summary>
	private Stage stage;

	//파일 종류
	
	public MovieClip puzzleback = null;

	public MovieClip unpackbtn = null;
	public MovieClip unpackbtngreen = null;
	public MovieClip returnbtn = null;
	public MovieClip successclip = null;
	/// <summary>
	/// Green unpack clip stacked on unpackbtn; it is parked on its last frame and replayed from
	/// frame 1 on each wrong guess.
	/// </summary>
	public MovieClip unpackbtngr = null;

	public MovieClip num0clip = null;
	public MovieClip num1clip = null;
	public MovieClip num2clip = null;
	public MovieClip num3clip = null;

	public MovieClip up0btn = null;
	public MovieClip up1btn = null;
	public MovieClip up2btn = null;
	public MovieClip up3btn = null;
	
	public MovieClip down0btn = null;
	public MovieClip down1btn = null;
	public MovieClip down2btn = null;
	public MovieClip down3btn = null;
	
	private string hintname;
	/// <summary>
	/// Target code, one digit per dial; filled only by hintinit from passstring.
	/// </summary>
	private int[] password= new int [4]{1,1,1,1};
	/// <summary>
	/// Digits currently shown on the dials, in the same order as password; the up/down handlers
	/// change it, and unpackbtnpress compares it with password element by element.
	/// </summary>
	private int[] localword= new int [4]{1,1,1,1};
	
	private GameObject hintgroup;
	private GameObject hintnum0;
	private GameObject hintnum1;
	private GameObject hintnum2;
	private GameObject hintnum3;
	
	private string localstring;
	private string passstring;
	/// <summary>
	/// Wrong guesses counted toward the next hint; it is lowered, not reset, when a hint appears.
	/// </summary>
	private int missnumber = 0;
	public MovieClip hintclip;
	
	//기본 함수

	public virtual void Start () {
		
		// Takes the stage from the MovieClipOverlayCameraBehaviour on the same object and records
		// the screen size; every method that positions or scales clips reads these values, so
		// Start has to run before any clip is built.
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		per_x = (ww/1280);
		per_y = (hh/800);

	}

	//1. 함수
	
	public virtual void puzzlesave (int slot){
		// Stores each array as a four-character digit string under a key prefixed with the slot
		// number; for example, slot 2 with password {3,0,1,2} writes "3012" to "2slotpass_2".
		PlayerPrefs.SetString(slot+"slotpass_2",password[0].ToString()+password[1].ToString()+password[2].ToString()+password[3].ToString());	
		PlayerPrefs.SetString(slot+"slotlocal_2",localword[0].ToString()+localword[1].ToString()+localword[2].ToString()+localword[3].ToString());	
		Debug.Log("?????????????");

	}
	
	/// <summary>
	/// Reads the strings puzzlesave wrote for the same slot; hintinit then parses them one
	/// character at a time, so each must hold at least four digit characters.
	/// </summary>
	public virtual void puzzleload (int slot){
		passstring = PlayerPrefs.GetString(slot+"slotpass_2");
		localstring = PlayerPrefs.GetString(slot+"slotlocal_2");
		hintinit();
	}
	
	/// <summary>
	/// Applies the screen scale, adds the clip to the stage and halts it. Callers set position,
	/// name and listeners beforehand, and any clip that must animate has to be restarted after this
	/// call, as successarrange does.
	/// </summary>
	public virtual void puzzleswfinit (MovieClip targetswf){
		
		targetswf.scaleX = per_x;
		targetswf.scaleY = per_y;
		stage.addChild(targetswf);
		targetswf.looping = false;
		targetswf.stop();
	
	}
	/// <summary>
	/// Looks the clip up by name, so removing a name that is not on the stage does nothing.
	/// </summary>
	public virtual void removeswf(string namae){
		if(stage.getChildByName(namae)!=null)
		stage.removeChild(stage.getChildByName(namae));
	}
	
	/// <summary>
	/// The integer upper bound of Random.Range is exclusive, so this plays one of seven click
	/// sounds, "tak0" to "tak6".
	/// </summary>
	public virtual void randomtak(){
		int n = Random.Range(0,7);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound","tak"+n);
	}
	/// <summary>
	/// With difficulty 0 every digit is 0 to 3; otherwise the first two digits are 1 to 7 and the
	/// last two are 1 to 4. The starting dials come from 1111 to 9998, which always gives four
	/// digits but may include a 0.
	/// </summary>
	public virtual void passwordinit(){
		if(PlayerPrefs.GetInt("difficult")==0)
		passstring = Random.Range(0,4).ToString()+Random.Range(0,4).ToString()+Random.Range(0,4).ToString()+Random.Range(0,4).ToString();
		else
		passstring = Random.Range(1,8).ToString()+Random.Range(1,8).ToString()+Random.Range(1,5).ToString()+Random.Range(1,5).ToString();
				
		localstring = Random.Range(1111,9999).ToString();
		hintinit();
	}
	
	/// <summary>
	/// Splits both strings digit by digit. It then finds the children "name0" to "name3" of the
	/// object tagged "namepannel" and shifts each one left by 0.0172 per unit of its password
	/// digit; for example, digit 3 gives local x -0.0516, and y and z are kept.
	/// </summary>
	public virtual void hintinit(){
		password[0] = int.Parse(passstring.Substring(0,1));
		password[1] = int.Parse(passstring.Substring(1,1));
		password[2] = int.Parse(passstring.Substring(2,1));
		password[3] = int.Parse(passstring.Substring(3,1));
		
		
		localword[0] = int.Parse(localstring.Substring(0,1));
		localword[1] = int.Parse(localstring.Substring(1,1));
		localword[2] = int.Parse(localstring.Substring(2,1));
		localword[3] = int.Parse(localstring.Substring(3,1));

		hintname = "name";
		hintgroup = GameObject.FindGameObjectWithTag("namepannel").gameObject;
		hintnum0 = hintgroup.gameObject.transform.FindChild(hintname+"0").gameObject;
		hintnum1 =  hintgroup.gameObject.transform.FindChild(hintname+"1").gameObject;
		hintnum2 =  hintgroup.gameObject.transform.FindChild(hintname+"2").gameObject;
		hintnum3 =  hintgroup.gameObject.transform.FindChild(hintname+"3").gameObject;

		
		float xx = -0.0172f*password[0];
		float xx2 = -0.0172f*password[1];
		float xx3 = -0.0172f*password[2];
		float xx4 = -0.0172f*password[3];
		
		hintnum0.transform.localPosition = new Vector3(xx,hintnum0.transform.localPosition.y,hintnum0.transform.localPosition.z);
		hintnum1.transform.localPosition = new Vector3(xx2,hintnum1.transform.localPosition.y,hintnum1.transform.localPosition.z);
		hintnum2.transform.localPosition = new Vector3(xx3,hintnum2.transform.localPosition.y,hintnum2.transform.localPosition.z);
		hintnum3.transform.localPosition = new Vector3(xx4,hintnum3.transform.localPosition.y,hintnum3.transform.localPosition.z);
		
	}
	
	//2. 스와프 생성 함수

	
	public virtual void puzzleopen(){
		//배경 생성
		
		string puzzlename = "temproom";
		
		// The background is centred and drawn at twice the screen scale; unlike the other clips it
		// does not pass through puzzleswfinit, so it is only set not to loop.
		puzzleback = new MovieClip("Flashs/numl_"+puzzlename+".swf:"+"background");
		puzzleback.x = ww/2;
		puzzleback.y = hh/2;
		puzzleback.name = "puzzleback";
		puzzleback.scaleX= 2*per_x;
		puzzleback.scaleY =2*per_y;
		puzzleback.looping = false;
		stage.addChild(puzzleback);

		
		// The four dials sit on a diagonal in 1280x800 layout units; each is named "num<i>clip",
		// the name puzzleremove and successarrange use to remove it.
		num0clip = new MovieClip("Flashs/numl_"+puzzlename+".swf:"+"numberclip");
		num0clip.x = 606*per_x;
		num0clip.y =  206*per_y;
		num0clip.name = "num"+"0"+"clip";
		puzzleswfinit(num0clip);
		
		num1clip = new MovieClip("Flashs/numl_"+puzzlename+".swf:"+"numberclip");
		num1clip.x =643*per_x;
		num1clip.y = 331*per_y;
		num1clip.name = "num"+"1"+"clip";
		puzzleswfinit(num1clip);
		
		num2clip = new MovieClip("Flashs/numl_"+puzzlename+".swf:"+"numberclip");
		num2clip.x = 683*per_x;
		num2clip.y = 450*per_y;
		num2clip.name = "num"+"2"+"clip";
		puzzleswfinit(num2clip);

		
		num3clip = new MovieClip("Flashs/numl_"+puzzlename+".swf:"+"numberclip");
		num3clip.x = 725*per_x;
		num3clip.y = 569*per_y;
		num3clip.name = "num"+"3"+"clip";
		puzzleswfinit(num3clip);



		
		// Each up button sits 200 units right of and 30 above its dial, and each down button sits
		// 210 left of and 30 below it. The listener's string must match the handler's name
		// exactly, for example "up0btnpress".
		up0btn = new MovieClip("Flashs/numlcommon.swf:"+"upbtn");
		up0btn.x = num0clip.x + 200*per_x;
		up0btn.y = num0clip.y + -30*per_y;
		up0btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up"+"0"+"btnpress");
		up0btn.name = "up"+"0"+"btn";
		puzzleswfinit(up0btn);
		
		up1btn = new MovieClip("Flashs/numlcommon.swf:"+"upbtn");
		up1btn.x = num1clip.x + 200*per_x;
		up1btn.y = num1clip.y + -30*per_y;
		up1btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up"+"1"+"btnpress");
		up1btn.name = "up"+"1"+"btn";
		puzzleswfinit(up1btn);
		
		up2btn = new MovieClip("Flashs/numlcommon.swf:"+"upbtn");
		up2btn.x = num2clip.x + 200*per_x;
		up2btn.y = num2clip.y + -30*per_y;
		up2btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up"+"2"+"btnpress");
		up2btn.name = "up"+"2"+"btn";
		puzzleswfinit(up2btn);
		
		up3btn = new MovieClip("Flashs/numlcommon.swf:"+"upbtn");
		up3btn.x = num3clip.x + 200*per_x;
		up3btn.y = num3clip.y + -30*per_y;
		up3btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "up"+"3"+"btnpress");
		up3btn.name = "up"+"3"+"btn";
		puzzleswfinit(up3btn);
		
		down0btn= new MovieClip("Flashs/numlcommon.swf:"+"downbtn");
		down0btn.x = num0clip.x + -210*per_x;
		down0btn.y = num0clip.y +  30*per_y;
		down0btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down"+"0"+"btnpress");
		down0btn.name = "down"+"0"+"btn";
		puzzleswfinit(down0btn);
		
		down1btn= new MovieClip("Flashs/numlcommon.swf:"+"downbtn");
		down1btn.x = num1clip.x + -210*per_x;
		down1btn.y = num1clip.y +  30*per_y;
		down1btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down"+"1"+"btnpress");
		down1btn.name = "down"+"1"+"btn";
		puzzleswfinit(down1btn);
		
		down2btn= new MovieClip("Flashs/numlcommon.swf:"+"downbtn");
		down2btn.x = num2clip.x + -210*per_x;
		down2btn.y = num2clip.y +  30*per_y;
		down2btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down"+"2"+"btnpress");
		down2btn.name = "down"+"2"+"btn";
		puzzleswfinit(down2btn);
		
		down3btn= new MovieClip("Flashs/numlcommon.swf:"+"downbtn");
		down3btn.x = num3clip.x + -210*per_x;
		down3btn.y = num3clip.y +  30*per_y;
		down3btn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "down"+"3"+"btnpress");
		down3btn.name = "down"+"3"+"btn";
		puzzleswfinit(down3btn);


		// Shows each starting digit by frame number; a 0 digit is then moved to frame 10, the
		// frame the handlers use for zero.
		num0clip.gotoAndStop(localword[0]);
		num1clip.gotoAndStop(localword[1]);
		num2clip.gotoAndStop(localword[2]);
		num3clip.gotoAndStop(localword[3]);
		
		if(localword[0]==0) num0clip.gotoAndStop(10);
		if(localword[1]==0) num1clip.gotoAndStop(10);
		if(localword[2]==0) num2clip.gotoAndStop(10);
		if(localword[3]==0) num3clip.gotoAndStop(10);
		//return btn
		
		returnbtn = new MovieClip("Flashs/numlcommon.swf:"+"returnbtn");
		returnbtn.x = 140*per_x;
		returnbtn.y = hh-140*per_y;
		returnbtn.addGameObjectEventListener(MouseEvent.MOUSE_UP, this.gameObject, "returnbtnpress");
		returnbtn.name = "returnbtn";
		puzzleswfinit(returnbtn);
		
		unpackbtn  = new MovieClip("Flashs/numlcommon.swf:"+"unpackbtn");
		unpackbtn.x = ww -140*per_x;
		unpackbtn.y = hh-140*per_y;
		unpackbtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "unpackbtnpress");
		unpackbtn.name = "unpackbtn";
		puzzleswfinit(unpackbtn);
		
		// Added after unpackbtn at the same spot, and parked on its last frame until a wrong guess
		// replays it.
		unpackbtngr  = new MovieClip("Flashs/numlcommon.swf:"+"unpackbtngreen");
		unpackbtngr.x = ww -140*per_x;
		unpackbtngr.y = hh-140*per_y;
		unpackbtngr.name = "unpackbtngr";
		
		puzzleswfinit(unpackbtngr);
		unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);

	}
	
	/// <summary>
	/// Removes the dials, buttons, background, unpack clips and success clip by name; removeswf
	/// skips any name that is already gone.
	/// </summary>
	public virtual void puzzleremove(){
		for(int i =0;i<4;i++){
			removeswf("num"+i+"clip");
			removeswf("up"+i+"btn");
			removeswf("down"+i+"btn");
		}
		removeswf("puzzleback");
		removeswf("unpackbtn");
		removeswf("returnbtn");
		removeswf("successclip");
		removeswf("unpackbtngr");
	}
	
	/// <summary>
	/// Steps the first dial up, wrapping 9 to 0 (shown on frame 10). It then plays the button's
	/// press animation from frame 2 and a random click; up1 to up3 do the same for their dials.
	/// </summary>
	public virtual void up0btnpress (){
		if(localword[0]==9) {
			localword[0] = 0;
			num0clip.gotoAndStop(10);
		}
		else {
			localword[0] = localword[0]+1;
			num0clip.gotoAndStop(localword[0]);
		}
		up0btn.gotoAndPlay(2);
		randomtak();
	}
	public virtual void up1btnpress (){
		if(localword[1]==9) 	{
			localword[1] = 0;
			num1clip.gotoAndStop(10);

		}
		else {
			localword[1] = localword[1]+1;
			num1clip.gotoAndStop(localword[1]);

		}
		up1btn.gotoAndPlay(2);
		randomtak();
	}
	public virtual void up2btnpress (){
		if(localword[2]==9) 	{
			localword[2] = 0;
			num2clip.gotoAndStop(10);

		}
		else {
			localword[2] = localword[2]+1;
			num2clip.gotoAndStop(localword[2]);

		}
		up2btn.gotoAndPlay(2);
		randomtak();
	}
	public virtual void up3btnpress (){
		if(localword[3]==9) 	{
			localword[3] = 0;
			num3clip.gotoAndStop(10);

		}
		else {
			localword[3] = localword[3]+1;
			num3clip.gotoAndStop(localword[3]);

		}
		up3btn.gotoAndPlay(2);
		randomtak();
	}
	
	
	/// <summary>
	/// Steps the first dial down through the cycle 9…1, 0, 9: 1 becomes 0 on frame 10, and 0 wraps
	/// to 9 on frame 9. down1 to down3 repeat this for their dials.
	/// </summary>
	public virtual void down0btnpress (){
		if(localword[0]==1) 	{
			localword[0] = 0;
			num0clip.gotoAndStop(10);
		}
		else if(localword[0]==0) {
			localword[0] = 9;
			num0clip.gotoAndStop(9);
		}
		else {
			localword[0] = localword[0]-1;
			num0clip.gotoAndStop(localword[0]);
		}
		down0btn.gotoAndPlay(2);
		randomtak();

	}
	public virtual void down1btnpress (){
		if(localword[1]==1) 	{
			localword[1] = 0;
			num1clip.gotoAndStop(10);
		}
		else if(localword[1]==0) {
			localword[1] = 9;
			num1clip.gotoAndStop(9);
		}
		else {
			localword[1] = localword[1]-1;
			num1clip.gotoAndStop(localword[1]);
		}
		down1btn.gotoAndPlay(2);
		randomtak();

	}
	public virtual void down2btnpress (){
		if(localword[2]==1) 	{
			localword[2] = 0;
			num2clip.gotoAndStop(10);

		}
		else if(localword[2]==0) {
			localword[2] = 9;
			num2clip.gotoAndStop(9);
		}
		else {
			localword[2] = localword[2]-1;
			num2clip.gotoAndStop(localword[2]);
		}
		down2btn.gotoAndPlay(2);
		randomtak();

	}
	public virtual void down3btnpress (){
		if(localword[3]==1) 	{
			localword[3] = 0;
			num3clip.gotoAndStop(10);

		}
		else if(localword[3]==0) {
			localword[3] = 9;
			num3clip.gotoAndStop(9);
		}
		else {
			localword[3] = localword[3]-1;
			num3clip.gotoAndStop(localword[3]);
		}
		down3btn.gotoAndPlay(2);
		randomtak();

	}
	/// <summary>
	/// Plays a sound and asks the object tagged "gamemanager" to close the puzzle, passing this
	/// object's parent; successdelete also ends here.
	/// </summary>
	public virtual void returnbtnpress (){
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
		GameObject.FindGameObjectWithTag("gamemanager").SendMessage("puzzleclose",this.gameObject.transform.parent.gameObject);

	}
	/// <summary>
	/// On a match the success sequence runs. Otherwise the miss count grows, and once it exceeds 6
	/// + 5 × difficulty a hint shows and the count drops by 2 + 3 × difficulty. With difficulty 0
	/// the first hint comes on the 7th miss and leaves 5, so the next comes 2 misses later. With
	/// difficulty 1 it comes on the 12th miss and then every 5th.
	/// </summary>
	public virtual void unpackbtnpress (){
		if(System.Linq.Enumerable.SequenceEqual(password, localword)){
			successarrange();
		}else {
			missnumber++;
			if(missnumber>(6+PlayerPrefs.GetInt("difficult")*5)){
				missnumber-=(2+PlayerPrefs.GetInt("difficult")*3);
				showhint();
			}
			unpackbtngr.gotoAndPlay(1);
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_numlfalse");

		}

	}
	
	/// <summary>
	/// Puts the hint clip, stopped on frame 2, at the centre over the puzzle. Its alpha starts at
	/// 3, so the fade in hintdelete takes about 145 frames to drop below 0.1.
	/// </summary>
	public virtual void showhint(){
			GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_combine");
			hintclip = new MovieClip("Flashs/numlcommon.swf:"+"hintclip");
			hintclip.gotoAndStop(2);
			hintclip.x = ww/2;
			hintclip.y = hh/2;
			hintclip.scaleX = per_x*2;
			hintclip.scaleY = per_y*2.2f;
			hintclip.name = "hintclip";
			hintclip.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "hintpress");
			hintclip.alpha = 3;
			stage.addChild(hintclip);
	}
	
	/// <summary>
	/// Drops the press listener so a second press cannot start another fade, then runs hintdelete
	/// on every frame.
	/// </summary>
	public virtual void hintpress(){
		hintclip.removeGameObjectEventListener(MouseEvent.MOUSE_DOWN, this.gameObject, "hintpress");
		hintclip.addEventListener(CEvent.ENTER_FRAME, e => hintdelete());
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "click_back");
	}
	
	/// <summary>
	/// Fades by 0.02 per frame and removes the clip by name once alpha is under 0.1.
	/// </summary>
	public virtual void hintdelete () {
		hintclip.alpha -= 0.02f;
		if(hintclip.alpha <0.1f) removeswf("hintclip");

	}
	
	/// <summary>
	/// Removes the dials and the unpack and return buttons but keeps the background and the green
	/// clip, then tells the parent "unlocksuccess" and plays the success clip. gotoAndPlay has to
	/// come after puzzleswfinit, because that call stops the clip.
	/// </summary>
	public virtual void successarrange (){
		////퍼즐지우기
		for(int i =0;i<4;i++){
			removeswf("num"+i+"clip");
			removeswf("up"+i+"btn");
			removeswf("down"+i+"btn");
		}
		removeswf("unpackbtn");
		removeswf("returnbtn");
		
		this.gameObject.transform.parent.gameObject.SendMessage("unlocksuccess");
		unpackbtngr.gotoAndStop(unpackbtngr.totalFrames);
		GameObject.FindGameObjectWithTag("viewcamera").SendMessage("oneshotsound", "good_numl");

		successclip =  new MovieClip("Flashs/numlcommon.swf:"+"successclip");		
		successclip.x = ww/2;
		successclip.y = hh/2;
		successclip.name = "successclip";
		successclip.addEventListener(CEvent.ENTER_FRAME, e => successdelete());
		puzzleswfinit(successclip);
		successclip.gotoAndPlay(1);
	}
	
	/// <summary>
	/// Checked each frame; once the success clip reaches two frames before its end (frame 28 of 30,
	/// for example), it is removed and the puzzle closes as if return were pressed.
	/// </summary>
	public virtual void successdelete () {
		if(successclip.currentFrame >= successclip.totalFrames-2){
			removeswf("successclip");
			returnbtnpress ();

		}
	}
}
