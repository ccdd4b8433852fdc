// The player's level builders: what a Unity scene would hold for src/ to find, built in code
// (objects, names, tags, components, inspector values, animation clips and their events, prefabs).
// Nothing here is for looks, and nothing here is game logic.
using System;
using UnityEngine;

/// <summary>
/// Builds each level's objects in code and gives the builders to Engine. Each builder runs inside
/// Engine.LoadLevel, which has already cleared the scene and the prefabs and wakes nothing until
/// the builder returns.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Read when a level is built, not when it is registered. In level 0 it adds introgui, and in
	/// level 1 it wires developgui instead of keyboardcontrol to the same overlay objects.
	/// </summary>
	public static bool develop;

	/// <summary>
	/// Only records the builders. Level 1's builder also registers the prefabs, and LoadLevel
	/// clears prefabs before every build, so the prefabs exist only while level 1 is loaded.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterLevel(0, Level0);
		Engine.RegisterLevel(1, Level1);
		Engine.RegisterLevel(2, Level2);
	}

	// ---- helpers ----
	static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
	{
		// The tag is set before parenting and the position after it, so x, y and z are local to
		// the parent, or world values when there is none. A null tag leaves the tag the new object
		// already has.
		GameObject g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}
	static GameObject Shown(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		// The same as Obj with no tag, plus a Renderer, which gives code an enabled flag and
		// materials to read and change.
		GameObject g = Obj(name, parent, null, x, y, z);
		g.AddComponent<Renderer>();
		return g;
	}
	static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
	static GameObject Overlay(GameObject g, bool cameraOn = true)
	{
		// With cameraOn false the Camera is added but disabled, as Numl does for every puzzle. The
		// overlay component is added either way.
		Add<Camera>(g).enabled = cameraOn;
		Add<MovieClipOverlayCameraBehaviour>(g);
		return g;
	}
	static AnimationClip Clip(string name, float length, params object[] events)
	{
		// The events are flat pairs of time and function name. Clip("x", 8, 1, "a", 2, "b") gives
		// events at 1 s and 2 s. A trailing odd item is dropped by the i + 1 < Length test, and
		// times may be int or float because Convert.ToSingle takes either.
		AnimationClip c = new AnimationClip { name = name, length = length };
		for (int i = 0; i + 1 < events.Length; i += 2)
			c.AddEvent(new AnimationEvent { time = Convert.ToSingle(events[i]), functionName = (string)events[i + 1] });
		return c;
	}
	static Animation Anim(GameObject g, params AnimationClip[] clips)
	{
		// Each clip is stored under its own name. AddClip makes the first clip added the default,
		// which Animation.Enabled plays when the object wakes, so the order of the arguments picks
		// the clip that starts.
		Animation a = Add<Animation>(g);
		foreach (AnimationClip c in clips) a.AddClip(c, c.name);
		return a;
	}
	static GameObject Chain(GameObject root, params string[] names)
	{
		// Walks down by child name and makes each missing link with Obj, so chains that share a
		// start reuse it. For example, Chain(bloc, ToNeck) followed by Chain(neck, ...) makes one
		// spine with branches. It returns the last link, or root when no names are given.
		GameObject at = root;
		foreach (string n in names) at = at.transform.FindChild(n) != null ? at.transform.FindChild(n).gameObject : Obj(n, at);
		return at;
	}
	/// <summary>
	/// The names from Bip001 down to Bip001 Neck, shared by the locker spot and the appear prefabs
	/// so that these objects sit at the same paths in both.
	/// </summary>
	static readonly string[] ToNeck = { "Bip001", "Bip001 Pelvis", "Bip001 Spine", "Bip001 Spine1", "Bip001 Spine2", "Bip001 Neck" };

	// ---- level 0: title menu and intro cinema ----
	static void Level0()
	{
		// Every Add here happens while Engine is loading, so no Awake runs until the whole level
		// exists and all the fields set below are in place.
		GameObject menu = Overlay(Obj("intromenucamera", null, "intromenucamera"));
		startmenucamera start = Add<startmenucamera>(menu);
		start.is_pc = true;
		start.is_pay = false;

		GameObject view = Obj("viewcamera", null, "viewcamera");
		Add<Camera>(view);
		Add<AudioSource>(view);
		introviewcamera intro = Add<introviewcamera>(view);
		intro.car = Obj("car");
		Anim(intro.car, Clip("intro1", 3), Clip("isaku4", 3), Clip("isaku6", 3), Clip("carzig", 3), Clip("isaku8", 3));
		intro.carmini = Obj("carmini");
		Anim(intro.carmini, Clip("brokencaranim", 3), Clip("carend", 3));
		// The array is sized 15 so that marks[i] matches the name ca{i}m for i from 1 to 14.
		// marks[0] stays null and is never read.
		GameObject[] marks = new GameObject[15];
		for (int i = 1; i <= 14; i++)
		{
			marks[i] = Obj("ca" + i + "m", null, null, i, 1, 0);
			// Only ca1m to ca5m, ca10m and ca12m to ca14m get a clip of their own name. The others
			// are plain points at x = i, y = 1.
			if (i <= 5 || i == 10 || i >= 12) Anim(marks[i], Clip("ca" + i + "m", 5));
		}
		intro.ca1m = marks[1]; intro.ca2m = marks[2]; intro.ca3m = marks[3]; intro.ca4m = marks[4]; intro.ca5m = marks[5];
		intro.ca6m = marks[6]; intro.ca7m = marks[7]; intro.ca8m = marks[8]; intro.ca9m = marks[9]; intro.ca10m = marks[10];
		intro.ca11m = marks[11]; intro.ca12m = marks[12]; intro.ca13m = marks[13]; intro.ca14m = marks[14];
		// targetcamera starts as the same object as ca1m.
		intro.targetcamera = marks[1];
		intro.semi = Obj("semi");
		Anim(intro.semi, Clip("semiintro", 3));
		intro.heri = Obj("heri");
		Anim(intro.heri, Clip("heriintro", 3));
		intro.gain = Obj("gain");
		introgain eyes = Add<introgain>(intro.gain);
		eyes.gaineyeleft = Shown("gaineyeleft", intro.gain);
		eyes.gaineyeright = Shown("gaineyeright", intro.gain);
		// gainintro sends eye_close at 1 s, eyes_normal at 2 s, eyes_right at 4 s and eyes_left at
		// 6 s of its 8 s, as messages to gain, which holds introgain. idle is not the default clip
		// because gainintro is added first.
		Anim(intro.gain, Clip("gainintro", 8, 1, "eye_close", 2, "eyes_normal", 4, "eyes_right", 6, "eyes_left"), Clip("idle", 3));

		Add<cinemasmi>(Overlay(Obj("introsmi", null, "introsmi")));
		Add<roadpcs>(Obj("roadpcs", null, null, 0, 0, 0));
		if (develop) Add<introgui>(Obj("introgui"));
	}

	// ---- level 2: ending ----
	static void Level2()
	{
		GameObject view = Obj("viewcamera", null, "viewcamera");
		Add<Camera>(view);
		Add<AudioSource>(view);
		endingviewcamera end = Add<endingviewcamera>(view);
		// Sized 8 for the same reason as level 0's marks: ca1m to ca7m sit at indices 1 to 7, and
		// only ca1m gets a clip.
		GameObject[] marks = new GameObject[8];
		for (int i = 1; i <= 7; i++) marks[i] = Obj("ca" + i + "m", null, null, i, 1, 0);
		Anim(marks[1], Clip("ca1m", 5));
		end.ca1m = marks[1]; end.ca2m = marks[2]; end.ca3m = marks[3]; end.ca4m = marks[4];
		end.ca5m = marks[5]; end.ca6m = marks[6]; end.ca7m = marks[7];
		end.heri = Obj("heri");
		Anim(end.heri, Clip("heriending", 3));
		end.semi = Obj("semi");
		Anim(end.semi, Clip("ending03", 3));
		end.gain = Obj("gain");
		// Unlike level 0, the eye objects go straight onto endingviewcamera, and gain gets no
		// introgain.
		end.gaineyeleft = Shown("gaineyeleft", end.gain);
		end.gaineyeright = Shown("gaineyeright", end.gain);
		Add<endingsmi>(Overlay(Obj("introcamera", null, "introcamera")));
	}

	// ---- level 1: the game ----
	static GameObject landroad, houseroad;

	static void Level1()
	{
		// Prefabs are registered before any scene object is made. Because LoadLevel cleared the
		// earlier set, they are rebuilt each time level 1 loads.
		Prefabs();
		GameObject manager = Obj("gamemanager", null, "gamemanager");
		gamemanager gm = Add<gamemanager>(manager);

		// The UI overlays are children of gamemanager, so switching it off switches all of them
		// off through Engine.ActiveChanged.
		GameObject hand = Overlay(Obj("ui_hand", manager, "ui_hand"));
		Add<uicamera_handcircle>(hand);
		Add<Camera>(Obj("sensor", hand));
		GameObject foot = Overlay(Obj("ui_foot", manager, "ui_foot"));
		Add<uicamera_footcircle>(foot);
		Add<joystick>(Obj("joystick", foot, "joystick"));
		GameObject item = Overlay(Obj("ui_item", manager, "ui_item"));
		Add<uicamera_item>(item);
		// north and south are preview cameras under ui_item at x = 10 and x = 20. World hands them
		// to endgocollider.
		GameObject north = Obj("north", item, "north", 10, 0, 0);
		Add<Camera>(north);
		Add<previewframecamera>(north);
		GameObject south = Obj("south", item, "south", 20, 0, 0);
		Add<Camera>(south);
		Add<previewframecamera>(south);
		// ui_struggle, ui_smi and ui_save carry no tag. The input script gets them through the
		// fields set below.
		GameObject struggle = Overlay(Obj("ui_struggle", manager));
		Add<struggle_arrow>(struggle);
		Add<struggle_repeat>(struggle);
		Add<uicamera_screen>(Overlay(Obj("ui_screen", manager, "ui_screen")));
		GameObject smi = Overlay(Obj("ui_smi", manager));
		Add<uicamera_smi>(smi);
		GameObject save = Overlay(Obj("ui_save", manager));
		Add<uicamera_save>(save);
		Add<swipe>(Obj("swipepad", manager, "swipepad"));
		// Only one input script is added. developgui gets smi, save and struggle, and
		// keyboardcontrol gets those three plus hand and foot.
		if (develop)
		{
			developgui dev = Add<developgui>(manager);
			dev.ui_smi = smi; dev.ui_save = save; dev.ui_struggle = struggle;
		}
		else
		{
			keyboardcontrol keys = Add<keyboardcontrol>(manager);
			keys.ui_smi = smi; keys.ui_save = save; keys.ui_struggle = struggle; keys.ui_hand = hand; keys.ui_foot = foot;
		}

		// The two roads sit 20 apart in z and share the tag road. Items, spots and locks are
		// placed along each road at local x.
		landroad = Road("road__land", 0);
		houseroad = Road("road_house", 20);
		gm.localroad = landroad;

		GameObject spot = Obj("playerspot", null, "playerspot");
		// This box is 0.2 on each side and is not a trigger itself. Collider.Check reports pairs
		// where either side is a trigger. With the spot at the origin and the pillar at x = -1,
		// the test |0 - (-1)| * 2 = 2 is not below 0.2 + 1 = 1.2, so nothing fires until the spot
		// comes within 0.6 of it.
		Add<Collider>(spot).size = new Vector3(0.2f, 0.2f, 0.2f);
		Add<v>(spot).startroad = landroad;
		// The three follow cameras and the view camera start as children 1 up and 2 behind the
		// spot. struggle1cam has the same offset but no parent.
		foreach (string cam in new[] { "indoorcam", "outdoorcam", "getitemcam" }) Add<followcamera>(Obj(cam, spot, null, 0, 1, -2));
		GameObject view = Obj("viewcamera", spot, "viewcamera", 0, 1, -2);
		Add<Camera>(view);
		Add<viewcameraact>(view);
		Obj("gainface", spot, "gainface", 0, 1.5f, 0);
		Add<followcamera>(Obj("struggle1cam", null, "struggle1cam", 0, 1, -2));
		Wraith("heri");
		Wraith("semi");

		World(north, south);
	}

	static GameObject Road(string name, float z)
	{
		GameObject road = Obj(name, null, "road", 0, 0, z);
		Obj("display", road);
		return road;
	}

	static void Wraith(string name)
	{
		// Placed 10 up at the origin, tagged with its own name, with a child heriface or semiface
		// tagged the same at 1.5 up. struggle_a is its default clip.
		GameObject w = Obj(name, null, name, 0, 10, 0);
		Add<strugglefigure>(w);
		blacking b = Add<blacking>(w);
		b.body = Shown("body", w);
		b.face = Shown("face", w);
		Obj(name + "face", w, name + "face", 0, 1.5f, 0);
		Anim(w, Clip("struggle_a", 2), Clip("escapesuccess", 2));
	}

	static GameObject Spot(string name, GameObject road, float x, string tag = null)
	{
		// Every spot has the same three children: a mark on it, a target 0.5 ahead in z, and a
		// view point 1 up and 1 back.
		GameObject s = Obj(name, road, tag, x, 0, 0);
		Shown("_spotmark", s);
		Shown("_spottarget", s, 0, 0, 0.5f);
		Obj("_spotview", s, null, 0, 1, -1);
		return s;
	}

	static GameObject Item(string name, GameObject parent, float x, string combine = "")
	{
		// combine names the item this one goes into, and is empty for none. stick and rope name
		// longhook, teddy and blade name bearcotton, and both of those results are items under
		// sourceready.
		GameObject g = Shown("spot_geti_" + name, parent, x, 0, 0);
		Add<spot_geticommon>(g).combineobject = combine;
		return g;
	}

	static void World(GameObject north, GameObject south)
	{
		// sourceready sits 20 below the roads. It holds the items not laid on a road: the screw
		// the locker takes, the combine results, scissor, infokey and the hoe that the rearcar
		// lock gives.
		GameObject ready = Obj("sourceready", null, "sourceready", 0, -20, 0);
		GameObject screw = Item("screw", ready, 0);
		Item("longhook", ready, 0);
		Item("scissor", ready, 0);
		Item("bearcotton", ready, 0);
		Item("infokey", ready, 0);
		GameObject hoe = Item("hoe", ready, 0);

		// the outdoor road: items to get and combine, a lock, a view spot with its ghost, the way in
		Item("key", landroad, 1);
		Item("stick", landroad, 2, "longhook");
		Item("rope", landroad, 3, "longhook");
		Item("teddy", landroad, 4, "bearcotton");
		Item("blade", landroad, 5, "bearcotton");

		GameObject bloc = Spot("spot_bloc_locker", landroad, 6);
		spot_bloccommon lockspot = Add<spot_bloccommon>(bloc);
		lockspot.comingitem = screw;
		lockspot.isremoveitem = true;
		Anim(bloc, Clip("usei", 2));
		// The locker gets a rig. Chain builds the spine to the neck once, and then the head and
		// both arms branch off it. The right hand gets five finger objects and an item_key object.
		GameObject neck = Chain(bloc, ToNeck);
		Chain(neck, "Bip001 Neck1", "Bip001 Head");
		Chain(neck, "Bip001 L Clavicle", "Bip001 L UpperArm", "Bip001 L Forearm", "Bip001 L Hand");
		GameObject righthand = Chain(neck, "Bip001 R Clavicle", "Bip001 R UpperArm", "Bip001 R Forearm", "Bip001 R Hand");
		for (int i = 0; i < 5; i++) Obj("Bip001 R Finger" + i, righthand);
		Shown("item_key", righthand);
		Shown("mesh_lockeraft", landroad, 6);

		View("spot_view_window", landroad, 7, "surpriseghost_01", false, false);
		// in the house past the shutter, a near ghost that catches
		View("spot_view_hall", houseroad, 6, "surpriseghost_02", true, true);

		// Links path_int_house at x = 8 on the land road with path_out_house at x = 1 on the house
		// road, each pointing at the other.
		Path("path_int_house", landroad, 8, "path_out_house", houseroad, 1);

		// savepillar and endgocollider are triggers on the land road at x = -1 and x = -3, with
		// the default 1-unit box.
		GameObject pillar = Obj("savepillar", landroad, null, -1, 0, 0);
		Add<savepillar>(pillar);
		Add<Collider>(pillar).isTrigger = true;
		GameObject end = Obj("endgocollider", landroad, null, -3, 0, 0);
		endgocollider e = Add<endgocollider>(end);
		e.north = north; e.south = south;
		Add<Collider>(end).isTrigger = true;
		Add<demobloc>(Obj("demobloc", landroad, null, -5, 0, 0));
		Add<directlightdead>(Obj("directlightdead", landroad));

		// the six number locks: four indoors, two outdoors
		Numl<uicamera_numl_temproom>("temproom", houseroad, 2);
		// Numl returns the puzzle's component, so this line climbs back to the spot to give the
		// rearcar lock the hoe as its comingitem.
		Numl<uicamera_numl_rearcar>("rearcar", landroad, 10).transform.parent.GetComponent<spot_numlcommon>().comingitem = hoe;
		Numl<uicamera_numl_sickroom>("sickroom", houseroad, 3);
		uicamera_numl_bedroom bedroom = Numl<uicamera_numl_bedroom>("bedroom", houseroad, 4);
		Numl<uicamera_numl_shutter>("shutter", houseroad, 5);
		uicamera_numl_postbox postbox = Numl<uicamera_numl_postbox>("postbox", landroad, 11);
		// what each solved lock opens (rearcar gives the hoe instead)
		Shown("mesh_temproomaft", houseroad, 2);
		Shown("mesh_sickroomaft", houseroad, 3);
		Shown("mesh_bedroomaft", houseroad, 4);
		Shown("mesh_shutteraft", houseroad, 5);
		Shown("mesh_postboxaft", landroad, 11);

		// their hints in the world
		GameObject names = Obj("namepannel", houseroad, "namepannel");
		for (int i = 0; i < 4; i++) Shown("name" + i, names);
		GameObject books = Obj("books", landroad, "books");
		for (int i = 0; i < 4; i++) Obj("shelf" + i, books);
		GameObject alphabet = Obj("alphabet", houseroad, "alphabet");
		for (int i = 1; i < 10; i++) Shown("hint_alphabet_" + i, alphabet, i * 0.1f);
		for (int i = 0; i < 3; i++) Obj("space" + i, alphabet, null, i * 0.1f, 1, 0);
		GameObject words = Obj("hintword", houseroad, "hintword");
		for (int i = 0; i < 9; i++) Shown("wordpannel" + i, words);
		// The bedroom and postbox puzzles get their hint objects through fields. The other hint
		// groups are parents that carry a tag, with a fixed number of children.
		bedroom.boatword0 = Shown("boatword0", houseroad);
		bedroom.boatword1 = Shown("boatword1", houseroad);
		bedroom.boatword2 = Shown("boatword2", houseroad);
		GameObject phone = Obj("hint_hospitalphone", houseroad, "hint_hospitalphone");
		for (int i = 0; i < 6; i++) Shown("hospitalphone" + i, phone);
		postbox.hintnum0 = Shown("hintnum0", landroad);
		postbox.hintnum1 = Shown("hintnum1", landroad);
		postbox.hintnum2 = Shown("hintnum2", landroad);
		postbox.hintnum3 = Shown("hintnum3", landroad);
	}

	// A view spot with its surprise ghost: a near one appears as the player comes close, one that jacks starts a struggle.
	static void View(string name, GameObject road, float x, string ghostName, bool near, bool jack)
	{
		GameObject view = Spot(name, road, x);
		Add<spot_viewcommon>(view);
		GameObject ghost = Obj(ghostName, view, "surp");
		surpriseghost g = Add<surpriseghost>(ghost);
		// Both surprise ghosts get ghostname heri, whatever ghostName is.
		g.ghostname = "heri";
		g.typenear = near;
		g.jack = jack;
		// animationend is at 2 s, the very end of the clip. When time reaches the length, Advance
		// fires events with after < time <= length before it stops the clip, so an event at
		// exactly the length is still sent.
		Anim(ghost, Clip("surprise", 2, 2, "animationend"));
		Obj("cam", ghost, null, 0, 1, -1);
	}

	static T Numl<T>(string name, GameObject road, float x) where T : Component
	{
		GameObject s = Spot("spot_numl_" + name, road, x, "numl");
		Add<spot_numlcommon>(s);
		// The puzzle's Camera starts off, and T is added after the overlay and returned.
		GameObject puzzle = Overlay(Obj("puzzle", s), false);
		return Add<T>(puzzle);
	}

	static void Path(string name, GameObject road, float x, string backName, GameObject backRoad, float backX)
	{
		// Both ends are made before either is linked, because each end's pathtarget needs the
		// other object.
		GameObject there = PathEnd(name, road, x);
		GameObject back = PathEnd(backName, backRoad, backX);
		there.GetComponent<path_commonstate>().pathtarget = back;
		back.GetComponent<path_commonstate>().pathtarget = there;
	}
	static GameObject PathEnd(string name, GameObject road, float x)
	{
		GameObject p = Obj(name, road, "path", x, 0, 0);
		Add<path_commonstate>(p);
		Anim(p, Clip("path", 2));
		Shown("_pathmark", p);
		Obj("_pathview", p, null, 0, 1, -1);
		Shown("_runpoint", p, 0.5f, 0, 0);
		return p;
	}

	// ---- prefabs for Resources.Load ----
	static void Prefabs()
	{
		// RegisterPrefab calls each builder at once and stores the result under its path, so this
		// loop leaves five costume prefabs, gain_cos_default to gain_cos_veika.
		foreach (string costume in new[] { "default", "summer", "sailor", "maid", "veika" })
			Engine.RegisterPrefab("prefab/gain_cos_" + costume, () =>
			{
				GameObject g = new GameObject("gain_cos_" + costume);
				Add<Playeranim>(g);
				// idle sends rest at 1.9 s of 2 s. walk sends walksound at 0.15 s and 0.45 s of
				// each 0.6 s pass.
				AnimationClip idle = Clip("idle", 2, 1.9f, "rest"), walk = Clip("walk", 0.6f, 0.15f, "walksound", 0.45f, "walksound");
				// This must come before Anim, because AddClip copies each clip's wrapMode into its
				// state. Set afterwards, it would not make idle or walk loop.
				idle.wrapMode = walk.wrapMode = WrapMode.Loop;
				Anim(g, idle, walk, Clip("view", 2), Clip("numl", 2), Clip("tryitem", 2), Clip("jackevade", 1, 0.5f, "hue"), Clip("gain_idle", 2), Clip("die", 2));
				// The costumes get only the top three names of the rig.
				Chain(g, "Bip001", "Bip001 Pelvis", "Bip001 Spine");
				return g;
			});
		Engine.RegisterPrefab("prefab/itemjack_left", () =>
		{
			GameObject g = new GameObject("itemjack_left") { tag = "jacks" };
			Add<wraithhand>(g);
			Anim(g, Clip("itemjack1", 2));
			return g;
		});
		Engine.RegisterPrefab("prefab/appear_heri", () =>
		{
			GameObject g = new GameObject("appear_heri");
			appear_heri a = Add<appear_heri>(g);
			a.body = Shown("body", g);
			a.face = Shown("face", g);
			Anim(g, Clip("appear_heri", 3));
			Chain(g, ToNeck);
			return g;
		});
		Engine.RegisterPrefab("prefab/appear_semi", () =>
		{
			GameObject g = new GameObject("appear_semi");
			appear_semi a = Add<appear_semi>(g);
			a.body = Shown("body", g);
			a.face = Shown("face", g);
			a.skirt = Shown("skirt", g);
			Anim(g, Clip("semiappear", 2), Clip("semirun", 1));
			Obj("cam", g, null, 0, 1, -1);
			Obj("semihair001", g, null, 0, 1.5f, 0);
			Chain(g, ToNeck);
			return g;
		});
		// Registers prefab/book0 to prefab/book2, each a shown object of that name with no parent.
		for (int i = 0; i < 3; i++) { string n = "book" + i; Engine.RegisterPrefab("prefab/" + n, () => Shown(n, null)); }
	}
}
