/*
 * Turns keyboard input into messages for the struggle, foot and hand UI objects, a joystick object
 * found by tag, and this object's own components. Most keys first read the playerstate string of
 * the gamemanager component on this object and act only in the freeact, repeat or move state. F1
 * and F2 start a struggle against the object tagged heri or semi, and F3 ends it and clears the
 * struggle UI. Start must run before the movement keys are used, because they send to the cached
 * joystick.
 */
using UnityEngine;
using System;

[System.Serializable]
[ExecuteInEditMode()]
public class keyboardcontrol : MonoBehaviour
{
	public  GameObject ui_smi;
	public  GameObject ui_save;
	public  GameObject ui_struggle;
	public  GameObject ui_hand;
	public  GameObject ui_foot;

	private  float ww;
	private  float hh;

	private  GameObject playerspot;
	private  GameObject joystick;
	
	
	
	public virtual  void  Start (){
		ww = Screen.width;
		hh = Screen.height;
		playerspot = GameObject.FindGameObjectWithTag ("playerspot");
		// The joystick is looked up once, so only an object tagged joystick that exists at startup
		// receives the movement messages.
		joystick = GameObject.FindGameObjectWithTag ("joystick");
	}
	
	public virtual  void  Update (){
		// Struggle key test
		if( Input.GetKeyDown (KeyCode.F1) ) {
			// The target is whichever object FindGameObjectWithTag returns, and SendMessage
			// reaches every component on this same object.
			SendMessage ("strugglego" , GameObject.FindGameObjectWithTag("heri").gameObject );
		}
		if( Input.GetKeyDown (KeyCode.F2) ) {
			SendMessage ("strugglego" , GameObject.FindGameObjectWithTag("semi").gameObject );
		}
		if( Input.GetKeyDown (KeyCode.F3) ) {
			SendMessage ("struggleoff" , 50);
			ui_struggle.SendMessage ("arrowclear");
			ui_struggle.SendMessage ("repeatclear");
		}
		if( Input.GetKeyDown (KeyCode.F4) ) {
		}
		if( Input.GetKeyDown (KeyCode.F5) ) {
		}
		if( Input.GetKeyDown (KeyCode.F6) ) {
		}

		// Free Move & RepeatButton Key test
		if( Input.GetKeyDown (KeyCode.A) ) {
			Debug.Log ("A Press" + ((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate);
			// In freeact, A drives the joystick to xmove -0.8 and D to +0.8. In repeat, the same
			// keys press the left or right repeat button.
			if (((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "freeact") {
				joystick.SendMessage("xmove" , -0.8f);
			}
			else if (((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "repeat" ){
				ui_struggle.SendMessage ("repeat_l");
			}
		}
		// Key release sets xmove back to 0 only while playerstate is still freeact.
		if( (Input.GetKeyUp (KeyCode.A)) && ((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "freeact") {
			joystick.SendMessage("xmove" , 0.0f);
		}

		if( Input.GetKeyDown (KeyCode.D) ) {
			Debug.Log ("D Press");
			if (((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "freeact") {
				joystick.SendMessage("xmove" , 0.8f);
			}
			else if (((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "repeat" ){
				ui_struggle.SendMessage ("repeat_r");
			}
		}
		if( (Input.GetKeyUp (KeyCode.D)) && ((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "freeact") {
			joystick.SendMessage("xmove" , 0.0f);
		}

		
		if( Input.GetKeyDown (KeyCode.S) ) {
			Debug.Log ("S Press");
			// W and S act the same way. In freeact they zero xmove and then press the move button,
			// and on release in the move state they send movebackcliprelease.
			if (((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "freeact") {
				joystick.SendMessage("xmove" , 0.0f);
				ui_foot.SendMessage ("movebtnpress");
			}
		}
		if( Input.GetKeyUp (KeyCode.S) ) {
			Debug.Log ("S Up");
			if (((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "move") {
				ui_foot.SendMessage ("movebackcliprelease");
			}
		}


		if( Input.GetKeyDown (KeyCode.W) ) {
			Debug.Log ("W Press  " + ((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate);
			if (((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "freeact") {
				joystick.SendMessage("xmove" , 0.0f);
				ui_foot.SendMessage ("movebtnpress");
			}
		}
		if( Input.GetKeyUp (KeyCode.W) ) {
			Debug.Log ("W Up");
			if (((gamemanager)gameObject.GetComponent(typeof(gamemanager))).playerstate == "move") {
				ui_foot.SendMessage ("movebackcliprelease");
			}
		}
		
		// Space press and release go to the hand UI whatever the playerstate.
		if( Input.GetKeyDown (KeyCode.Space) ) {
			ui_hand.SendMessage ("trybtnpress");
		}
		if( Input.GetKeyUp (KeyCode.Space) ) {
			ui_hand.SendMessage ("spacerelease");
		}
	}
}
