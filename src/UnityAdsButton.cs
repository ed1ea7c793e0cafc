/*
 * Ties a UI Button to Unity Ads: Start initializes the SDK when supported and makes a click call
 * ShowAdPlacement, Update keeps the button clickable only while an ad is ready, and the result
 * callback just logs whether the video finished, was skipped or failed.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Ensures the Button that Start fetches with GetComponent is present on this object.
/// </summary>
[RequireComponent(typeof(Button))]
public class UnityAdsButton : MonoBehaviour
{
    public string zoneId;

    private Button _button;

    void Start()
    {
        if (Advertisement.isSupported) { 
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false); 
        }
        _button = GetComponent<Button>();
        if (_button) { _button.onClick.AddListener(() => { ShowAdPlacement(); }); }
    }

    void Update()
    {
        // Map the placement to the button state
        if (_button)
        {
            // Turns an empty inspector value into null every frame, so a later ShowAdPlacement
            // sees the same normalized id.
            if (String.IsNullOrEmpty(zoneId))
            {
                zoneId = null;
            }
            _button.interactable = Advertisement.IsReady();
        }
    }

    public void ShowAdPlacement()
    {
        // If not set, the id will be null and the default
        // placement will be used
        if (String.IsNullOrEmpty(zoneId))
        {
            zoneId = null;     
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(zoneId, options);
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Video completed. Offer a reward to the player.");
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }
}
