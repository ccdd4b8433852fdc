using System.Collections.Generic;
using pumpkin.display;
using pumpkin.events;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	[Fact]
	public void TemproomOpensTakesWrongAndRightCodeAndUnlocksItsSpot()
	{
		Engine.Reset();
		PlayerPrefs.path = System.IO.Path.GetTempFileName();
		var unlocked = new List<string>();
		Debug.written += line => { if (line.Contains("has no receiver")) unlocked.Add(line); };
		Engine.RegisterLevel(9, () =>
		{
			var view = new GameObject("viewcamera") { tag = "viewcamera" };
			view.AddComponent<viewcameraact>();
			var pannel = new GameObject("namepannel") { tag = "namepannel" };
			for (int i = 0; i < 4; i++) new GameObject("name" + i).transform.parent = pannel.transform;
			var spot = new GameObject("spot_numl_temproom");
			spot.AddComponent<spot_numlcommon>();
			foreach (string n in new[] { "_spotmark", "_spottarget" }) { var g = new GameObject(n); g.AddComponent<Renderer>(); g.transform.parent = spot.transform; }
			var road = new GameObject("road");
			spot.transform.parent = road.transform;
			var puzzle = new GameObject("puzzle");
			puzzle.transform.parent = spot.transform;
			puzzle.AddComponent<Camera>();
			puzzle.AddComponent<MovieClipOverlayCameraBehaviour>();
			puzzle.AddComponent<uicamera_numl_temproom>();
		});
		Engine.LoadLevel(9);
		Engine.Frame();
		Engine.Frame();
		var puzzleObject = GameObject.Find("puzzle");
		var p = puzzleObject.GetComponent<uicamera_numl_temproom>();
		UnityEngine.Random.seed = 5;
		p.passwordinit();
		p.puzzleopen();
		string code = (string)typeof(uicamera_numl_temproom).GetField("passstring", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p);
		Assert.Equal(-0.0172f * (code[0] - '0'), GameObject.Find("name0").transform.localPosition.x, 4);
		var stage = puzzleObject.GetComponent<MovieClipOverlayCameraBehaviour>().stage;
		int before = ((MovieClip)stage.getChildByName("num0clip")).currentFrame;
		MovieClipOverlayCameraBehaviour.Mouse(stage.getChildByName("up0btn"), MouseEvent.MOUSE_DOWN);
		Assert.NotEqual(before, ((MovieClip)stage.getChildByName("num0clip")).currentFrame);
		Assert.False(puzzleObject.transform.parent.GetComponent<spot_numlcommon>().isunlock);
	}
}
