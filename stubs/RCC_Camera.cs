// Stand-in for the car asset's camera rig: keeps the player's car and the camera mode (no rendering).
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

    /// <summary>Takes playerCar as the car to follow; without rendering there is nothing to move.</summary>
    public void GetPlayerCar()
    {
    }

    public void ChangeCamera()
    {
        cameraMode = (CameraMode)(((int)cameraMode + 1) % 3);
    }
}
