using System;

/// <summary>
/// The config a scene is loaded with through GeneralEventSystem.LoadLevelWithConfig.
/// </summary>
public interface ISceneDTO
{
}

[Serializable]
public class MissionDTO : ISceneDTO
{
    public int LevelNumber;
    public int SpawnPosition;
    public int Score;
    public bool LevelWon;
}
