/*
 * Stores the volumes as JSON in gamedata.json in the working directory. Load gives the defaults of
 * 1 when the file is missing, and Save rewrites the whole file.
 */
using System.IO;
using System.Text.Json;

public class GameData
{
    private const string FILE = "gamedata.json";
    public GameData.Data data = new GameData.Data();

    public static GameData Load()
    {
        GameData gameData = new GameData();
        if (File.Exists(GameData.FILE))
        {
            gameData.data = JsonSerializer.Deserialize<GameData.Data>(File.ReadAllText(GameData.FILE));
        }
        return gameData;
    }

    /// <summary>
    /// The flag changes nothing.
    /// </summary>
    public void Save(bool flag)
    {
        File.WriteAllText(GameData.FILE, JsonSerializer.Serialize(this.data));
    }

    public class Data
    {
        /// <summary>
        /// These are properties rather than fields because System.Text.Json skips public fields by
        /// default.
        /// </summary>
        public float musicVolume { get; set; } = 1f;
        public float soundVolume { get; set; } = 1f;
    }
}
