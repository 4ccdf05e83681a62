using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Midelio;

/// <summary>
/// Loads scenes, and hands a config to the scene that is loaded with one.
/// </summary>
public class GeneralEventSystem : Singleton<GeneralEventSystem>
{
    public static event Action<ISceneDTO> OnLevelFinishedLoadingWithConfigEvent;

    public void LoadLevel(string name)
    {
        SceneManager.LoadScene(name);
    }

    public void LoadLevelWithConfig(string name, ISceneDTO dto)
    {
        SceneManager.LoadScene(name);
        StartCoroutine(RaiseLevelFinishedLoading(dto));
    }

    private IEnumerator RaiseLevelFinishedLoading(ISceneDTO dto)
    {
        // The scene loads at the start of the next frame; by the end of that frame its Start calls have
        // run, so the handlers find what they prepare.
        yield return null;
        if (OnLevelFinishedLoadingWithConfigEvent != null)
            OnLevelFinishedLoadingWithConfigEvent(dto);
    }
}
