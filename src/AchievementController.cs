using UnityEngine;

/// <summary>
/// Reports one-time achievements for level-ups, coin totals and vehicle purchases. A PlayerPrefs
/// flag per id, set once a report succeeds, stops any later report of that id on this device.
/// </summary>
public class AchievementController : MonoBehaviour
{
    private int _coinsTotal;
    
    private void OnEnable()
    {
        GameEvents.OnVehicleBought += VehicleBought;
	    GameEvents.OnCoinBalanceChanged += CoinBalanceChanged;
        UserLevelEvents.OnLevelUp += LevelUp;
    }
    
    private void OnDisable()
    {
        GameEvents.OnVehicleBought -= VehicleBought;
	    GameEvents.OnCoinBalanceChanged -= CoinBalanceChanged;
        UserLevelEvents.OnLevelUp -= LevelUp;
    }

    void Awake()
    {
      _coinsTotal  = PlayerPrefs.GetInt("CoinsTotal", 0);
    }
    
    void LevelUp(int level)
    {
        string id = string.Empty;
        // Levels other than 2 to 5 leave id empty, so nothing is reported.
        if(level == 2)
        {
            id = "YOUR_ACHIEVEMENT_ID_REACHED_LEVEL_2";
        }
        else if(level == 3)
        {
            id = "YOUR_ACHIEVEMENT_ID_REACHED_LEVEL_3";
        }
        else if(level == 4)
        {
            id = "YOUR_ACHIEVEMENT_ID_REACHED_LEVEL_4";
        }
        else if(level == 5)
        {
            id = "YOUR_ACHIEVEMENT_ID_REACHED_LEVEL_5";
        }
        if(!string.IsNullOrEmpty(id))
        {
           SeeIfGiveAchiev(id); 
        }
    }
    
    void CoinBalanceChanged(int amount)
    {
        string id = string.Empty;
        _coinsTotal += amount;
        PlayerPrefs.SetInt("CoinsTotal", _coinsTotal);
        // Only the highest threshold reached is checked. A total jumping from 9,000 to 26,000
        // reports only the 25K id, not the 10K one.
        if(_coinsTotal >=50000)
        {
            id = "YOUR_ACHIEVEMENT_ID_EARN_50K_COINS";
        }
        else if(_coinsTotal >=25000)
        {
            id = "YOUR_ACHIEVEMENT_ID_EARN_25K_COINS";
        }
        else if(_coinsTotal >=10000)
        {
            id = "YOUR_ACHIEVEMENT_ID_EARN_10K_COINS";
        }
        
        if(!string.IsNullOrEmpty(id))
        {
           SeeIfGiveAchiev(id); 
        }
    }
    
    void VehicleBought(MissionType type)
    {
        string id = string.Empty;
        if(type == MissionType.LOADER)
        {
            id = "YOUR_ACHIEVEMENT_ID_LOADER";
        }
        else if(type == MissionType.MIXER)
        {
           id = "YOUR_ACHIEVEMENT_ID_MIXER";
        }
        
        if(!string.IsNullOrEmpty(id))
        {
           SeeIfGiveAchiev(id); 
        }
    }
    
    void SeeIfGiveAchiev(string key)
    {
        Debug.Log(key);
        // If the user is not signed in, no flag is stored, so the next qualifying event tries
        // again.
        if(Social.localUser.authenticated)
        {
            string prefsKey = "Achiev"+key;
            if(PlayerPrefs.GetInt(prefsKey, 0) == 0)
            {
	            // The flag is stored only once the report succeeds, so a failed report is tried again
	            // on the next event for this id.
	            Social.ReportProgress(key, 100.0f, (bool success) => {
                    if(success)
                        PlayerPrefs.SetInt(prefsKey, 1);
                });
	        }
	    }
    }
}
