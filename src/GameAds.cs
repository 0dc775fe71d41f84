using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameAds : MainClass
{
    #region Ad Types
    public const int AD_DEFAULT = 0;
    public const int AD_MONEY = 1;
    public const int AD_CONTINUE_AFTER_LOSE = 2;
    #endregion

    #region Ad Ids
    public static string AD_ID_DEFAULT = "video";
    public static string AD_ID_REWARD = "rewardedVideo";
    #endregion

    #region Ad Errors
    public static string AD_ERROR_NOT_INITIALIZED = "ad_error_not_initialized";
    public static string AD_ERROR_NOT_READY = "ad_error_not_ready";
    public static string AD_ERROR_NOT_LOADED = "ad_error_not_loaded";
    #endregion

    #region Delegates
    public delegate void adDelegate(int id);
    public delegate void adErrorDelegate(int id, string type);
    #endregion

    #region events
    public event adDelegate adShowedEvent;
    public event adDelegate adSkippedEvent;
    public event adErrorDelegate adErrorEvent;
    #endregion

    #region ids
    [SerializeField]
    private string iosGameId;
    [SerializeField]
    private string androidGameId;
    [SerializeField]
    private bool enableTestMode;
    #endregion

    private string gameId;
    private static bool _created;
    private static GameAds _instance;

    private int currentId = -1;

    public static bool initialized
    {
        get { return Advertisement.isInitialized; }
    }

    public static GameAds instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        if (_created)
        {
            Destroy(gameObject);
            return;
        }

        base.Awake();
        _created = true;
        _instance = this;
        gameId = null;
#if UNITY_IOS
        gameId = iosGameId;
#elif UNITY_ANDROID
	 gameId = androidGameId;
#endif
        init();
    }

    void init()
    {
        if (string.IsNullOrEmpty(gameId) || !Advertisement.isSupported || initialized) return;

        Debug.Log(String.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId,
            (enableTestMode ? "enabled" : "disabled")));
        Advertisement.Initialize(gameId, enableTestMode);
    }

    public void show(int type)
    {
        if (!initialized)
        {
            init();
            dispatchEvent(adErrorEvent, type, AD_ERROR_NOT_INITIALIZED);
            return;
        }

        currentId = type;
        switch (type)
        {
            case AD_DEFAULT:
                showAd(AD_ID_DEFAULT);
                break;
            case AD_MONEY:
                showAd(AD_ID_REWARD);
                break;
            case AD_CONTINUE_AFTER_LOSE:
                showAd(AD_ID_REWARD);
                break;
            default:
                showAd(AD_ID_REWARD);
                break;
        }
    }
    public bool checkReady(string id)
    {
        return Advertisement.IsReady(id);
    }

    private void showAd(string id)
    {
        if (!checkReady(id))
        {
            dispatchEvent(adErrorEvent, currentId, AD_ERROR_NOT_READY);
            return;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = resultCallback;
        Advertisement.Show(id, options);
    }

    private void resultCallback(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                dispatchEvent(adShowedEvent, currentId);
                break;
            case ShowResult.Skipped:
                dispatchEvent(adSkippedEvent, currentId);
                break;
            case ShowResult.Failed:
                dispatchEvent(adErrorEvent, currentId, AD_ERROR_NOT_LOADED);
                break;
        }
    }

    private void dispatchEvent(adDelegate e, int id)
    {
        if (e != null)
        {
            e(id);
        }
    }

    private void dispatchEvent(adErrorDelegate e, int id, string type)
    {
        if (e != null)
        {
            e(id, type);
        }
    }

    public void setFreeMoney()
    {
        model.dateMoney = System.DateTime.Now.ToBinary();
        model.save();
    }

    public void setFreeContinue()
    {
        model.dateContinue = System.DateTime.Now.ToBinary();
        model.save();
    }

    public void setAdShowed()
    {
        model.dateAdShowed = System.DateTime.Now.ToBinary();
        model.save();
    }
}
