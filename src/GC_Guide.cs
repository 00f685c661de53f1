/*
 * Runs the tutorial drive. It spawns only the player's car, with no AI rivals, and starts the fuel
 * gauge empty. After the racing start it hands over to a control-selection screen. Fuel pickups
 * fill the gauge at 30 percent strength, and the first time the gauge is full a hint for the boost
 * button appears once. Finishing always gives three stars, records no best time and marks the
 * tutorial as done.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GC_Guide : GameControll {
	/// <summary>
	/// Set once the gauge first reaches its cap, so the boost-button hint appears only once per
	/// instance.
	/// </summary>
	private bool isFirstAddFullMax;
	
	public GC_Guide() {

	}

	/// <summary>
	/// Replaces the base setup without calling it, so the play count is not raised. cars holds only
	/// the player's AI controller, which the rank code still needs.
	/// </summary>
	public override void GameStart(RCC_AIWaypointsContainer[] points, Transform[] aiSpawnPoint) {
		PlayerAiWay = points[0];
		cars = new List<RCC_AICarController>();
		GameObject go = GameObject.Instantiate(GameContext.gameContext.prefabs[CarManager.Instance.currentCar.id].gameObject, GamePlay.Instance.currentLevel.playerSpawnPoint.position, GamePlay.Instance.currentLevel.playerSpawnPoint.rotation);
		playerCarControll = go.GetComponent<RCC_CarControllerV3>();
		playerAICarControll = go.GetComponent<RCC_AICarController>();
		playerAICarControll.waypointsContainer = points[0];
		playerAICarControll.currentRankWaypoint = GamePlay.Instance.currentLevel.currentRankWayPoint;
		playerAICarControll.SetRankWayPoint(GamePlay.Instance.rankWay, GamePlay.Instance.currentLevel.isForward, GamePlay.Instance.currentLevel.startRank, GamePlay.Instance.currentLevel.endRank, GamePlay.Instance.currentLevel.startRank, GamePlay.Instance.currentLevel.currentRankWayPoint, GamePlay.Instance.currentLevel.lapOutStart);
		cars.Add(playerAICarControll);
		playerCarControll.enabled = false;
		playerCarControll.rigid.isKinematic = false;
		rbe = RCC_Camera.Instance.cam.GetComponent<RadialBlurEffect2>();
	}

	public override void LoadMaps() {
		PoolManager.Instance.InitAllPool();
		ResManager.Instance.UnLoadAll();
		PanelBase<PauseView>.Instance.SetCamera();
		InputSystem.Instance.carController = playerCarControll;
		RCC_Camera.Instance.playerCar = playerCarControll.transform;
		RCC_Camera.Instance.GetPlayerCar();
		// The gauge starts empty here, unlike InitPlayer's full tank, so the player must collect
		// fuel before the boost hint can appear.
		fullTime = 0;
		PanelBase<GameInfoView>.Instance.imgFuel.fillAmount = fullTime / CarManager.Instance.currentCar.CurrentFuel;
		PanelBase<GameView>.Instance.InitInGuideScene();
	}

	public override void GameRacing() {
		base.GameRacing();
		PanelBase<GameView>.Instance.Hide();
		PanelBase<GuideView>.Instance.ShowSelectControll();
	}

	/// <summary>
	/// Follows the base ending but leaves out the best-time update and the next-waypoint setup. The
	/// player car is still switched to AI driving.
	/// </summary>
	public override void GameOver() {
		CalcuCarsDisAndRank();
		CalculateStar(playerAICarControll.rank);
		CalculateCoins();
		start = false;
		playerCarControll.AIController = true;
		playerCarControll.GetComponent<RCC_AICarController>().enabled = true;
		PanelBase<GameInfoView>.Instance.UIGameObject.SetActive(false);
		PanelBase<GameView>.Instance.Hide();
		InputSystem.Instance.enabled = false;
		PlayerManager.Instance.GuideEd = true;
	}

	/// <summary>
	/// Always three stars, and StarChange is not called, so the tutorial unlocks no tiers or maps.
	/// </summary>
	protected override void CalculateStar(int rank) {
		star = 3;
	}

	public override void AddFull(int ft) {
		// The cast truncates: ft 10 gives 3, while ft 3 gives 0 because 0.9 is cut to 0.
		ft = (int)(ft * 0.3f);
		fullTime += ft;
		if (fullTime > CarManager.Instance.currentCar.CurrentFuel) {
			fullTime = CarManager.Instance.currentCar.CurrentFuel;
			if (!isFirstAddFullMax) {
				PanelBase<GameView>.Instance.InitFullGuideScene();
				PanelBase<GuideView>.Instance.ShowHintForBtnFull();
				isFirstAddFullMax = true;
			}
		}
		PanelBase<GameInfoView>.Instance.imgFuel.fillAmount = fullTime / CarManager.Instance.currentCar.CurrentFuel;
	}
}
