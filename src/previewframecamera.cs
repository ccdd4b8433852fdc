/*
 * Switches a preview camera between a small thumbnail viewport and a full-screen detail view, and
 * spins the previewed model while it is detailed. viewdetail enlarges the viewport and tells
 * ui_smi which item is shown. closedetail shrinks the viewport according to the object's name,
 * resets the model's rotation and asks ui_smi to hide. The detailnow flag, set by these two calls,
 * gates the spin in Update.
 */
using UnityEngine;

[System.Serializable]
public class previewframecamera : MonoBehaviour {
	private float ww;
	private float hh;
	private float per_x;
	private float per_y;
	
	private bool detailnow;
	
	/// <summary>
	/// Ratios are measured against a 1280 by 800 layout, so a 1920 by 1200 screen gives 1.5 for
	/// both.
	/// </summary>
	public virtual void Start () {
		ww = UnityEngine.Screen.width;
		per_x = (ww / 1280);
		
		hh = UnityEngine.Screen.height;
		per_y = (hh / 800);
		
		closedetail();
		
		detailnow = false;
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
			// The centre is set after the size because a Rect keeps its left and bottom edges when
			// width or height changes; with size 1, a centre of 0.5 fills the screen.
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
		
		detailnow = true;
		
		// The first child's name identifies the previewed item to ui_smi, which is found two
		// levels up.
		transform.parent.parent.FindChild("ui_smi").gameObject.SendMessage("itemdetailsmi", transform.GetChild(0).gameObject.name);
	}
	
	public virtual void closedetail () {
		detailnow = false;
		
		ww = UnityEngine.Screen.width;
		per_x = (ww / 1280);
		
		hh = UnityEngine.Screen.height;
		per_y = (hh / 800);
		
		// The north thumbnail is 0.1875 wide, centred at x 0.90625, so it spans 0.8125 to 1.0;
		// centred at y 0.85, it spans about 0.756 to 0.944.
		if (gameObject.name == "north") {
			{
				var rect = camera.rect;
				rect.width = 0.1875f;
				camera.rect = rect;
			}
			{
				var rect = camera.rect;
				rect.height = 0.1875f;
				camera.rect = rect;
			}
			{
				var rect = camera.rect;
				var center = rect.center;
				center.x = 0.90625f;
				rect.center = center;
				camera.rect = rect;
			}
			{
				var rect = camera.rect;
				var center = rect.center;
				center.y = 0.85f;
				rect.center = center;
				camera.rect = rect;
			}
		}
		
		// South uses the same x placement but is centred lower, at y 0.6.
		if (gameObject.name == "south") {
			{
				var rect = camera.rect;
				rect.width = 0.187f;
				camera.rect = rect;
			}
			{
				var rect = camera.rect;
				rect.height = 0.187f;
				camera.rect = rect;
			}
			{
				var rect = camera.rect;
				var center = rect.center;
				center.x = 0.90625f;
				rect.center = center;
				camera.rect = rect;
			}
			{
				var rect = camera.rect;
				var center = rect.center;
				center.y = 0.6f;
				rect.center = center;
				camera.rect = rect;
			}
		}
		
		if (transform.childCount != 0) {
			transform.GetChild(0).gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
			
			transform.parent.parent.FindChild("ui_smi").gameObject.SendMessage("thishide");
		}
	}
	
	public virtual void Update () {
		if ((transform.childCount != 0 && detailnow == true)) {
			{
				var angles = transform.GetChild(0).gameObject.transform.eulerAngles;
				// Adds 0.5 degrees per frame, so the spin speed follows the frame rate.
				angles.y = transform.GetChild(0).gameObject.transform.eulerAngles.y + 0.5f;
				transform.GetChild(0).gameObject.transform.eulerAngles = angles;
			}
		}
	}
}
