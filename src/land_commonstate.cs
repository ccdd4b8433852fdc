/*
 * Component whose Start and Update hooks are empty, so it does nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class land_commonstate : MonoBehaviour
{

	public  virtual  void  Start (){
		
	}
	
	public  virtual  void  Update (){
		
	}
}
