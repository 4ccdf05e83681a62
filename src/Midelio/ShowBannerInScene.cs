/*
 * Requests a banner ad when the object starts, when it is clicked, and each time the banner view
 * reports a loaded banner. Disabling the object stops listening for loads and destroys the banner.
 */
using System.Collections;
using UnityEngine;
using Midelio;

namespace Midelio
{
    public class ShowBannerInScene : MonoBehaviour
    {
        private void Start()
        {
            Show();
        }

        private void OnClick()
        {
            Show();
        }

        private IEnumerator ShowAfterBannerIsLoaded()
        {
            while (!BFBannerView.IsBannerLoaded)
            {
                Debug.LogError("Waiting for banner");
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForSeconds(2);
            Debug.LogError("Banner received, showing");
            Show();
        }

        private void Show()
        {
            BFEventsAdvertising.ShowAd(AdvertisingManager.AdType.BANNER);
        }

        private void OnDisable()
        {
            // Unsubscribe before destroying the banner, so that a later load event no longer calls
            // Show on this disabled object.
            BFBannerView.OnHandleBannerLoaded -= Show;
            BFEventsAdvertising.DestroyBanner();
        }

        private void OnEnable()
        {
            // This pairs with the removal in OnDisable, so each enable adds one handler and
            // re-enabling does not stack duplicates.
            BFBannerView.OnHandleBannerLoaded += Show;
        }
    }
}
