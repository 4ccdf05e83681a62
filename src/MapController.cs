using System;
using UnityEngine;

/// <summary>
/// Keeps a single mission button on the map and moves to the next mission after a win.
/// </summary>
public class MapController : MonoBehaviour
{
    public GameObject[] SpawnPoints;
    public GameObject MissionParent;
    public GameObject MissionPrefab;
    public MissionDTO[] FirstMissions;
    public GameObject ContractWonPanel;
    bool isLoading;
    
    private int _missionNumber;
    private int _userLevel;
    
    void Awake()
    {
        // Restores normal time when the map loads, whatever scale the previous scene left.
        Time.timeScale = 1;
        _missionNumber = PlayerPrefs.GetInt("LastMissionNumber", 0);
    }

    void Start ()
    {
        // The steamroller is always owned. The key uses the same "Vehicle"+enum-name form that
        // BuyEquipmentController reads.
        PlayerPrefs.SetInt("Vehicle"+MissionType.STEAMROLLER, 1);
        GenerateMission();
    }

    void OnEnable()
    {
        // Fires on every map load that carries a config. Only won missions advance, so after a
        // loss the current button stays.
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent += CompleteMission;
    }
    
    private void OnDisable()
    {
        GeneralEventSystem.OnLevelFinishedLoadingWithConfigEvent -= CompleteMission;
    }
    
    public void CompleteMission(ISceneDTO dto)
    {
        MissionDTO l_dto = (MissionDTO) dto;
        // if the mission is won
        if(l_dto.LevelWon)
        {
            // get the mission button
            Transform missionObject = MissionParent.transform.GetChild(0);
            
            // instantiate the contract won window
            GameObject wonPanel = NGUITools.AddChild(transform.parent.gameObject, ContractWonPanel);
            //let it know which mission was won and give it all the info that it needs
            ContractCompletedPanel panelScript = wonPanel.GetComponent<ContractCompletedPanel>();
            panelScript.SetUpPanel(l_dto);
            
            // destroy the old mission button so the new one can be instantiated
            NGUITools.Destroy(missionObject);
            
            // The new number is saved before the next button is built, so progress survives a
            // restart.
            _missionNumber ++;
            PlayerPrefs.SetInt("LastMissionNumber", _missionNumber);
            GenerateMission();
        }
    }
    
    public void GenerateMission()
    {
        // instantiate new mission button
        GameObject newButton = NGUITools.AddChild(MissionParent, MissionPrefab);
        MissionButton buttonScript = newButton.GetComponent<MissionButton>();
        //assign it it's mission number, used to set up the rest of the dto
        buttonScript.Dto.LevelNumber = _missionNumber;
        // For missions within FirstMissions, the Dto is replaced below and its LevelNumber comes
        // from the array entry. Past the array, the button keeps only LevelNumber and its prefab
        // position.
        if(_missionNumber<FirstMissions.Length)
        {
            ConfigureMissionFromArray(buttonScript);
            // force position
            buttonScript.Dto.SpawnPosition = GetSpawnPosition();
            newButton.transform.position =SpawnPoints[buttonScript.Dto.SpawnPosition].transform.position;
        }
    }
    
    void ConfigureMissionFromArray(MissionButton button)
    {
        button.Dto = FirstMissions[_missionNumber];
    }
    
    int GetSpawnPosition()
    {
        // The int overload excludes the upper bound, so the result is a valid index into
        // SpawnPoints.
        return UnityEngine.Random.Range(0, SpawnPoints.Length);
    }
    
}
