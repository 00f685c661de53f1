// Stand-in for the car asset's camera rig: follows the player's car (no rendering).
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, FPS, WHEEL }

    public static RCC_Camera Instance;

    public Camera cam;
    public Transform playerCar;
    public CameraMode cameraMode;
    public float maximumFOV = 60;
    public float speedf = 150;

    void Awake()
    {
        Instance = this;
    }

    public void GetPlayerCar()
    {
        Follow();
    }

    void LateUpdate()
    {
        if (playerCar)
        {
            Follow();
        }
    }

    /// <summary>Places the rig behind and above the car, looking the way it faces.</summary>
    void Follow()
    {
        transform.position = playerCar.position - playerCar.forward * 6f + Vector3.up * 2f;
        transform.rotation = playerCar.rotation;
    }

    public void ChangeCamera()
    {
        cameraMode = (CameraMode)(((int)cameraMode + 1) % 3);
    }
}
