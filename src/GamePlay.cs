/*
 * Entry point of a race scene. Awake publishes the static Instance. Start creates a GameControll
 * from the guide flag and the current map's mode, hands it to GameMgr, starts it with the level's
 * routes and spawn points, sets up the player and maps, and then calls GameMgr.GameStart. Update
 * forwards every frame to GameMgr, while LateUpdate reaches the controller only once its start
 * flag is set.
 */
using UnityEngine;

/// <summary>
/// Start of a race scene: builds the mode's controller and drives it each frame.
/// </summary>
public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;

    public Level currentLevel;
    public RCC_AIWaypointsContainer rankWay;
    public bool isGuide;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        GameControll gc = GameControll.CreateControl(isGuide, MapManager.Instance.currentMap.gameMode);
        GameMgr.Instance.gameControll = gc;
        gc.GameStart(currentLevel.routes, currentLevel.spawnPoints);
        gc.InitPlayer();
        gc.LoadMaps();
        GameMgr.Instance.GameStart();
    }

    private void Update()
    {
        GameMgr.Instance.GameUpdate();
    }

    private void LateUpdate()
    {
        if (GameMgr.Instance.gameControll.start)
        {
            GameMgr.Instance.gameControll.LateUpdate();
        }
    }
}
