/*
 * Runs one mission scene. When the scene loads with its MissionDTO, it spawns the matching level
 * prefab and the Loader machine and aims the free-look camera at the machine. While not paused, a
 * coroutine counts elapsed time into TimeLabel. Whichever comes first, objective completion or
 * timer expiry, sets _gameOver. A win scores the elapsed time and raises LevelCompleted, while
 * expiry returns to the menu with the same DTO.
 */
using UnityStandardAssets.Cameras;
using UnityEngine;
using Midelio;
using System.Collections;

public class GameController : Singleton<GameController>
{
    public GameObject Cameras;
    public GameObject NGUI_Cam;
    public GameObject Loader;
    public GameObject[] Levels;
    private FreeLookCam _freeCam;
    private Transform _pivot;
    
    /// <summary>
    /// Set from the loaded scene config, filled in by LevelWon and passed along with the menu load
    /// in BackToMenu.
    /// </summary>
    public MissionDTO _dto;
    
    public string TimeLabel;
    private int secsElapsed;
    private int minsElapsed;
    
    private bool paused;
    private bool _gameOver;
    private bool hitsomething;
    
    // Use this for initialization
    void Start()
    {
        _freeCam = Cameras.GetComponent<FreeLookCam>();
        _pivot = Cameras.transform.GetChild(0);
        StartCoroutine("StartTimer");
    }
    
    /// <summary>
    /// The first tick runs before any wait, so the label reads 00:01 right away. The loop ends on
    /// the first tick after paused is set; GameResumed starts it again.
    /// </summary>
    private IEnumerator StartTimer() {
          while(!paused) {
            secsElapsed ++;
            if(secsElapsed == 60)
            {
                secsElapsed = 0;
                minsElapsed ++;
            }
            // Pads each part to two digits, so 3 minutes 7 seconds gives 03:07.
            string min = (minsElapsed > 9) ? minsElapsed.ToString() : "0"+minsElapsed.ToString();
            string sec = (secsElapsed > 9) ? secsElapsed.ToString() : "0"+secsElapsed.ToString();
            TimeLabel = string.Format("{0}:{1}", min, sec);
            yield return new WaitForSeconds(1f);
        }
    }
    
    void GamePaused()
    {
        paused = true;
    }
    
    void GameResumed()
    {
        paused = false;
        // The loop has ended or ends at its next tick, so it starts again unless the mission is over.
        StopCoroutine("StartTimer");
        if(!_gameOver)
        {
            StartCoroutine("StartTimer");
        }
    }
    
    void OnEnable()
    {
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent += LevelLoaded;
        GameEvents.OnObjectiveCompleted += LevelWon;
        GameEvents.OnTimerOver += GameOver;
        GameEvents.OnPause += GamePaused;
        GameEvents.OnResume += GameResumed;
        GameEvents.OnHitObstacle += HitObstacle;
	}
    
    private void OnDisable()
    {
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent -= LevelLoaded;
        GameEvents.OnObjectiveCompleted -= LevelWon;
        GameEvents.OnTimerOver -= GameOver;
        GameEvents.OnPause -= GamePaused;
        GameEvents.OnResume -= GameResumed;
        GameEvents.OnHitObstacle -= HitObstacle;
     }
     
     void HitObstacle()
     {
         // Hits after the mission has ended do not cost the no-hit bonus.
         if(!_gameOver)
         {
             hitsomething = true;
         }
     }
     
    void LevelWon()
    {
        if(!_gameOver)
        {
            _gameOver = true;
            _dto.LevelWon = true;
            // For example, 12 seconds falls in the under-15 band for 750, which doubles to 1500 if
            // no obstacle was hit; 30 seconds or more scores 0.
            int l_timeSpent = minsElapsed*60 + secsElapsed;
            Debug.Log(l_timeSpent);
            if(l_timeSpent < 10)
            {
                _dto.Score = 1000;
            }
            else if(l_timeSpent < 15)
            {
                _dto.Score = 750;
            }
            else if(l_timeSpent < 25)
            {
                _dto.Score = 500;
            }
            else if(l_timeSpent < 30)
            {
                _dto.Score = 250;
            }
            else
            {
                _dto.Score = 0;
            }
            if(!hitsomething)
            {
                _dto.Score*=2;
            }
            // Stops the timer at its next tick, so the time no longer advances after a win.
            paused = true;
            GameEvents.LevelCompleted(_dto);
        }
    }
    
    void GameOver()
    {
        if(!_gameOver)
        {
            _gameOver = true;
            paused = true;
            // Unlike a win, a timeout goes straight to the menu without raising LevelCompleted.
            BackToMenu();
        }
    }
    
    void LevelLoaded(ISceneDTO sceneDto)
    {
        // The config must be a MissionDTO and LevelNumber must be a valid index into Levels, or
        // this throws.
        _dto = (MissionDTO)sceneDto;
        Instantiate(Levels[_dto.LevelNumber]);
        InstantiateNeededMachine();
    }
    
    void InstantiateNeededMachine()
    {
        GameObject L_Loader = Instantiate(Loader, new Vector3(-27, 0, 27), Quaternion.identity) as GameObject;
        L_Loader.transform.rotation = Quaternion.Euler(new Vector3(0, 140, 0));
        // Places the camera pivot behind and above the target before the camera rigs are switched
        // on.
        _pivot.transform.localPosition = new Vector3(0, 2.9f, -5.72f);
        _freeCam.SetTarget(L_Loader.transform);
        Cameras.SetActive(true);
        NGUI_Cam.SetActive(true);
    }

    public void BackToMenu()
    {
         Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig("Menu", _dto);
    }
}
