/*
 * Awake publishes the latest instance as Instance, the path to the main menu.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public MainMenu mainMenu;

    void Awake()
    {
        Instance = this;
    }
}
