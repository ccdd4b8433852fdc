using UnityEngine;

[System.Serializable]
public class previewframecamera : MonoBehaviour {
	private float ww;
	private float hh;
	private float per_x;
	private float per_y;
	
	private bool detailnow;
	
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
			var _0 = camera.rect;
			_0.width = 1;
			camera.rect = _0;
		}
		{
			var _1 = camera.rect;
			_1.height = 1;
			camera.rect = _1;
		}
		{
			var _2 = camera.rect;
			var _3 = _2.center;
			_3.x = 0.5f;
			_2.center = _3;
			camera.rect = _2;
		}
		{
			var _4 = camera.rect;
			var _5 = _4.center;
			_5.y = 0.5f;
			_4.center = _5;
			camera.rect = _4;
		}
		
		detailnow = true;
		
		transform.parent.parent.FindChild("ui_smi").gameObject.SendMessage("itemdetailsmi", transform.GetChild(0).gameObject.name);
	}
	
	public virtual void closedetail () {
		detailnow = false;
		
		ww = UnityEngine.Screen.width;
		per_x = (ww / 1280);
		
		hh = UnityEngine.Screen.height;
		per_y = (hh / 800);
		
		if (gameObject.name == "north") {
			{
				var _6 = camera.rect;
				_6.width = 0.1875f;
				camera.rect = _6;
			}
			{
				var _7 = camera.rect;
				_7.height = 0.1875f;
				camera.rect = _7;
			}
			{
				var _8 = camera.rect;
				var _9 = _8.center;
				_9.x = 0.90625f;
				_8.center = _9;
				camera.rect = _8;
			}
			{
				var _10 = camera.rect;
				var _11 = _10.center;
				_11.y = 0.85f;
				_10.center = _11;
				camera.rect = _10;
			}
		}
		
		if (gameObject.name == "south") {
			{
				var _12 = camera.rect;
				_12.width = 0.187f;
				camera.rect = _12;
			}
			{
				var _13 = camera.rect;
				_13.height = 0.187f;
				camera.rect = _13;
			}
			{
				var _14 = camera.rect;
				var _15 = _14.center;
				_15.x = 0.90625f;
				_14.center = _15;
				camera.rect = _14;
			}
			{
				var _16 = camera.rect;
				var _17 = _16.center;
				_17.y = 0.6f;
				_16.center = _17;
				camera.rect = _16;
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
				var _18 = transform.GetChild(0).gameObject.transform.eulerAngles;
				_18.y = transform.GetChild(0).gameObject.transform.eulerAngles.y + 0.5f;
				transform.GetChild(0).gameObject.transform.eulerAngles = _18;
			}
		}
	}
}
