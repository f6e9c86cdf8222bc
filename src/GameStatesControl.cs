using UnityEngine;

public class GameStatesControl : MonoBehaviour
{
    public enum GameState
    {
        menu,
        playing,
        win,
        pause,
        gameover
    }

    public static GameStatesControl Instance;
    public GameState gameState;
    // Taps on the free-gem button during its cooldown.
    public int countGemClick;

    private void Awake()
    {
        Instance = this;
    }
}
