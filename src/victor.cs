/*
 * Runs one round of the jump game. Start sizes the camera and canvases, loads the first level row,
 * and lays out two platforms and a strip of mountains. Each Update reads the press, hold and
 * release of the primary button to charge and fire a jump. The curMode state machine then decides
 * whether the role landed on the next platform, fell back, or failed. A landing scores, applies a
 * level row and starts a rolling phase that slides the scene left until the next jump may begin
 * under new wind. Score and wind changes are announced through scoreEvent and windEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class victor : MonoBehaviour
{
	public GameObject buildingObj;
	public GameObject roleObj;
	Rigidbody2D rigid_role;
	public GameObject roleExploObj;
	public GameObject prefab_building;
	public GameObject prefab_mountain;
	public GameObject powerObj;
	public GameObject beginObj;
	public GameObject gameoverObj;
	public GameObject tipsObj;
	public GameObject windObj;
	public GameObject windcomeObj;
	public GameObject scoreObj;
	public GameObject buyObj;
	public GameObject waitObj;
	public GameObject audioObj;
	audioManager audioSc;

	public delegate void scoreDele();
	public event scoreDele scoreEvent;
	public int score = 0;
	public float power = 0;
	/// <summary>
	/// A full charge from zero reaches maxPower after exactly fillPowerTime seconds of holding.
	/// </summary>
	public float maxPower = 1.3f;
	public float fillPowerTime = 1.3f;
	/// <summary>
	/// Launch velocity per unit of power: power 0.65 gives a velocity of (6.5, 8.775).
	/// </summary>
	float powerScale_x = 10;
	float powerScale_y = 13.5f;

	float minPlatWidth = 0.35f;
	float maxPlatWidth = 1.1f;
	/// <summary>
	/// curWind is drawn from plus or minus windRange and applied as horizontal gravity during
	/// jumps; maxWind is only used to scale the wind bar.
	/// </summary>
	public float curWind;
	public float windRange;
	public float maxWind = 10f;
	/// <summary>
	/// Static, so it keeps its value across the scene reload done by restart.
	/// </summary>
	public static bool bFirstStart = true;
	[HideInInspector]
	public int BestScore;

	/// <summary>
	/// minX to maxY bound where new platforms are placed; initvalue overwrites these initializers,
	/// so initY ends up -7.
	/// </summary>
	[HideInInspector]
	public float minX = -1;
	[HideInInspector]
	public float maxX = 4;
	[HideInInspector]
	public float minY = -7.8f;
	[HideInInspector]
	public float maxY = -7f;
	[HideInInspector]
	public float initX = -3.6f;
	[HideInInspector]
	public float initY = -6.5f;
	[HideInInspector]
	public float rectLength = 1.1f;
	[HideInInspector]
	public float rectdiagonal = 1.54f;

	/// <summary>
	/// One row of levelmap; setlevel copies each field to the victor field of the same name.
	/// </summary>
	class levelItem
	{
		public float fillPowerTime; 
		public float minPlatWidth;
		public float maxPlatWidth;
		public float windRange;

		public levelItem(float fPT, float minPW, float maxPW, float wR)
		{
			this.fillPowerTime = fPT;
			this.minPlatWidth = minPW;
			this.maxPlatWidth = maxPW;
			windRange = wR;
		}
	}
	public enum eGameMode
	{
		GM_INIT,
		GM_GAMING,
		GM_JUMPING,
		GM_ROLLING,
		GM_OVER,
	}

	public eGameMode curMode = eGameMode.GM_GAMING;

	public List<GameObject> buildings = new List<GameObject>();
	public List<GameObject> mountains = new List<GameObject>();
	public int continueTime = 1;

	/// <summary>
	/// Keyed by exact score: a row applies only when the score equals its key, so at score 15 the
	/// row for 10 is still in force.
	/// </summary>
	Dictionary<int, levelItem> levelmap = new Dictionary<int, levelItem>
	{
		{0, new levelItem(2, 0.9f, 1.1f, 0)},
		{3, new levelItem(1.8f, 0.5f, 1f, 0f)},
		{10, new levelItem(1.8f, 0.5f, 1f, 2f)},
		{20, new levelItem(1.7f, 0.5f, 1f, 3f)},
		{30, new levelItem(1.6f, 0.5f, 1f,  4f)},
		{40, new levelItem(1.5f, 0.4f, 0.9f, 5f)},
		{50, new levelItem(1.4f, 0.4f, 0.9f, 6f)},
		{60, new levelItem(1.3f, 0.4f, 0.9f, 7f)},
		{70, new levelItem(1.2f, 0.4f, 0.9f, 8f)},
		{80, new levelItem(1.1f, 0.3f, 0.8f, 9f)},
		{90, new levelItem(1f, 0.3f, 0.8f, 10f)},
		{100, new levelItem(0.9f, 0.3f, 0.8f, 10f)},
		{110, new levelItem(0.8f, 0.3f, 0.8f, 10)}
	};

	/// <summary>
	/// Seconds spent above maxPower while holding; past 1 second the round ends.
	/// </summary>
	float overPowerTime;
	bool startOverPower;
	bool bFillingPower = false;
	public float haltTime = 0;
	/// <summary>
	/// Stage of beforeland for the current jump: 0 untouched, 1 rotation snapped, 2 horizontal
	/// motion also stopped.
	/// </summary>
	int prelandadjust = 0;

	/// <summary>
	/// Each flag is set when its platform reaches its rolling target; the roll ends only when both
	/// are set.
	/// </summary>
	bool moveInpos_left, moveInpos_right;
	float movedeltaX = 0.2f;
	float mountainMoveDeltaX = 0.015f;
	float mountainWidth = 5.12f;
	float mountainHeight = 5.12f;

	/// <summary>
	/// Target x of the newest platform, written by createBuilding and read by buildingmoveDelta.
	/// </summary>
	float curPosX = 5.4f;

	float mountainMinSX = 0.8f;
	float mountainMaxSX = 1.001f;
	float mountainMinSY = 0.8f;
	float mountainMaxSY = 1.2f;

	/// <summary>
	/// Minimum and maximum are equal, so the extra mountain offset is always -1.
	/// </summary>
	float mountainXrange_min = -1f;
	float mountainXrange_max = -1f;

	float mountainY = -8.5f;


	public delegate void windDele();
	public event windDele windEvent;

	// Use this for initialization
	void Start()
	{

		audioSc = audioObj.GetComponent<audioManager>();
		screenAdapter();
		// initvalue resets score before setlevel reads it, and setlevel fills the width range
		// before the platforms are created.
		initvalue();
		setlevel();
		createBuilding_start();
		createMountain_start();

		rigid_role = roleObj.GetComponent<Rigidbody2D>();
		// After a reload the begin screen is skipped and play starts at once.
		if (!bFirstStart)
		{
			startgame();
		}
		setWind();
	}
	void screenAdapter()
	{
		// 0.5625 is 9:16. Narrower screens get a half height of 5.4 / aspect, keeping the half
		// width at 5.4 (aspect 0.5 gives 10.8); other screens use a fixed 9.6, which also gives
		// half width 5.4 at exactly 9:16. CanvasScaler then matches width (0) or height (1).
		float aspect = 0.5625f;
		if (Camera.main.aspect < aspect)
		{
			Camera.main.orthographicSize = 5.4f / Camera.main.aspect;
			beginObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			gameoverObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			tipsObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			windObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			windcomeObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			scoreObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			buyObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			waitObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
		}
		else
		{
			Camera.main.orthographicSize = 9.6f;
			beginObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			gameoverObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			tipsObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			windObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			windcomeObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			scoreObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			buyObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			waitObj.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
		}
	}
	void initvalue()
	{
		minX = -1;
		maxX = 4;
		minY = -7.8f;
		maxY = -7f;
		initX = -3.6f;
		initY = -7f;
		continueTime = 1;
		curWind = 0f;
		// jump writes wind into the global gravity; only this line, jump and continuegame set its x component.
		Physics2D.gravity = new Vector2(0, Physics2D.gravity.y);
		// BestScore is written back by gameover only when beaten.
		BestScore = data.config.bestScore;
		score = 0;
	}
	// Update is called once per frame
	void Update()
	{
		touchOp();
		// judgeDown returns false once in GM_OVER, so gameover runs only once per fall.
		if (judgeDown())
		{
			gameover();
		}
		else if (roleObj.transform.position.y < -6)
		{
			prefall();
		}
		if (curMode == eGameMode.GM_JUMPING)
		{
			jumping();
		}
		else if (curMode == eGameMode.GM_ROLLING)
		{
			rolling();
		}
		// Cleared after touchOp, so a continue blocks a jump on button release only until this
		// line runs.
		bContinueBack = false;
	}
	void jumping()
	{
		beforeland();
		if (!judgeFlying())
		{
			// haltTime counts seconds at rest; after 5 seconds land is called wherever the role
			// lies.
			haltTime += Time.deltaTime;
			if (haltTime > 5f)
			{
				land();// 5s无动作
			}
			// Order matters: falling back onto buildings[0] returns to charging with no score
			// before the failure and landing tests run.
			if (judgeJumpOri())
			{
				curMode = eGameMode.GM_GAMING;
				roleObj.GetComponent<TrailRenderer>().enabled = false;
			}
			else if (judgeJumpBad())
			{
				gameover();
			}
			else if (judgelanding())
			{
				land();
			}
		}
		else
		{
			haltTime = 0f;
		}

	}
	void rolling()
	{
		buildingmoveDelta();
		mountainmoveDelta();
	}
	void touchOp()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (curMode == eGameMode.GM_GAMING)
			{
				bFillingPower = true;
				audioSc.PlayCharge();
				if (tipsObj.activeSelf)
				{
					tipsObj.SetActive(false);
				}
				power = 0f;
				powerObj.SetActive(true);
			}
		}
		else if (Input.GetMouseButton(0))
		{
			if (curMode == eGameMode.GM_GAMING && bFillingPower)
			{
				// With fillPowerTime 2 and maxPower 1.3, power grows 0.65 per second.
				power += Time.deltaTime / fillPowerTime * maxPower;
				if (power > maxPower)
				{
					// Above the limit power is pulled back by 0.1 each frame while the over-charge
					// timer runs.
					power -= 0.1f;
					startOverPower = true;
				}
				if (startOverPower)
				{
					overPowerTime += Time.deltaTime;
					if (overPowerTime > 1f)
					{
						bFillingPower = false;
						startOverPower = false;
						overPowerTime = 0;
						audioSc.StopCharge();
						gameover();
					}
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// A release jumps only if this press started charging in GM_GAMING.
			if (curMode == eGameMode.GM_GAMING && !bContinueBack)
			{
				if (bFillingPower)
				{
					bFillingPower = false;
					startOverPower = false;
					overPowerTime = 0;
					prelandadjust = 0;
					audioSc.StopCharge();
					jump();
				}
			}
		}
	}
	Boolean judgeDown()
	{
		if (curMode == eGameMode.GM_OVER)
		{
			return false;
		}
		// True only when the role is at rest below y -7.
		if (rigid_role.velocity.magnitude < 0.0001f)
		{
			if (roleObj.transform.position.y < -7f)
			{
				return true;
			}
		}
		return false;
	}
	Boolean judgeFlying()
	{
		if (rigid_role.velocity.magnitude < 0.0001f)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// At rest over buildings[0] means the jump fell back onto the starting platform.
	/// </summary>
	Boolean judgeJumpOri()
	{
		if (rigid_role.velocity.magnitude > 0.00001f)
		{
			return false;
		}
		float pos_x = roleObj.transform.position.x;
		float build_x = buildings[0].transform.position.x;
		float build_w = buildings[0].GetComponent<SpriteRenderer>().size.x;

		if (Mathf.Abs(pos_x - build_x) < build_w / 2)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// At rest with a narrow gap between the platforms and not on buildings[1]: platforms at x 0
	/// and 2, both width 1, give a gap of 2 - 0 - 0.5 - 0.5 = 1 ≤ 1.54, so this returns true unless
	/// x &lt; -7.
	/// </summary>
	Boolean judgeJumpBad()
	{
		if (rigid_role.velocity.magnitude > 0.00001f)
		{
			return false;
		}
		float pos_x = roleObj.transform.position.x;
		float build0_x = buildings[0].transform.position.x;
		float build1_x = buildings[1].transform.position.x;
		float build0_w = buildings[0].GetComponent<SpriteRenderer>().size.x;
		float build1_w = buildings[1].GetComponent<SpriteRenderer>().size.x;
		float dis = build1_x - build0_x - build0_w / 2 - build1_w / 2;
		if (dis <= rectdiagonal)
		{
			if (Mathf.Abs(pos_x - build1_x) < build1_w / 2)
			{
				return false;
			}
			if (roleObj.transform.position.x < -7f)
			{
				return false;
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// At rest within half the width of buildings[1] counts as a landing.
	/// </summary>
	Boolean judgelanding()
	{
		if (rigid_role.velocity.magnitude > 0.00001f)
		{
			return false;
		}
		float pos_x = roleObj.transform.position.x;
		float build_x = buildings[1].transform.position.x;
		float build_w = buildings[1].GetComponent<SpriteRenderer>().size.x;

		if (Mathf.Abs(pos_x - build_x) > build_w / 2)
		{
			return false;
		}
		return true;
	}
	delegate void STOP_RO_FUNC();
	/// <summary>
	/// Once the role is horizontally over buildings[1] and within 5.7 units above it, its spin is
	/// stopped and squared off; below 5.6 its horizontal velocity is also zeroed so it drops
	/// straight down.
	/// </summary>
	void beforeland()
	{
		if (prelandadjust >= 2)
		{
			return;
		}
		STOP_RO_FUNC stopRo = () =>
		{
			float rotateAngle = roleObj.transform.rotation.eulerAngles.z;
			// Snaps to the next multiple of 90 above the angle: 100 degrees gives (int)(2.11) * 90
			// = 180.
			int rotateAngleAdjust = (int)(rotateAngle / 90 + 1) * 90;
			roleObj.transform.rotation = Quaternion.Euler(0, 0, rotateAngleAdjust);
			rigid_role.angularVelocity = 0f;
		};


		float build_x = buildings[1].transform.position.x;
		float pos_x = roleObj.transform.position.x;
		float build_w = buildings[1].GetComponent<SpriteRenderer>().size.x;
		if (Mathf.Abs(pos_x - build_x) > build_w / 2)
		{
			return;
		}
		float build_y = buildings[1].transform.position.y;
		float pos_y = roleObj.transform.position.y;
		// If the first qualifying frame is already below 5.6, this branch does both steps and the
		// 5.7 branch is skipped.
		if ((pos_y - build_y < 5.6f) && prelandadjust < 2)
		{
			if (prelandadjust == 0)
			{
				stopRo();
			}
			rigid_role.velocity = new Vector2(0f, rigid_role.velocity.y);
			prelandadjust = 2;
		}
		if ((pos_y - build_y < 5.7f) && prelandadjust < 1)
		{
			stopRo();
			prelandadjust = 1;
		}

	}
	void prefall()
	{
		roleObj.GetComponent<TrailRenderer>().enabled = false;
	}
	/// <summary>
	/// Score is raised before setlevel so the row for the new score applies to the next platform.
	/// </summary>
	void land()
	{
		score++;
		if (scoreEvent != null)
		{
			scoreEvent();
		}
		audioSc.PlayScore();
		roleObj.GetComponent<TrailRenderer>().enabled = false;
		curMode = eGameMode.GM_ROLLING;
		setlevel();
		startroll();
	}
	void setlevel()
	{
		if (!levelmap.ContainsKey(score))
		{
			return;
		}
		levelItem item = levelmap[score];
		fillPowerTime = item.fillPowerTime;
		minPlatWidth = item.minPlatWidth;
		maxPlatWidth = item.maxPlatWidth;
		windRange = item.windRange;
	}
	void buildingmoveDelta()
	{
		if (buildings.Count == 0)
		{
			return;
		}
		Vector3 pos = buildings[0].transform.position;
		Vector3 rolepos = roleObj.transform.position;
		float dXrole = rolepos.x - pos.x;
		// Moves 0.2 per frame and snaps when close: a platform at x 2 reaches initX -3.6 after 28
		// frames. The role keeps its offset from the platform.
		if (pos.x - initX < movedeltaX)
		{
			pos.x = initX;
			rolepos.x = pos.x + dXrole;
			rigid_role.velocity = Vector2.zero;
			moveInpos_left = true;
		}
		else
		{
			pos.x -= movedeltaX;
			rolepos.x = pos.x + dXrole;
		}
		buildings[0].transform.position = pos;
		roleObj.transform.position = rolepos;
		pos = buildings[1].transform.position;
		// The new platform slides from x 7 to curPosX in the same way.
		if (buildings[1].transform.position.x - curPosX < movedeltaX)
		{
			pos.x = curPosX;
			moveInpos_right = true;
		}
		else
		{
			pos.x -= movedeltaX;
		}
		buildings[1].transform.position = pos;
		if (moveInpos_left && moveInpos_right)
		{
			moveInpos_left = false;
			moveInpos_right = false;
			curMode = eGameMode.GM_GAMING;
			setWind();
		}
	}
	void mountainmoveDelta()
	{
		// Mountains past x -12 are taken out of the list and destroyed here.
		List<GameObject> outmountain = new List<GameObject>();
		for (int i = 0; i < mountains.Count; i++)
		{
			Vector3 pos = mountains[i].transform.position;
			pos.x -= mountainMoveDeltaX;
			mountains[i].transform.position = pos;
			if (pos.x < -12)
			{
				outmountain.Add(mountains[i]);
			}
		}
		for (int i = 0; i < outmountain.Count; i++)
		{
			mountains.Remove(outmountain[i]);
			Destroy(outmountain[i]);
		}
		// The list is never empty: createMountain_start fills it and new ones are appended until
		// the last lies at x 12 or beyond.
		float lastPos_x = mountains[mountains.Count - 1].transform.position.x;
		while (lastPos_x < 12)
		{
			GameObject obj = Instantiate(prefab_mountain);

			float sX = UnityEngine.Random.Range(mountainMinSX, mountainMaxSX);
			float sY = UnityEngine.Random.Range(mountainMinSY, mountainMaxSY);
			// Spacing is sX * 5.12 - 1, so sX 1 gives 4.12.
			float pos_x = lastPos_x + sX * mountainWidth + UnityEngine.Random.Range(mountainXrange_min, mountainXrange_max);
			obj.transform.localScale = new Vector3(sX, sY);
			obj.transform.position = new Vector3(pos_x, mountainY);
			mountains.Add(obj);
			lastPos_x = pos_x;
		}
	}
	void setWind()
	{
		// With windRange 3 (score 20), wind falls between -3 and 3.
		curWind = UnityEngine.Random.Range(-windRange, windRange);
		if (windEvent != null)
		{
			windEvent();
		}
	}
	public void startroll()
	{
		// Removing the old platform makes index 0 the one just landed on and index 1 the new one,
		// as the judge methods expect.
		UnityEngine.Object.Destroy(buildings[0]);
		buildings.RemoveAt(0);
		buildings.Add(createBuilding());
		curMode = eGameMode.GM_ROLLING;
	}
	GameObject createBuilding(bool binitx = false)
	{


		// Every call overwrites curPosX, the target the roll slides the new platform to.
		curPosX = UnityEngine.Random.Range(minX, maxX);
		float pos_y = UnityEngine.Random.Range(minY, maxY);
		float width = UnityEngine.Random.Range(minPlatWidth, maxPlatWidth);
		GameObject obj = Instantiate(prefab_building);
		if (binitx)
		{
			obj.transform.position = new Vector2(curPosX, pos_y);
		}
		else
		{
			// Non-initial platforms start off to the right at x 7 and are slid in by
			// buildingmoveDelta.
			obj.transform.position = new Vector2(7f, pos_y);
		}
		obj.transform.SetParent(buildingObj.transform);
		SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
		Vector2 size = sr.size;
		// The width multiplier scales the sprite and every box collider alike, so what is drawn
		// matches what is hit.
		sr.size = new Vector2(size.x * width, size.y);

		BoxCollider2D[] bcs = obj.GetComponents<BoxCollider2D>();
		for (int i = 0; i < bcs.Length; i++)
		{
			Vector2 bsize = bcs[i].size;
			bcs[i].size = new Vector2(bsize.x * width, bsize.y);
		}
		return obj;
	}
	void createBuilding_start()
	{
		GameObject obj = Instantiate(prefab_building);
		obj.transform.position = new Vector2(initX, initY);
		obj.transform.SetParent(buildingObj.transform);
		buildings.Add(obj);
		buildings.Add(createBuilding(true));
	}
	void createMountain_start()
	{
		// Sentinel below -10000 marks the first mountain, placed between x -5.9 and -2.84.
		float lastPosx = -1000005f;
		while (lastPosx < 12)
		{
			float pos_x, sX, sY;
			GameObject obj = Instantiate(prefab_mountain);
			sX = UnityEngine.Random.Range(mountainMinSX, mountainMaxSX);
			sY = UnityEngine.Random.Range(mountainMinSY, mountainMaxSY);
			if (lastPosx < -10000)
			{
				pos_x = UnityEngine.Random.Range(-0.5f, mountainWidth / 2) - 5.4f;
			}
			else
			{
				pos_x = lastPosx + sX * mountainWidth + UnityEngine.Random.Range(mountainXrange_min, mountainXrange_max);
			}
			obj.transform.localScale = new Vector3(sX, sY);
			obj.transform.position = new Vector3(pos_x, mountainY);
			mountains.Add(obj);
			lastPosx = pos_x;
		}
	}
	void jump()
	{
		curMode = eGameMode.GM_JUMPING;
		haltTime = 0;
		// Wind acts as horizontal gravity for the whole flight.
		Physics2D.gravity = new Vector2(curWind, Physics2D.gravity.y);
		rigid_role.velocity = new Vector2(powerScale_x * this.power, powerScale_y * this.power);
		// The role spins in flight until beforeland snaps it.
		rigid_role.angularVelocity = 270f;
		powerObj.SetActive(false);
		roleObj.GetComponent<TrailRenderer>().enabled = true;
		audioSc.PlayJump();
	}
	public void startgame()
	{
		beginObj.SetActive(false);
		if (bFirstStart)
		{
			tipsObj.SetActive(true);
		}
		bFirstStart = false;
		windObj.SetActive(true);
		curMode = eGameMode.GM_GAMING;
	}
	void gameover()
	{
		curMode = eGameMode.GM_OVER;
		GameObject obj = Instantiate(roleExploObj);
		obj.transform.position = roleObj.transform.position;
		audioSc.PlayExplo();
		// Best score is saved only when beaten.
		if (score > BestScore)
		{
			BestScore = score;
			data.setBestScore(BestScore);
		}
		roleObj.SetActive(false);
		powerObj.SetActive(false);
		startOverPower = false;
		// Invoked by method name, so gameoverOver must keep that name.
		Invoke("gameoverOver", 2f);
	}
	void gameoverOver()
	{
		gameoverObj.SetActive(true);
	}
	bool bContinueBack = false;
	public void continuegame()
	{
		// continueTime starts at 1, allowing one continue per round.
		if (continueTime <= 0)
		{
			return;
		}
		continueTime--;
		gameoverObj.SetActive(false);
		roleObj.SetActive(true);
		// Drops the role above the first platform at initX; the platforms are left as they are.
		roleObj.transform.position = new Vector3(initX, -2f, 0f);
		roleObj.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
		rigid_role.velocity = Vector2.zero;
		rigid_role.angularVelocity = 0f;
		Physics2D.gravity = new Vector2(0, Physics2D.gravity.y);
		power = 0f;
		curMode = eGameMode.GM_GAMING;
		bContinueBack = true;
	}
	public void restart()
	{
		// bFirstStart is already false, so the reloaded scene starts play immediately.
		SceneManager.LoadScene("game");
	}
}
