/*
 * Keeps an NGUI button in step with reward-video availability. The button is enabled when a reward
 * video is reported available and disabled once it is clicked.
 */
using Midelio;
using UnityEngine;

public class ShowRewardVideo : MonoBehaviour
{
    public UIButton NGUI_Button;

    void OnEnable()
    {
        BFEventsAdvertising.OnVideoRewardAvailable += VideoAvailable;
    }

    void OnDisable()
    {
        BFEventsAdvertising.OnVideoRewardAvailable -= VideoAvailable;
    }

    void VideoAvailable()
    {
        NGUI_Button.isEnabled = true;
    }

    void OnClick()
    {
        BFEventsAdvertising.ShowAd(AdvertisingManager.AdType.REWARD_VIDEO);
        // Disabling the button right after the request blocks repeat clicks until the next
        // availability event enables it again.
        NGUI_Button.isEnabled = false;
    }
}
