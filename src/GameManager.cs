/*
 * Awake registers this object as the shared Instance, starts localization, and picks up the
 * AudioManager beside it and the saved GameData.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public AudioManager audioManager;
    public GameData gameData;

    private void Awake()
    {
        GameManager.Instance = this;
        LiteLocalization.Init();
        this.audioManager = base.GetComponent<AudioManager>();
        this.gameData = GameData.Load();
    }
}
