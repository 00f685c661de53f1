using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On MapView's Load object: loads the current track's race scene when shown.
/// </summary>
public class SceneLoader : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene(PanelBase<MapView>.Instance.sceneName[MapManager.Instance.currentMap.sceneId]);
    }
}
