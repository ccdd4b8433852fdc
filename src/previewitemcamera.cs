using UnityEngine;

[System.Serializable]
public class previewitemcamera : MonoBehaviour {
	private float ww;
	private float hh;
	private float per_x;
	private float per_y;
	
	public virtual void Start () {
		ww = UnityEngine.Screen.width;
		per_x = (ww / 1280);
		
		hh = UnityEngine.Screen.height;
		per_y = (hh / 800);
		
		{
			var _0 = camera.rect;
			_0.y = 0.218f;
			camera.rect = _0;
		}
		{
			var _1 = camera.rect;
			_1.width = 0.22f;
			camera.rect = _1;
		}
		{
			var _2 = camera.rect;
			_2.height = 0.22f;
			camera.rect = _2;
		}
		{
			var _3 = camera.rect;
			var _4 = _3.center;
			_4.x = 0.891f;
			_3.center = _4;
			camera.rect = _3;
		}
		{
			var _5 = camera.rect;
			_5.y = 0.0545f;
			camera.rect = _5;
		}
	}
	
	public virtual void viewdetail () {
		ww = UnityEngine.Screen.width;
		per_x = (ww / 1280);
		
		hh = UnityEngine.Screen.height;
		per_y = (hh / 800);
		
		{
			var _6 = camera.rect;
			_6.width = 1;
			camera.rect = _6;
		}
		{
			var _7 = camera.rect;
			_7.height = 1;
			camera.rect = _7;
		}
		{
			var _8 = camera.rect;
			var _9 = _8.center;
			_9.x = 0.5f;
			_8.center = _9;
			camera.rect = _8;
		}
		{
			var _10 = camera.rect;
			var _11 = _10.center;
			_11.y = 0.5f;
			_10.center = _11;
			camera.rect = _10;
		}
	}
	
	public virtual void closedetail () {
		ww = UnityEngine.Screen.width;
		per_x = (ww / 1280);
		
		hh = UnityEngine.Screen.height;
		per_y = (hh / 800);
	}
}
