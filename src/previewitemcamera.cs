/*
 * Puts a preview camera in a lower-right thumbnail viewport at start and expands it to full screen
 * in viewdetail, while closedetail only refreshes the 1280 by 800 scale ratios.
 */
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
			var rect = camera.rect;
			rect.y = 0.218f;
			camera.rect = rect;
		}
		{
			var rect = camera.rect;
			rect.width = 0.22f;
			camera.rect = rect;
		}
		{
			var rect = camera.rect;
			rect.height = 0.22f;
			camera.rect = rect;
		}
		{
			// Only x is centred here: a width of 0.22 at centre 0.891 spans 0.781 to 1.001.
			var rect = camera.rect;
			var center = rect.center;
			center.x = 0.891f;
			rect.center = center;
			camera.rect = rect;
		}
		{
			// Setting y keeps the height, so this last assignment places the viewport from 0.0545
			// to 0.2745 and replaces the earlier 0.218.
			var rect = camera.rect;
			rect.y = 0.0545f;
			camera.rect = rect;
		}
	}
	
	public virtual void viewdetail () {
		ww = UnityEngine.Screen.width;
		per_x = (ww / 1280);
		
		hh = UnityEngine.Screen.height;
		per_y = (hh / 800);
		
		{
			var rect = camera.rect;
			rect.width = 1;
			camera.rect = rect;
		}
		{
			var rect = camera.rect;
			rect.height = 1;
			camera.rect = rect;
		}
		{
			var rect = camera.rect;
			var center = rect.center;
			center.x = 0.5f;
			rect.center = center;
			camera.rect = rect;
		}
		{
			var rect = camera.rect;
			var center = rect.center;
			center.y = 0.5f;
			rect.center = center;
			camera.rect = rect;
		}
	}
	
	public virtual void closedetail () {
		ww = UnityEngine.Screen.width;
		per_x = (ww / 1280);
		
		hh = UnityEngine.Screen.height;
		per_y = (hh / 800);
	}
}
