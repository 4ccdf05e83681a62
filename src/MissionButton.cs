/*
 * On click, loads Level1 with its mission and reports a one-based level number.
 */
using UnityEngine;
using Midelio;


public class MissionButton : MonoBehaviour
{

    public MissionDTO Dto;


    public int LevelNumber{
        get{
            // With no mission this gives 0; a LevelNumber of 0 gives 1.
            if (Dto != null) {
                return Dto.LevelNumber+1;
            }
            return 0;
        }
    }

    void OnClick(){

        Singleton<GeneralEventSystem>.Instance.LoadLevelWithConfig(
            "Level1",
            Dto
        );
    }
}
