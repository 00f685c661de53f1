using UnityEngine;

/// <summary>
/// Race-scene input: holds the player's car and shows the chosen control layout.
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem Instance;

    public RCC_CarControllerV3 carController;
    public GameObject[] controllers;

    private void Awake()
    {
        Instance = this;
    }

    public void SwitchController(int i)
    {
        for (int j = 0; j < controllers.Length; j++)
        {
            controllers[j].SetActive(j == i);
        }
    }
}
