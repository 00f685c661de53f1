/*
 * Holds the race state and rules shared by every game mode; subclasses override setup, scoring or
 * timing. CreateControl picks the mode. GameStart spawns the AI and player cars and must run
 * before LoadMaps and GameRacing, which read the cars list and player controllers it fills. During
 * the race, the timer, boost, airtime, safe-driving and LateUpdate methods each advance by
 * Time.deltaTime per call, keep the HUD in step and update ranks. Reaching the final lap count
 * calls GameOver, which scores stars and coins, may store a new best time and lets AI drive the
 * player car on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameControll {
	public bool start = false;
	/// <summary>
	/// True while boost is active; PlayerUseFull drains fuel only then.
	/// </summary>
	public bool useFull = false;
	public int star;
	
	public string timeSeparator = ":";
	public string twoDigits = "00";
	public string threeDigits = "000";
	
	/// <summary>
	/// useFullTime is the current boost's length shown on screen and is reset when fuel runs out.
	/// useFullAllTime totals boost time over the race for coins.
	/// </summary>
	public float useFullTime;
	public float useFullAllTime;
	/// <summary>
	/// Boost fuel, capped at the car's CurrentFuel by AddFull and drained by PlayerUseFull.
	/// </summary>
	public float fullTime;
	/// <summary>
	/// Boost stage: 0 is off, and 1 and 2 follow the first and second boost presses. The stage also
	/// scales fuel drain and camera shake.
	/// </summary>
	public float decliningrate = 0;
	public float maxEngineRPM;
	public float cameraMaxFov;

	public bool isForward;
	public bool mapFirst;

	public int minute;
	public int second;
	/// <summary>
	/// Fraction of the current second, from 0 up to 1, not a count of milliseconds. The displays
	/// multiply it by 100.
	/// </summary>
	public float millisecond;
	
	/// <summary>
	/// Last rank and lap written to the HUD, so the text changes only when these values do.
	/// </summary>
	int rankTemp = 0;
	int lapTemp = 0;

	float flyTime;
	float flyAllTime;
	float safeTime;
	float safeAllTime;
	public float safeTimer;
	
	public RCC_CarControllerV3 playerCarControll;
	public RCC_AICarController playerAICarControll;
	public RCC_AIWaypointsContainer PlayerAiWay;
	public List<RCC_AICarController> cars;
	public RadialBlurEffect2 rbe;
	
	/// <summary>
	/// Reduced in GameStart when the finish is too close to the start of the waypoint list; the
	/// constructor sets it back to 2.
	/// </summary>
	int finishMarkerOffset = 2;
	int finishMarkerWaypoint;

	public float txtUpdateTimer;
	public int weedOutTimer;

	/// <summary>
	/// Camera-shake ramp from 0 to 1 during boost.
	/// </summary>
	private float t = 0.0f;
	private Vector3 shakeAngles = Vector3.zero;

	private float txtSafeTimeUpdateTimer = 0f;
	private string oneDecimal = "0.0";
	private float checkDirTime;

	/// <summary>
	/// nixing is set while the wrong-way warning is shown, and nixingTimer counts how long it has
	/// been up.
	/// </summary>
	private bool nixing;
	private float nixingTimer;

	/// <summary>
	/// Needs GamePlay's current level to be set, since the driving direction is read here.
	/// </summary>
	public GameControll() {
		isForward = GamePlay.Instance.currentLevel.isForward;
		star = 0;
		minute = 0;
		second = 0;
		millisecond = 0;
		lapTemp = 0;
		rankTemp = 0;
		flyTime = 0;
		flyAllTime = 0;
		safeTime = 0;
		safeAllTime = 0;
		safeTimer = 0;
		weedOutTimer = 0;
		txtUpdateTimer = 0;
		finishMarkerOffset = 2;
	}

	/// <summary>
	/// The tutorial scene overrides the mode. Unknown modes return null.
	/// </summary>
	public static GameControll CreateControl(bool guideScene, GameMode gm) {
		if (guideScene) {
			return new GC_Guide();
		}
		switch (gm) {
		case GameMode.Classics: {
			return new GC_Classics();
			}
		case GameMode.LimitTime: {
				return new GC_LimitTime();
			}
		case GameMode.OneVsOne: {
				return new GC_OneVsOne();
			}
		case GameMode.TestDrive: {
				return new GC_TestDrive();
			}
		case GameMode.WeedOut: {
				return new GC_WeedOut();
			}
		default:
			return null;
		}
	}

	public virtual void GameStart(RCC_AIWaypointsContainer[] points, Transform[] aiSpawnPoint) {
		PlayerManager.Instance.PlayNum++;
		PlayerAiWay = points[0];
		cars = new List<RCC_AICarController>();
		List<RCC_AICarController> rcc_ais = new List<RCC_AICarController>();
		List<int> indexs = new List<int>();
		// Candidate AI cars exclude any whose name matches the player's chosen prefab, so no rival
		// is a copy of the player's car.
		for (int i = 0; i < GameContext.gameContext.AICars.Length; i++) {
			if (GameContext.gameContext.AICars[i].gameObject.name != GameContext.gameContext.prefabs[CarManager.Instance.currentCar.id].gameObject.name) {
				indexs.Add(i);
			}
		}
		// Random candidates are dropped until at most aiNum remain. The next loop then needs at
		// least aiNum candidates and aiNum spawn points.
		while (indexs.Count > MapManager.Instance.currentMap.aiNum) {
			indexs.Remove(indexs[Random.Range(0, indexs.Count)]);
		}
		
		for (int i = 0; i < MapManager.Instance.currentMap.aiNum; i++) {
			GameObject go = GameObject.Instantiate(GameContext.gameContext.AICars[indexs[i]], aiSpawnPoint[i].position, aiSpawnPoint[i].rotation);
			RCC_AICarController rcc_ai = go.GetComponent<RCC_AICarController>();
			// Each rival follows a randomly chosen waypoint route, while the player's AI uses the
			// first route.
			rcc_ai.waypointsContainer = points[Random.Range(0, points.Length)];
			rcc_ais.Add(rcc_ai);
		}
		GameObject player = GameObject.Instantiate(GameContext.gameContext.prefabs[CarManager.Instance.currentCar.id].gameObject, GamePlay.Instance.currentLevel.playerSpawnPoint.position, GamePlay.Instance.currentLevel.playerSpawnPoint.rotation);
		
		playerCarControll = player.GetComponent<RCC_CarControllerV3>();
		
		playerAICarControll = player.GetComponent<RCC_AICarController>();
		playerAICarControll.waypointsContainer = points[0];
		playerAICarControll.currentRankWaypoint = GamePlay.Instance.currentLevel.currentRankWayPoint;
		// cars is replaced by the AI list here, and the player's controller is appended after the
		// rivals.
		cars = rcc_ais;
		
		for (int i = 0; i < cars.Count; i++) {
			cars[i].maximumSpeed = MapManager.Instance.currentMap.aiMaxSpeed;
			// Rival physics controllers stay off until GameRacing turns them on.
			cars[i].carController.enabled = false;
		}
		cars.Add(playerAICarControll);
		
		playerCarControll.enabled = false;
		playerCarControll.rigid.isKinematic = false;
		
		rbe = RCC_Camera.Instance.cam.GetComponent<RadialBlurEffect2>();

		// Every car, the player's included, gets the same rank waypoints, so all ranks are
		// measured along one path.
		for (int i = 0; i < cars.Count; i++) {
			cars[i].SetRankWayPoint(GamePlay.Instance.rankWay, GamePlay.Instance.currentLevel.isForward, GamePlay.Instance.currentLevel.startRank, GamePlay.Instance.currentLevel.endRank, GamePlay.Instance.currentLevel.startRank, GamePlay.Instance.currentLevel.currentRankWayPoint, GamePlay.Instance.currentLevel.lapOutStart);
		}
		// finishMarkerWaypoint is the rank waypoint finishMarkerOffset steps before the finish. Going
		// forward, the offset shrinks until the index is non-negative; going backward, the index
		// wraps once past the end of the list.
		if (isForward) {
			finishMarkerWaypoint = playerAICarControll.endRankWaypoint - finishMarkerOffset;
			// Example: endRankWaypoint 1 with offset 2 gives -1, so the offset drops to 1 and the
			// marker lands on 0.
			while (finishMarkerWaypoint < 0) {
				finishMarkerOffset--;
				finishMarkerWaypoint = playerAICarControll.endRankWaypoint - finishMarkerOffset;
			}
		}else {
			finishMarkerWaypoint = playerAICarControll.endRankWaypoint + finishMarkerOffset;
			if (finishMarkerWaypoint >= GamePlay.Instance.rankWay.waypoints.Count) {
				// Example: with 10 waypoints, end 9 and offset 2 give 11, which wraps to 1.
				finishMarkerWaypoint -= GamePlay.Instance.rankWay.waypoints.Count;
			}
		}
	}

	/// <summary>
	/// Resets boost and loads the car's upgraded stats. maxEngineRPM is cached so PlayerUseFull can
	/// restore it after boost, and fuel starts full.
	/// </summary>
	public void InitPlayer() {
		start = false;
		useFull = false;
		decliningrate = 0;
		playerCarControll.maxspeed = CarManager.Instance.currentCar.CurrentMaxSpeed;
		playerCarControll.brakeTorque = CarManager.Instance.currentCar.CurrentBrake;
		playerCarControll.engineTorque = CarManager.Instance.currentCar.CurrentAcc;
		maxEngineRPM = playerCarControll.maxEngineRPM;
		playerCarControll.gasInput = 1;
		fullTime = CarManager.Instance.currentCar.CurrentFuel;
	}

	public virtual void LoadMaps() {
		PoolManager.Instance.InitAllPool();
		ResManager.Instance.UnLoadAll();
		PanelBase<PauseView>.Instance.SetController();
		PanelBase<PauseView>.Instance.SetCamera();
		
		// A stored best of 0:00.00 means the map has no best time yet, so the best-time display
		// then mirrors the running clock.
		if (MapManager.Instance.currentMap.BestSecond == 0 && MapManager.Instance.currentMap.BestMillisecond == 0 && MapManager.Instance.currentMap.BestMinute == 0) {
			mapFirst = true;
		}
		PanelBase<GameInfoView>.Instance.txtNos.text = "X" + PlayerManager.Instance.Nos.ToString();
		PanelBase<GameInfoView>.Instance.Show(MapManager.Instance.currentMap.BestMinute, MapManager.Instance.currentMap.BestSecond, MapManager.Instance.currentMap.BestMillisecond, 1, cars.Count, MapManager.Instance.currentMap.lap);
		InputSystem.Instance.carController = playerCarControll;
		RCC_Camera.Instance.playerCar = playerCarControll.transform;
		RCC_Camera.Instance.GetPlayerCar();
		// The fuel bar shows fuel as a fraction of the car's capacity, which is full after
		// InitPlayer.
		PanelBase<GameInfoView>.Instance.imgFuel.fillAmount = fullTime / CarManager.Instance.currentCar.CurrentFuel;
		PanelBase<GameView>.Instance.InitInGameScene();
	}

	public virtual void GameRacing() {
		RCC_Camera.Instance.cam.enabled = true;
		// Enables the AI and physics of every car, then turns the player's AI back off so only
		// input steers the player car.
		for (int i = 0; i < cars.Count; i++) {
			cars[i].enabled = true;
			cars[i].carController.enabled = true;
		}
		playerAICarControll.enabled = false;
		playerCarControll.rigid.isKinematic = false;
		PanelBase<GameInfoView>.Instance.Show();
		PanelBase<GameView>.Instance.ShowPanel();
	}

	public virtual void GameOver() {
		// Taken before StarChange moves the current map on to the next track.
		Map map = MapManager.Instance.currentMap;
		CalcuCarsDisAndRank();
		CalculateStar(playerAICarControll.rank);
		CalculateCoins();
		start = false;
		// The time becomes the best time when there is none yet or it is faster; the last field holds hundredths.
		int hundredths = (int)(millisecond * 100);
		// Both times are compared in hundredths: 1:02.35 becomes 6235.
		if (mapFirst || (minute * 60 + second) * 100 + hundredths < (map.BestMinute * 60 + map.BestSecond) * 100 + map.BestMillisecond) {
			map.BestMinute = minute;
			map.BestSecond = second;
			map.BestMillisecond = hundredths;
		}
		playerCarControll.AIController = true;
		playerAICarControll.enabled = true;
		// The player's AI resumes at the waypoint just past the finish in the driving direction.
		// With 10 waypoints and endRank 9 going forward, 10 wraps to 0.
		if (isForward) {
			int b = GamePlay.Instance.currentLevel.endRank + 1;
			if (b >= GamePlay.Instance.rankWay.waypoints.Count) {
				b = 0;
			}
			playerAICarControll.nextWaypoint = b;
		}else {
			int b = GamePlay.Instance.currentLevel.endRank - 1;
			if (b < 0) {
				b = GamePlay.Instance.rankWay.waypoints.Count - 1;
			}
			playerAICarControll.nextWaypoint = b;
		}
		PanelBase<GameInfoView>.Instance.UIGameObject.SetActive(false);
		PanelBase<GameView>.Instance.Hide();
		InputSystem.Instance.enabled = false;
	}

	/// <summary>
	/// Updates ranks, which may end the race, and then checks for wrong-way driving.
	/// </summary>
	public virtual void LateUpdate() {
		CalcuCarsDisAndRank();
		CheckDir();
	}

	/// <summary>
	/// Adds fuel, caps it at the car's capacity and refreshes the bar.
	/// </summary>
	public virtual void AddFull(int ft) {
		fullTime += ft;
		if (fullTime > CarManager.Instance.currentCar.CurrentFuel) {
			fullTime = CarManager.Instance.currentCar.CurrentFuel;
		}
		PanelBase<GameInfoView>.Instance.imgFuel.fillAmount = fullTime / CarManager.Instance.currentCar.CurrentFuel;
	}

	public void CalcuCarsDisAndRank() {
		// All distances are updated before any rank is computed, so each car is ranked against
		// distances from this same call.
		if (isForward) {
			for (int i = 0; i < cars.Count; i++) {
				cars[i].CalculateForwardDis();
			}
			for (int i = 0; i < cars.Count; i++) {
				cars[i].CalculateRankForward(cars);
			}
		}else {
			for (int i = 0; i < cars.Count; i++) {
				cars[i].CalculateBackDis();
			}
			for (int i = 0; i < cars.Count; i++) {
				cars[i].CalculateRankBack(cars);
			}
		}
		UpdateRankAndLapView();
	}

	void UpdateRankAndLapView() {
		if (rankTemp != playerAICarControll.rank) {
			rankTemp = playerAICarControll.rank;
			PanelBase<GameInfoView>.Instance.txtRank.text = rankTemp.ToString();
		}
		if (lapTemp != playerAICarControll.lap) {
			lapTemp = playerAICarControll.lap;
			// Laps count from 0, so the HUD shows lap + 1.
			PanelBase<GameInfoView>.Instance.txtLap.text = (lapTemp + 1).ToString();
			// lapTemp is stored before GameOver, so the rank update that runs inside GameOver does
			// not trigger it again.
			if (lapTemp >= MapManager.Instance.currentMap.lap) {
				GameOver();
			}	
		} 
		 
		// On the final lap the finish effect is turned on when the next rank waypoint reaches
		// finishMarkerWaypoint.
		if (playerAICarControll.lap == MapManager.Instance.currentMap.lap - 1) {
			if (isForward) {
				if (playerAICarControll.nextRankWaypoint == finishMarkerWaypoint) {
					GamePlay.Instance.currentLevel.fireEndPos.SetActive(true);
				}
			}else {
				if (playerAICarControll.nextRankWaypoint == finishMarkerWaypoint) {
					GamePlay.Instance.currentLevel.fireEndPos.SetActive(true);
				}
			}
		}
	}

	public void CalculateCoins() {
		// Star coins are 100 per star. Airtime seconds are truncated after multiplying, but boost
		// and safe-driving seconds are truncated before: 3.7 s of airtime gives 18 coins, while
		// 3.7 s of boost gives 15. The amount credited is whatever OverArgs.allCoins derives from
		// these fields.
		OverArgs oa = new OverArgs() {
			minute = minute,
			second = second,
			millisecond = (int)(millisecond * 100),
			rank = playerAICarControll.rank,
			star = star,
			starCoins = star * 100,
			flyTime = flyAllTime,
			flyCoins = (int)(flyAllTime * 5f),
			NosTime = useFullAllTime,
			NosCoins = (int)useFullAllTime * 5,
			safeTime = safeAllTime,
			safeCoins = (int)safeAllTime * 10
		};
		PlayerManager.Instance.AddCoins(oa.allCoins);
		PanelBase<OverView>.Instance.ShowFinish();
		// GameControll is not a MonoBehaviour, so the results coroutine runs on the OverView
		// panel.
		PanelBase<OverView>.Instance.StartCoroutine(ShowOverPanel(oa));
	}

	IEnumerator ShowOverPanel(OverArgs oa) {
		// Waits two seconds, then has GameManager show the results panel through the callback.
		yield return new WaitForSeconds(2);
		GameManager.GameOver(() => {
			PanelBase<OverView>.Instance.Show(oa);
		});
	}

	/// <summary>
	/// Base scoring gives no stars and triggers no unlocks.
	/// </summary>
	protected virtual void CalculateStar(int rank) {
		
	}

	protected void StarChange() {
		// Uses the player's total star count. The tier chain checks the highest tier first and
		// unlocks at most one tier per call: meeting the Professional threshold while Classic is
		// locked unlocks Classic and skips the rest.
		int starNum = PlayerManager.Instance.Star;
		if (starNum >= GameData.unLockedStars[(int)EMapType.Professional] && PlayerManager.Instance.ClassicLocked) {
			PlayerManager.Instance.ClassicLocked = false;
	 	}else if (starNum >= GameData.unLockedStars[(int)EMapType.Club] && PlayerManager.Instance.ProfessionalLocked) {
			PlayerManager.Instance.ProfessionalLocked = false;
		}else if (starNum >= GameData.unLockedStars[(int)EMapType.Urban] && PlayerManager.Instance.ClubLocked) {
			PlayerManager.Instance.ClubLocked = false;
		}else if (starNum >= GameData.unLockedStars[(int)EMapType.Asphalt] && PlayerManager.Instance.UrbanLocked) {
			PlayerManager.Instance.UrbanLocked = false;
		}

		// Separately, every locked map whose star requirement is met is unlocked, and then the
		// current map list is refreshed.
		for (int i = 0; i < MapManager.Instance.mapList.Count; i++) {
			if (starNum >= MapManager.Instance.mapList[i].StarLocked && MapManager.Instance.mapList[i].Locked) {
				MapManager.Instance.mapList[i].Locked = false;
			}
		}
		MapManager.Instance.UpdateCurrentMapList();
	}

	public virtual void CalculateAndUpdateTime() {
		if (start) {
			millisecond += Time.deltaTime;
			// Carries at most one second per call, so a frame longer than a second leaves the rest
			// for later calls.
			if (millisecond >= 1.0f) {
				millisecond--;
				second++;
				if (second >= 60) {
					minute++;
					second = 0;
					PanelBase<GameInfoView>.Instance.txtMinute.text = minute.ToString(twoDigits) + timeSeparator;
					if (mapFirst) {
						PanelBase<GameInfoView>.Instance.txtBestMinute.text = minute.ToString(twoDigits) + timeSeparator;
					}
				}
				PanelBase<GameInfoView>.Instance.txtSecond.text = second.ToString(twoDigits) + timeSeparator;
				if (mapFirst) {
					PanelBase<GameInfoView>.Instance.txtBestSecond.text = second.ToString(twoDigits) + timeSeparator;
				}
			}
			txtUpdateTimer += Time.deltaTime;
			// Hundredths and speed text refresh only after more than 0.1 s has built up, so they
			// change at most about ten times a second.
			if (txtUpdateTimer > 0.1f) {
				PanelBase<GameInfoView>.Instance.txtMilliSecond.text =  ((int)(millisecond * 100)).ToString(twoDigits);
				if (mapFirst) {
					PanelBase<GameInfoView>.Instance.txtBestMilliSecond.text =  ((int)(millisecond * 100)).ToString(twoDigits);
				}
				txtUpdateTimer = 0.0f;
				PanelBase<GameInfoView>.Instance.txtCurrentSpeed.text = playerCarControll.CurrentSpeed.ToString(threeDigits);
			}
		}
	}

	public void PlayerUseFull() {
		if (useFull) {
			if (fullTime > 0) {
				// The camera shakes only in third-person view, with the rear-left wheel on the
				// ground, above speed 100. t reaches full strength after 0.5 s, and the shake
				// grows with the boost stage and with speed relative to max speed.
				if (playerCarControll.RearLeftWheelCollider.isGrounded && playerCarControll.CurrentSpeed > 100f) {
					if (RCC_Camera.Instance.cameraMode == RCC_Camera.CameraMode.TPS) {
						t += Time.deltaTime * 2f;
						t = Mathf.Clamp01(t);
						shakeAngles.x = Random.Range(-0.3f * decliningrate, 0.1f * decliningrate) * t;   
						RCC_Camera.Instance.cam.transform.localEulerAngles = shakeAngles * (playerCarControll.CurrentSpeed / playerCarControll.maxspeed);
					}
				}
				useFullTime += Time.deltaTime;
				useFullAllTime += Time.deltaTime;
				// Drain is 1.5 units per second at stage 1 and 3 at stage 2.
				fullTime -= Time.deltaTime * decliningrate * 1.5f;
				PanelBase<GameInfoView>.Instance.imgFuel.fillAmount = fullTime / CarManager.Instance.currentCar.CurrentFuel;
				RCC_Camera.Instance.maximumFOV = Mathf.Lerp (RCC_Camera.Instance.maximumFOV, cameraMaxFov, Time.deltaTime * 5);
				if (!PanelBase<GameInfoView>.Instance.txtFullTime.gameObject.activeSelf) {
					PanelBase<GameInfoView>.Instance.txtFullTime.gameObject.SetActive(true);
				}
				PanelBase<GameInfoView>.Instance.txtFullTime.text = useFullTime.ToString(oneDecimal);
			}else {
				// Fuel has run out: every boost change is undone and the stage returns to 0, using
				// the stats from CarManager and the RPM cached by InitPlayer.
				t = 0.0f;
				useFull = false;
				rbe.enabled = false;
				decliningrate = 0;
				playerCarControll.maxspeed = CarManager.Instance.currentCar.CurrentMaxSpeed;
				playerCarControll.engineTorque = CarManager.Instance.currentCar.CurrentAcc;
				playerCarControll.maxEngineRPM = maxEngineRPM;
				RCC_Camera.Instance.speedf = 150;
				playerCarControll.Flame1.SetActive(false);
				playerCarControll.Flame2.SetActive(false);
				useFullTime = 0;
				PanelBase<GameInfoView>.Instance.txtFullTime.gameObject.SetActive(false);
				playerCarControll.NOSSound.Stop();
			}
		}else {
			RCC_Camera.Instance.maximumFOV = Mathf.Lerp (RCC_Camera.Instance.maximumFOV, 60, Time.deltaTime * 5);
			// Without boost, drifting refills fuel by one unit per second while fuel is under 30.
			if (playerCarControll.driftingNow && fullTime < 30f) {
				fullTime += Time.deltaTime;
				txtSafeTimeUpdateTimer += Time.deltaTime;
				PanelBase<GameInfoView>.Instance.imgFuel.fillAmount = fullTime / CarManager.Instance.currentCar.CurrentFuel;
			}
		}
	}

	public void PlayerFly() {
		// Airtime counts only with all four wheels off the ground above speed 60. flyTime covers
		// one jump and resets on landing, while flyAllTime feeds the coin total.
		if (!playerCarControll.FrontLeftWheelCollider.isGrounded && !playerCarControll.FrontRightWheelCollider.isGrounded && !playerCarControll.RearLeftWheelCollider.isGrounded && !playerCarControll.RearRightWheelCollider.isGrounded && playerCarControll.CurrentSpeed > 60) {
			flyTime += Time.deltaTime;
			flyAllTime += Time.deltaTime;
			if (!PanelBase<GameInfoView>.Instance.txtFlyTime.gameObject.activeSelf) {
				PanelBase<GameInfoView>.Instance.txtFlyTime.gameObject.SetActive(true);
			}
			PanelBase<GameInfoView>.Instance.txtFlyTime.text = flyTime.ToString(oneDecimal);
		}else {
			flyTime = 0;
			if (PanelBase<GameInfoView>.Instance.txtFlyTime.gameObject.activeSelf) {
				PanelBase<GameInfoView>.Instance.txtFlyTime.gameObject.SetActive(false);
			}
		}
	}

	public void PlayerSafeDrive() {
		safeTimer += Time.deltaTime;
		// Once safeTimer passes 30 s, time spent above speed 50 counts as safe driving; this
		// method never resets safeTimer.
		if (safeTimer > 30f && playerCarControll.CurrentSpeed > 50) {
			safeTime += Time.deltaTime;
			safeAllTime += Time.deltaTime;
			if (!PanelBase<GameInfoView>.Instance.txtSafeTime.gameObject.activeSelf) {
				PanelBase<GameInfoView>.Instance.txtSafeTime.gameObject.SetActive(true);
			}
			txtSafeTimeUpdateTimer += Time.deltaTime;
			if (txtSafeTimeUpdateTimer > 0.1f) {
				txtSafeTimeUpdateTimer = 0f;
				PanelBase<GameInfoView>.Instance.txtSafeTime.text = safeTime.ToString(oneDecimal);
			}
		}
	}

	public void UseFullInGuide() {
		// Needs at least 2 fuel and uses no NOS items. Each press raises the stage by one, up to
		// stage 2, adding 20 max speed, 1000 RPM and 3000 torque. Later presses only replay the
		// sound and animation.
		if (fullTime < 2) {
			return;
		}
		PanelBase<GameInfoView>.Instance.full2Animation();
		useFull = true;
		if (SetManager.Instance.Blur && rbe.enabled == false) {
			rbe.enabled = true;
		}
		playerCarControll.NOSSound.volume = SetManager.Instance.SoundVolume;
		playerCarControll.NOSSound.Play();
		if (decliningrate == 0) {
			decliningrate ++;
			playerCarControll.maxspeed += 20;
			playerCarControll.maxEngineRPM += 1000;
			playerCarControll.engineTorque += 3000;
			playerCarControll.Flame2.SetActive(true);
			cameraMaxFov = 75f;
			RCC_Camera.Instance.speedf = 100;
			SoundManager.Instance.PlayAudio("Nos1");
		}else if (decliningrate == 1) {
			decliningrate ++;
			playerCarControll.maxspeed += 20;
			playerCarControll.maxEngineRPM += 1000;
			playerCarControll.engineTorque += 3000;
			playerCarControll.Flame1.SetActive(true);
			cameraMaxFov = 90;
			SoundManager.Instance.PlayAudio("Nos2");
		}
	}

	public void UseFullInGame(bool showGetNos, bool showfullAnimation) {
		// With no NOS items left and boost off, a press offers more items if showGetNos is set.
		if (PlayerManager.Instance.Nos < 1 && decliningrate == 0 && showGetNos) {
			PanelBase<PauseView>.Instance.ShowGetNos();
		}
		// A press goes on with at least 2 fuel or at least one NOS item.
		if (fullTime < 2 && PlayerManager.Instance.Nos < 1) {
			return;
		}
		if (decliningrate == 0) {
			if (showfullAnimation) {
				PanelBase<GameInfoView>.Instance.full2Animation();
			}
			useFull = true;
			if (SetManager.Instance.Blur && rbe.enabled == false) {
				rbe.enabled = true;
			}
			playerCarControll.NOSSound.volume = SetManager.Instance.SoundVolume;
			playerCarControll.NOSSound.Play();

			// Starting a boost spends a NOS item whenever one is owned, regardless of current
			// fuel, and refills fuel to full.
			if (PlayerManager.Instance.Nos >= 1) { 
				PlayerManager.Instance.Nos--;
				fullTime = CarManager.Instance.currentCar.CurrentFuel;
			}
			PanelBase<GameInfoView>.Instance.txtNos.text = "X" + PlayerManager.Instance.Nos;

			decliningrate ++;
			playerCarControll.maxspeed += 20;
			playerCarControll.maxEngineRPM += 1000;
			playerCarControll.engineTorque += 3000;
			playerCarControll.Flame2.SetActive(true);
			cameraMaxFov = 75f;
			RCC_Camera.Instance.speedf = 100;
			SoundManager.Instance.PlayAudio("Nos1");
		}else if (decliningrate == 1) {
			playerCarControll.NOSSound.volume = SetManager.Instance.SoundVolume;
			playerCarControll.NOSSound.Play();
			decliningrate ++;
			playerCarControll.maxspeed += 20;
			playerCarControll.maxEngineRPM += 1000;
			playerCarControll.engineTorque += 3000;
			playerCarControll.Flame1.SetActive(true);
			cameraMaxFov = 90;
			SoundManager.Instance.PlayAudio("Nos2");
		}
	}

	public void CheckDir() {
		// Facing more than 130 degrees away from the expected direction counts as wrong way. After
		// 2 s the warning shows, and after more than 2 s more the car is put back through RestPos.
		// Turning back at any point clears the timers and the warning.
		if (Vector3.Angle(playerAICarControll.currentDir, playerAICarControll.transform.forward) > 130) {
			checkDirTime += Time.deltaTime;
		}else {
			checkDirTime = 0;
			nixingTimer = 0;
			if (nixing) {
				PanelBase<GameInfoView>.Instance.HideNiXing();
			}
			nixing = false;
		}
		if (checkDirTime >= 2 && !nixing) {
			nixing = true;
			PanelBase<GameInfoView>.Instance.ShowNiXing();
			checkDirTime = 0;
		}
		if (nixing) {
			nixingTimer += Time.deltaTime;
			if (nixingTimer > 2) {
				playerAICarControll.RestPos();
				nixing = false;
				nixingTimer = 0;
				checkDirTime = 0;
				PanelBase<GameInfoView>.Instance.HideNiXing();
			}
		}
	}
}
