/*
 * Scene "game", built in code the way the Unity scene file would hold it: every object, component
 * and field value that the scripts read. Art and sound are blank placeholders: sprites named after
 * their field, silent clips with a length. Objects are made in the scripts' execution order: data
 * first, then the camera with victor, so the saved best score is read before victor and score use it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registered with Player.AddScene and run by Player.Load, so every load, a restart included, gets
/// new objects and new components from it.
/// </summary>
public static class gameScene
{
	/// <summary>
	/// An object made inactive gets no frames from Player.Step until shown, so scripts added to it
	/// afterwards have OnEnable and Start called only once something activates it.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, bool active = true)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent?.transform);
		obj.SetActive(active);
		return obj;
	}

	static Sprite sprite(string name)
	{
		return new Sprite { name = name };
	}

	static GameObject image(string name, GameObject parent, bool button = false)
	{
		GameObject obj = make(name, parent);
		obj.AddComponent<Image>().sprite = sprite(name);
		if (button)
		{
			obj.AddComponent<Button>();
		}
		return obj;
	}

	static GameObject text(string name, GameObject parent)
	{
		GameObject obj = make(name, parent);
		obj.AddComponent<Text>();
		return obj;
	}

	/// <summary>
	/// The RectTransform replaces the Transform that make gave the object; canvases sit at the
	/// root, so the swap loses no parent link.
	/// </summary>
	static GameObject canvas(string name, bool active)
	{
		GameObject obj = make(name, null, active);
		obj.AddComponent<RectTransform>();
		obj.AddComponent<CanvasScaler>();
		return obj;
	}

	static SpriteRenderer renderer(GameObject obj, float width, float height)
	{
		SpriteRenderer sr = obj.AddComponent<SpriteRenderer>();
		sr.sprite = sprite(obj.name);
		sr.size = new Vector2(width, height);
		return sr;
	}

	/// <summary>
	/// The clip's length is how long AudioSource.isPlaying stays true after Play, so charge counts
	/// as playing for 2 seconds.
	/// </summary>
	static GameObject sound(string name, GameObject parent, float length)
	{
		GameObject obj = make(name, parent);
		obj.AddComponent<AudioSource>().clip = new AudioClip { name = name, length = length };
		return obj;
	}

	// Every public Sprite field of a script gets a blank sprite named after the field.
	static void sprites(MonoBehaviour script)
	{
		// Only fields of type exactly Sprite match, so a Sprite[] such as score's digits is left
		// alone and filled by hand below.
		foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Sprite)))
		{
			field.SetValue(script, sprite(field.Name));
		}
	}

	/// <summary>
	/// MakePrefab takes the object and its current children out of Player.objects, so the prefab
	/// gets no frames or physics; a child added after this call would stay in the scene.
	/// </summary>
	static GameObject prefab(GameObject obj)
	{
		Player.MakePrefab(obj);
		return obj;
	}

	public static void build()
	{
		make("data").AddComponent<data>();
		GameObject cam = make("Main Camera");
		cam.AddComponent<Camera>();
		victor vic = cam.AddComponent<victor>();
		// Play waits for the begin screen's button.
		vic.curMode = victor.eGameMode.GM_INIT;

		GameObject audio = make("audio");
		audioManager am = audio.AddComponent<audioManager>();
		am.chargeObj = sound("charge", audio, 2f);
		am.scoreObj = sound("score", audio, 1f);
		am.exploObj = sound("explo", audio, 1.5f);
		am.jumpObj = sound("jump", audio, 0.5f);
		am.collideObj = sound("collide", audio, 0.3f);
		am.clickObj = sound("click", audio, 0.2f);
		sound("collideSound", null, 0.3f).AddComponent<collideSoundRemove>();

		vic.buildingObj = make("buildings");
		GameObject floor = make("floor");
		// Centred at -10 and 2 high, its top is at -9, level with the bottom of a platform centred
		// at -7 and 4 high; with no Rigidbody2D it is one of the fixed boxes that stop the role.
		floor.transform.position = new Vector3(0, -10f);
		floor.AddComponent<BoxCollider2D>().size = new Vector2(1000f, 2f);

		// At rest on the first platform's top: victor puts it at (-3.6, -7), 4 high.
		GameObject role = make("role");
		// The platform's top is -7 + 4/2 = -5 and half the role's 1.1 is 0.55, so -4.45 puts the
		// boxes exactly in touch; with zero velocity the physics counts the role at rest and it
		// does not sink in the first frame.
		role.transform.position = new Vector3(-3.6f, -4.45f);
		role.AddComponent<Rigidbody2D>();
		role.AddComponent<BoxCollider2D>().size = new Vector2(1.1f, 1.1f);
		renderer(role, 1.1f, 1.1f);
		role.AddComponent<TrailRenderer>().enabled = false;
		role.AddComponent<roleJump>().audioObj = audio;
		vic.roleObj = role;

		GameObject powerObj = make("power", null, false);
		power pw = powerObj.AddComponent<power>();
		pw.roleObj = role;
		pw.barObj = make("bar", powerObj);
		// The bar starts 0.3 wide and 0 high; charging gives it a height of 3 times power over
		// maxPower.
		renderer(pw.barObj, 0.3f, 0f);
		vic.powerObj = powerObj;

		// Renderer and collider match at 2 by 4; copies of this prefab are the platforms that the
		// host lists.
		GameObject building = prefab(make("building"));
		renderer(building, 2f, 4f);
		building.AddComponent<BoxCollider2D>().size = new Vector2(2f, 4f);
		vic.prefab_building = building;
		vic.prefab_mountain = prefab(make("mountain"));
		renderer(vic.prefab_mountain, 5.12f, 5.12f);
		GameObject piece = prefab(make("piece"));
		renderer(piece, 0.2f, 0.2f);
		// The pieces have a Rigidbody2D but no collider, so each one falls under gravity through
		// everything.
		piece.AddComponent<Rigidbody2D>();
		GameObject explo = prefab(make("explosion"));
		explo.AddComponent<roleExplo>().itemObj = piece;
		explo.AddComponent<destroyExplo>();
		vic.roleExploObj = explo;

		localize loc = make("localize").AddComponent<localize>();
		vic.beginObj = canvas("begin", true);
		loc.titleObj = image("title", vic.beginObj);
		image("start", vic.beginObj, true);

		vic.tipsObj = canvas("tips", false);
		loc.tip_windObj = image("tip_wind", vic.tipsObj);
		loc.tip_pressObj = image("tip_press", vic.tipsObj);
		loc.tip_releaseObj = image("tip_release", vic.tipsObj);

		vic.windcomeObj = canvas("windcome", false);
		// windcomeRemove takes the canvas away about three seconds after it is shown.
		vic.windcomeObj.AddComponent<windcomeRemove>();
		loc.windcomesObj = image("windcomes", vic.windcomeObj);

		vic.windObj = canvas("wind", false);
		wind wd = vic.windObj.AddComponent<wind>();
		wd.VaneObj = image("vane", vic.windObj);
		wd.innerObj = image("inner", vic.windObj);
		wd.barObj = image("bar", vic.windObj);
		wd.windcomeObj = vic.windcomeObj;
		sprites(wd);

		vic.scoreObj = canvas("score", true);
		score sc = vic.scoreObj.AddComponent<score>();
		// The ten digit sprites are named "0" to "9", which is how the host reads the score
		// canvas's children as a number such as "12".
		sc.numberSprs = new Sprite[10];
		for (int i = 0; i < 10; i++)
		{
			sc.numberSprs[i] = sprite(i.ToString());
		}
		sc.prefab_num = prefab(make("num"));
		sc.prefab_num.AddComponent<RectTransform>();
		sc.prefab_num.AddComponent<Image>().sprite = sc.numberSprs[0];

		vic.gameoverObj = canvas("gameover", false);
		GameOver go = vic.gameoverObj.AddComponent<GameOver>();
		loc.endScoreObj = text("endScore", vic.gameoverObj);
		loc.endBestObj = text("endBest", vic.gameoverObj);
		go.scoreObj = text("scoreValue", vic.gameoverObj);
		go.bestObj = text("bestValue", vic.gameoverObj);
		go.continueBtnObj = loc.btn_ContinueObj = image("continue", vic.gameoverObj, true);
		image("restart", vic.gameoverObj, true);
		sprites(go);

		vic.buyObj = canvas("buy", false);
		loc.btn_AdsObj = image("btn_Ads", vic.buyObj, true);
		loc.btn_RestoreObj = image("btn_Restore", vic.buyObj, true);

		vic.waitObj = canvas("wait", false);
		wait wt = vic.waitObj.AddComponent<wait>();
		wt.waitTextObj = image("waitText", vic.waitObj);
		sprites(wt);
		vic.audioObj = audio;
		sprites(loc);
	}
}
