/*
 * Shows a finished mission's score and passes that score to the coin-balance event.
 */
using UnityEngine;

public class ContractCompletedPanel : MonoBehaviour {

    public UILabel ScoreLabel;

    public void SetUpPanel(MissionDTO dto){
        GameEvents.OnCoinBalanceChanged.Invoke (dto.Score);
        ScoreLabel.text = dto.Score.ToString();
    }

}
