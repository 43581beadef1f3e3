/*
 * Runs the game's main menu. It reveals the menu buttons in a staggered order, plays or silences
 * music from a saved flag, and sends taps to scene loads, reward panels and two store pages. Coins
 * come from three places: a once-a-day gift, a rewarded Tapsell video that the ad server must
 * confirm, and a one-time bonus for opening the comment page. Each of these reloads the SaveSystem
 * values, adds to index 2 and saves them back. Once per calendar day, when online, it posts the
 * device id to the game server and applies the flags it returns. Timed UI steps run through two
 * coroutines keyed by small integer codes, and Escape closes whichever panel its check order finds
 * open first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SecPlayerPrefs;
using TapsellSDK;
using TapsellSimpleJSON;
using GameAnalyticsSDK;

public class intheogm : MonoBehaviour
{
    /// <summary>
    /// Addressed by index. showButtons reveals 0, 1, 2 and 4. The parent of 5, and 6 itself, are
    /// panels that loas closes. The parent of 7 is a status panel that shows one child per message.
    /// 8 carries the shine animation. 9 is shown by a server flag and hidden by nog.
    /// </summary>
    public Image[] btns;
    /// <summary>
    /// djokcn writes one message here while an ad loads, and the panel-closing methods write
    /// another one back.
    /// </summary>
    public Text note;
    /// <summary>
    /// Loaded once in Start. Only openDaily reads it, and only indices 0 and 1.
    /// </summary>
    int[] levelInfo;
    /// <summary>
    /// Addressed by index. 4 is the overlay shown with "dokfa" before scene loads. 7 stays up
    /// during the daily fetch. While 10 is active, lkmm and nlv detour through panel 11. 12 covers
    /// the screen while a rewarded ad is pending.
    /// </summary>
    public Transform[] erv;
    /// <summary>
    /// Set when an online launch sees a new calendar day, or when the server flag asks for it.
    /// ondia clears it, so the gift pays once until it is set again.
    /// </summary>
    bool dailyGiftAvailable;
    /// <summary>
    /// Records which button opened panel 11, so that unjma(false) later resumes the daily path
    /// (nlv) or the scene path (lkmm).
    /// </summary>
    bool isDaily;
    /// <summary>
    /// Used as the repeat period for randomizeShine. Start schedules the first call after 3
    /// seconds, and that call replaces the value with 4 to 10 seconds and reschedules before any
    /// second firing, so 0.3 never passes between two shines.
    /// </summary>
    float shineInterval = 0.3f;
    string tapsellKey = "YOUR_TAPSELL_APP_KEY";
    /// <summary>
    /// Overwritten with the Android secure id on Android. Other platforms send this initial value
    /// in both server posts.
    /// </summary>
    string deviceId = "aabbccdd";
    /// <summary>
    /// Hides the transition overlay 0.45 seconds into the scene, once its fade has had time to
    /// play.
    /// </summary>
    IEnumerator hideFadeDelayed()
    {
        yield return new WaitForSeconds(0.45f);
        erv[4].gameObject.SetActive(false);
    }
    void Start()
    {
        // Initialisation has to come before any GameAnalytics design event. The start event is
        // sent right after it.
        GameAnalytics.Initialize();
        GameAnalytics.NewDesignEvent("startKar", 260);
        // levelInfo must be loaded before any button can reach openDaily, which reads it without
        // reloading.
        levelInfo = SaveSystem.LoadValues();
        // Only the presence of this key counts: dua(GameObject) sets it when muting and deletes it
        // when unmuting, and the stored value is never read.
        if (SecurePlayerPrefs.HasKey("mamkx"))
        {
            Camera.main.GetComponent<AudioSource>().Stop();
            erv[8].GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().Play();
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            // Calls through the Java bridge: current activity, then its content resolver, then
            // Settings.Secure.getString with "android_id".
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
            AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
            deviceId = secure.CallStatic<string>("getString", contentResolver, "android_id");
        }


        // Both coroutines run at the same time: the overlay hides at 0.45 seconds while the
        // buttons appear at 0.25, 0.5 and 0.75 seconds.
        StartCoroutine(hideFadeDelayed());
        StartCoroutine(showButtons());
        // The SDK is initialised before the listener is registered. This single listener receives
        // the end of every ad that djokcn shows.
        Tapsell.initialize(tapsellKey);
        Tapsell.setRewardListener((TapsellAdFinishedResult result) => {
            // Coins are granted only after the server confirms the ad id, through
            // validateSuggestion. An ad that completed without a reward matches neither branch.
            if (result.completed && result.rewarded)
            {
                validateSuggestion(result.adId);
            }
            else if (!result.completed)
            {
                // When the user leaves the ad early, the waiting overlay is removed and the status
                // panel shows only child 0.
                erv[12].gameObject.SetActive(false);
                btns[7].transform.parent.gameObject.SetActive(true);
                btns[7].transform.GetChild(0).gameObject.SetActive(true);
                btns[7].transform.GetChild(1).gameObject.SetActive(false);
                btns[7].transform.GetChild(2).gameObject.SetActive(false);
            }
            return;
        });
        // The first shine fires 3 seconds after start. From then on randomizeShine reschedules
        // itself.
        InvokeRepeating("randomizeShine", 3f, shineInterval);
        // The gift and the server flags are checked only when the connectivity probe succeeds.
        // Offline launches leave dailyGiftAvailable false.
        StartCoroutine(checkInternet((bool isConnected) =>
        {
            if (isConnected)
            {
                if (SecurePlayerPrefs.HasKey("muconspcxmvtsrng"))
                {
                    DateTime lastDay = Convert.ToDateTime(SecurePlayerPrefs.GetString("muconspcxmvtsrng"));
                    // Building the date from its year, month and day parts gives today at
                    // midnight. The stored value is written the same way, so the difference counts
                    // whole days: a stamp from the day before gives Days = 1 and a gift, while a
                    // same-day relaunch gives 0, no gift and no server call.
                    DateTime today = Convert.ToDateTime(DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day);
                    TimeSpan elapsed = today.Subtract(lastDay);
                    if (elapsed.Days >= 1)
                    {
                        dailyGiftAvailable = true;
                        // The stamp is written before the server call, so another launch on the
                        // same day does not grant the gift twice even if that call fails.
                        SecurePlayerPrefs.SetString("muconspcxmvtsrng", Convert.ToString(today));
                        StartCoroutine(checkServerFlags());
                    }
                }
                else
                {
                    // On the first online launch no stamp exists yet, so the gift is available at
                    // once and today becomes the first stamp.
                    dailyGiftAvailable = true;
                    SecurePlayerPrefs.SetString("muconspcxmvtsrng", DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day);
                    StartCoroutine(checkServerFlags());
                }
            }
        }));
        // Shows erv[10] from the last server answer, which was saved as this key, so it appears
        // even without a network this session.
        if (SecurePlayerPrefs.HasKey("aretbcs"))
        {
            erv[10].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The buttons appear at 0.25, 0.5 and 0.75 seconds. Buttons 2 and 4 appear together in the
    /// last step.
    /// </summary>
    IEnumerator showButtons()
    {
        yield return new WaitForSeconds(0.25f);
        btns[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        btns[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        btns[2].gameObject.SetActive(true);
        btns[4].gameObject.SetActive(true);
    }
    /// <summary>
    /// Any error on a plain GET counts as offline, and any response counts as online. The callback
    /// runs once, after the request finishes.
    /// </summary>
    IEnumerator checkInternet(Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }
    /// <summary>
    /// Codes: 0 quits, 1 opens the erv[5] panel, 2 animates that panel closed and disables it 0.6
    /// seconds later through delayedAction(5), and 3 opens the parent of btns[5].
    /// </summary>
    public void doext(int action)
    {
        if (action == 0)
        {
            Application.Quit();
        }
        else if (action == 1)
        {
            erv[5].parent.gameObject.SetActive(true);
        }
        else if (action == 2)
        {
            erv[5].GetComponent<Animator>().Play("lok2v");
            StartCoroutine(delayedAction(5));
        }
        else if (action == 3)
        {
            btns[5].transform.parent.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// CancelInvoke stops every pending Invoke on this component, including the repeat set in
    /// Start. The shine is then rescheduled with the interval just chosen.
    /// </summary>
    void playShine()
    {
        btns[8].GetComponent<Animator>().Play("bezans");
        CancelInvoke();
        InvokeRepeating("randomizeShine", shineInterval, shineInterval);
    }
    void randomizeShine()
    {
        // Float Range includes both ends. For example, 7.3 plays a shine now, and the next
        // randomizeShine fires 7.3 seconds later and picks a new value.
        shineInterval = UnityEngine.Random.Range(4f, 10f);
        playShine();
    }
    /// <summary>
    /// Runs once per new calendar day. It posts the device id, a token and the app version, then
    /// compares fields in the JSON reply against fixed numbers. An empty reply changes nothing.
    /// </summary>
    IEnumerator checkServerFlags()
    {
        string url = "http://game-server.example/kodmxais/jbuuinc.php";
        WWWForm form = new WWWForm();
        form.AddField("gyshncsk", deviceId);
        form.AddField("omjydfv", "YOUR_CLIENT_TOKEN");
        form.AddField("viodjys", Application.version);
        WWW dataResult = new WWW(url, form);
        yield return dataResult;
        if (dataResult.text != null && dataResult.text.Length > 0)
        {
            JSONNode json = JSON.Parse(dataResult.text);
            if (json["ounkgf"].AsInt == 27)
            {
                // This can re-enable the gift even though the daily stamp has already been written
                // for today.
                dailyGiftAvailable = true;
                btns[9].gameObject.SetActive(true);
            }
            // Any non-empty reply without this value deletes the saved key. An erv[10] already
            // switched on by Start stays active for the rest of this session.
            if (json["hunjs"].AsInt == 12)
            {
                erv[10].gameObject.SetActive(true);
                SecurePlayerPrefs.SetString("aretbcs", "boka");
            }
            else
            {
                SecurePlayerPrefs.DeleteKey("aretbcs");
            }
            if (json["doimmaf"].AsInt == 154)
            {
                // Nothing in this method deletes this key. It only sets it.
                SecurePlayerPrefs.SetString("ddmkonsjnxxkd", "n17");
            }
        }
    }
    /// <summary>
    /// Builds the JSON body by concatenation, encodes it as ASCII and posts it with a JSON content
    /// type. Creating the WWW starts the request, and handleValidation waits on it and applies the
    /// outcome.
    /// </summary>
    public void validateSuggestion(string suggestionId)
    {
        try
        {
            string data = "{\"suggestionId\":\"" + suggestionId + "\"}";
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("Content-Type", "application/json");
            byte[] postdata = Encoding.ASCII.GetBytes(data.ToCharArray());
            WWW www = new WWW("http://api.tapsell.ir/v2/suggestions/validate-suggestion", postdata, headers);
            StartCoroutine(handleValidation(www));
        }
        catch (UnityException)
        {
        }
    }
    void Update()
    {
        // The check order decides which panel closes when several are open. When none are,
        // doext(3) opens the btns[5] panel, and the first check closes that panel on the next
        // Escape, so the key toggles it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (btns[5].transform.parent.gameObject.activeInHierarchy)
            {
                loas();
            }
            else if (erv[2].gameObject.activeInHierarchy)
            {
                loas(0);
            }
            else if (btns[6].gameObject.activeInHierarchy)
            {
                loas(false);
            }
            else if (btns[7].transform.parent.gameObject.activeInHierarchy)
            {
                kkdcc();
            }
            else if (erv[3].gameObject.activeInHierarchy)
            {
                loas(1);
            }
            else if (erv[11].gameObject.activeInHierarchy)
            {
                loas(11);
            }
            else
            {
                doext(3);
            }
        }

    }
    /// <summary>
    /// Tells the game server a gift was taken. The reply is awaited but never read.
    /// </summary>
    IEnumerator reportDailyGift()
    {
        string url = "http://game-server.example/kodmxais/uxyjso.php";
        WWWForm form = new WWWForm();
        form.AddField("xucosocncuowmcb", deviceId);
        form.AddField("dounsoxmsmsodxs", "YOUR_GIFT_TOKEN");
        WWW dataResult = new WWW(url, form);
        yield return dataResult;
    }
    IEnumerator handleValidation(WWW data)
    {
        yield return data;
        // The waiting overlay is removed whether or not the request failed. A network error shows
        // nothing more.
        erv[12].gameObject.SetActive(false);
        if (data.error == null)
        {
            JSONNode json = JSON.Parse(data.text);
            if (json["valid"].AsBool)
            {
                // The coin holder is found by its tag. Indices 0, 1 and 3 are copied from the same
                // load, so Save writes them back unchanged while index 2 gains 22.
                GameObject coins = GameObject.FindGameObjectWithTag("bilh");
                int[] values = SaveSystem.LoadValues();
                coins.GetComponent<kdomcj>().qazhy = values[0];
                coins.GetComponent<kdomcj>().trspz = values[1];
                coins.GetComponent<kdomcj>().lcnjks = values[2] + 22;
                coins.GetComponent<kdomcj>().wnc = values[3];
                SaveSystem.Save(coins.GetComponent<kdomcj>());
                erv[2].gameObject.SetActive(true);
                erv[2].parent.SetAsLastSibling();
                erv[2].GetChild(0).GetComponent<Text>().text = "ﺪﯾﺍ ﻩﺩﺮﮐ ﺖﻓﺎﯾﺭﺩ ﻪﮑﺳ ۲۲ ، ﮏﯾﺮﺒﺗ";
                erv[6].GetChild(0).GetComponent<Text>().text = " ﻪﮑﺳ +" + Fa.faConvert(22 + "");
                erv[6].gameObject.SetActive(true);
                erv[6].SetAsLastSibling();
                // Code 961 hides the floating reward text 2 seconds later.
                StartCoroutine(delayedHide(961));
                note.text = "ﻎﯿﻠﺒﺗ ﻩﺪﻫﺎﺸﻣ";
            }
            else
            {
                // A rejected suggestion shows only child 2 of the status panel, the same child the
                // ad-request failures use.
                btns[7].transform.parent.gameObject.SetActive(true);
                btns[7].transform.GetChild(0).gameObject.SetActive(false);
                btns[7].transform.GetChild(1).gameObject.SetActive(false);
                btns[7].transform.GetChild(2).gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// While erv[10] is active, a confirmation panel opens instead. unjma(false) later repeats the
    /// else branch when isDaily is false.
    /// </summary>
    public void lkmm()
    {
        if (erv[10].gameObject.activeInHierarchy)
        {
            isDaily = false;
            erv[11].gameObject.SetActive(true);
        }
        else
        {
            erv[4].gameObject.SetActive(true);
            erv[4].GetChild(0).GetComponent<Animator>().Play("dokfa");
            // These two keys are cleared before the scene change. delayedAction(17) then picks the
            // scene from the "poline" key.
            SecurePlayerPrefs.DeleteKey("ncuknu");
            SecurePlayerPrefs.DeleteKey("nsyudnnchs7dh39jd7cjs");
            StartCoroutine(delayedAction(17));
        }
    }
    /// <summary>
    /// Plays the transition, then loads one of two scenes depending on whether "f262dv" exists.
    /// </summary>
    public void unjma()
    {
        erv[4].gameObject.SetActive(true);
        erv[4].GetChild(0).GetComponent<Animator>().Play("dokfa");
        if (SecurePlayerPrefs.HasKey("f262dv"))
        {
            StartCoroutine(delayedAction(-1));
        }
        else
        {
            StartCoroutine(delayedAction(0));
        }
    }
    /// <summary>
    /// The daily counterpart of lkmm: while erv[10] is active it goes through panel 11 with isDaily
    /// set. Otherwise it goes straight to openDaily.
    /// </summary>
    public void nlv()
    {
        if (erv[10].gameObject.activeInHierarchy)
        {
            isDaily = true;
            erv[11].gameObject.SetActive(true);
        }
        else
        {
            openDaily();
        }
    }
    void openDaily()
    {
        // The gate passes from levelInfo {1,12} or any first value above 1. For example, {1,11}
        // shows the locked message (child 5), while {1,12} and {2,0} go on to the fetch.
        if ((levelInfo[0] == 1 && levelInfo[1] == 12) || levelInfo[0] > 1)
        {
            // The loading indicator stays up until the connectivity callback decides what comes
            // next.
            erv[7].gameObject.SetActive(true);
            StartCoroutine(checkInternet((bool isConnected) =>
            {
                if (isConnected)
                {
                    if (SecurePlayerPrefs.HasKey("nuikdjmxoismxsbj"))
                    {
                        // Only a successful fetchDailyPuzzle writes this stamp. On the same day
                        // the fetch is skipped and the daily scene opens with the puzzle already
                        // saved.
                        DateTime lastDay = Convert.ToDateTime(SecurePlayerPrefs.GetString("nuikdjmxoismxsbj"));
                        DateTime today = Convert.ToDateTime(DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day);
                        TimeSpan elapsed = today.Subtract(lastDay);
                        if (elapsed.Days >= 1)
                        {
                            StartCoroutine(fetchDailyPuzzle());
                        }
                        else
                        {
                            erv[7].gameObject.SetActive(false);
                            erv[4].gameObject.SetActive(true);
                            erv[4].GetChild(0).GetComponent<Animator>().Play("dokfa");
                            StartCoroutine(delayedAction(48));

                        }
                    }
                    else
                    {
                        StartCoroutine(fetchDailyPuzzle());
                    }
                }
                else
                {
                    // When offline, the status panel shows child 1.
                    erv[7].gameObject.SetActive(false);
                    btns[7].transform.parent.gameObject.SetActive(true);
                    btns[7].transform.GetChild(0).gameObject.SetActive(false);
                    btns[7].transform.GetChild(1).gameObject.SetActive(true);
                    btns[7].transform.GetChild(2).gameObject.SetActive(false);
                }
            }));
        }
        else
        {
            // Every other status child is hidden first, so a message left from an earlier attempt
            // does not show alongside the locked notice.
            btns[7].transform.GetChild(0).gameObject.SetActive(false);
            btns[7].transform.GetChild(1).gameObject.SetActive(false);
            btns[7].transform.GetChild(2).gameObject.SetActive(false);
            btns[7].transform.GetChild(3).gameObject.SetActive(false);
            btns[7].transform.GetChild(4).gameObject.SetActive(false);
            btns[7].transform.GetChild(5).gameObject.SetActive(true);
            btns[7].transform.parent.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Codes: 0 and -1 load fixed scenes, 1 closes the erv[5] panel after its animation, 48 logs an
    /// event and opens the daily scene, 17 picks a scene from the "poline" key, and 5 disables the
    /// erv[5] parent. Any other code does nothing. The 0.55-second waits let the "dokfa" overlay
    /// play before a scene loads.
    /// </summary>
    IEnumerator delayedAction(int o)
    {
        if (o == 0)
        {
            yield return new WaitForSeconds(0.55f);
            SceneManager.LoadScene("onldmcnsj");
        }
        else if (o == -1)
        {
            yield return new WaitForSeconds(0.55f);
            SceneManager.LoadScene("kodimcpam");
        }
        else if (o == 1)
        {
            // Total for code 1: the close animation starts at 0.55 seconds, and the panel and
            // floating text are hidden at 1.55 seconds.
            yield return new WaitForSeconds(0.55f);
            erv[5].GetComponent<Animator>().Play("lok2v");
            yield return new WaitForSeconds(1f);
            erv[5].parent.gameObject.SetActive(false);
            erv[6].gameObject.SetActive(false);
        }
        else if (o == 48)
        {
            GameAnalytics.NewDesignEvent("daily_page");
            yield return new WaitForSeconds(0.55f);
            SceneManager.LoadScene("mkndl");
        }
        else if (o == 17)
        {
            yield return new WaitForSeconds(0.55f);
            if (SecurePlayerPrefs.HasKey("poline"))
            {
                SceneManager.LoadScene("jkdjmdmcjda");
            }
            else
            {
                SceneManager.LoadScene("testkdlie");
            }

        }
        else if (o == 5)
        {
            yield return new WaitForSeconds(0.6f);
            erv[5].parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Does nothing unless a gift is pending. Clearing the flag first means repeated taps cannot
    /// pay twice.
    /// </summary>
    public void ondia(GameObject gift)
    {
        if (dailyGiftAvailable)
        {
            dailyGiftAvailable = false;
            // The integer Range excludes its maximum, so the gift is 16 to 42 coins.
            int giftCoins = UnityEngine.Random.Range(16, 43);
            // The coin values are written through the component on erv[5], the panel that
            // delayedAction(1) later closes. Indices 0, 1 and 3 are written back as loaded.
            kdomcj player = erv[5].GetComponent<kdomcj>();
            int[] values = SaveSystem.LoadValues();
            player.qazhy = values[0];
            player.trspz = values[1];
            player.wnc = values[3];
            player.lcnjks = values[2] + giftCoins;
            SaveSystem.Save(player);
            StartCoroutine(reportDailyGift());
            erv[6].GetChild(0).GetComponent<Text>().text = " ﻪﮑﺳ +" + Fa.faConvert(giftCoins + "");
            erv[6].gameObject.SetActive(true);
            int[] diamonds = SaveSystem.LoadDiamonds();
            // Diamond index 1 gains 21 and is saved through the component on the gift's
            // grandchild.
            gift.transform.GetChild(0).GetChild(2).GetComponent<mnjcnl>().xqnvou = diamonds[1] + 21;
            SaveSystem.SaveDiamonds(gift.transform.GetChild(0).GetChild(2).GetComponent<mnjcnl>());
            erv[9].GetChild(0).GetComponent<Text>().text = " ﺱﺎﻤﻟﺍ +" + Fa.faConvert(21 + "");
            // The diamond text shows from 0.3 to 1.7 seconds (codes 51 then 52), while the panel
            // closes at 1.55 seconds.
            StartCoroutine(delayedHide(51));
            StartCoroutine(delayedAction(1));
            gift.SetActive(false);
            GameAnalytics.NewDesignEvent("gift:daily");
        }
    }
    /// <summary>
    /// isstore picks between two ad zones. The waiting overlay is shown only when erv[3] is open,
    /// and it is removed later by the reward listener or by handleValidation.
    /// </summary>
    public void djokcn(bool isstore)
    {
        if (erv[3].gameObject.activeInHierarchy)
        {
            erv[12].gameObject.SetActive(true);
        }
        note.text = "...ﯼﺯﺎﺳ ﻩﺩﺎﻣﺁ ﻝﺎﺣ ﺭﺩ";
        string zone = "YOUR_TAPSELL_ZONE_ID";
        if (isstore)
        {
            zone = "YOUR_TAPSELL_STORE_ZONE_ID";
        }
        // The first callback shows the ad, and its end arrives in the listener registered in
        // Start. Each later callback reports a failure on the status panel.
        Tapsell.requestAd(zone, true,
            (TapsellAd result) =>
            {
                GameAnalytics.NewDesignEvent("ad_mainpage");
                TapsellShowOptions options = new TapsellShowOptions();
                options.backDisabled = false;
                options.immersiveMode = false;
                options.rotationMode = TapsellShowOptions.ROTATION_LOCKED_PORTRAIT;
                options.showDialog = true;
                Tapsell.showAd(result, options);
            },
            (string zoneId) =>
            {
                btns[7].transform.parent.gameObject.SetActive(true);
                btns[7].transform.GetChild(0).gameObject.SetActive(false);
                btns[7].transform.GetChild(1).gameObject.SetActive(false);
                btns[7].transform.GetChild(2).gameObject.SetActive(true);
            },
            (TapsellError error) =>
            {
                btns[7].transform.parent.gameObject.SetActive(true);
                btns[7].transform.GetChild(0).gameObject.SetActive(false);
                btns[7].transform.GetChild(1).gameObject.SetActive(false);
                btns[7].transform.GetChild(2).gameObject.SetActive(true);
            },
            (string zoneId) =>
            {
                btns[7].transform.parent.gameObject.SetActive(true);
                btns[7].transform.GetChild(0).gameObject.SetActive(false);
                btns[7].transform.GetChild(2).gameObject.SetActive(false);
                btns[7].transform.GetChild(1).gameObject.SetActive(true);
            },
            (TapsellAd result) =>
            {
                btns[7].transform.parent.gameObject.SetActive(true);
                btns[7].transform.GetChild(0).gameObject.SetActive(false);
                btns[7].transform.GetChild(1).gameObject.SetActive(false);
                btns[7].transform.GetChild(2).gameObject.SetActive(true);
            }
        );
    }
    /// <summary>
    /// Opening hides erv[1] once the comment reward from sbhisa has been taken. Closing plays the
    /// "mund" animation and disables the panel 1 second later.
    /// </summary>
    public void loas(bool open)
    {
        if (open)
        {
            btns[6].gameObject.SetActive(true);
            if (SecurePlayerPrefs.HasKey("kasoncyiasnoc"))
            {
                erv[1].gameObject.SetActive(false);
            }
        }
        else
        {
            note.text = "ﻎﯿﻠﺒﺗ ﻩﺪﻫﺎﺸﻣ";
            btns[6].transform.GetChild(0).GetComponent<Animator>().Play("mund");
            StartCoroutine(delayedHide(0));
        }
    }
    /// <summary>
    /// Opens the game's store details page with an Android ACTION_VIEW intent. Any exception,
    /// including on platforms without the Java bridge, is swallowed.
    /// </summary>
    public void dua()
    {
        try
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
            intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "myket://details?id=com.example.wordgame"));
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
        catch
        {
        }
    }
    /// <summary>
    /// Toggles mute using the mark's own visibility as the current state, and saves it through the
    /// "mamkx" key that Start reads.
    /// </summary>
    public void dua(GameObject muteMark)
    {
        if (muteMark.activeInHierarchy)
        {
            muteMark.SetActive(false);
            Camera.main.GetComponent<AudioSource>().Play();
            SecurePlayerPrefs.DeleteKey("mamkx");
            GameAnalytics.NewDesignEvent("Mute:remove");
        }
        else
        {
            muteMark.SetActive(true);
            SecurePlayerPrefs.SetString("mamkx", "dd");
            Camera.main.GetComponent<AudioSource>().Stop();
            GameAnalytics.NewDesignEvent("Mute:start");
        }
    }
    /// <summary>
    /// Plays the given close animation and hides btns[9] 0.6 seconds later.
    /// </summary>
    public void nog(Animator animator)
    {
        animator.Play("lok2v");
        StartCoroutine(delayedHide(53));
    }
    /// <summary>
    /// Codes map to one timed hide each. Code 51 chains into 52, and codes with no branch do
    /// nothing.
    /// </summary>
    IEnumerator delayedHide(int f)
    {
        if (f == 0)
        {
            yield return new WaitForSeconds(1f);
            btns[6].gameObject.SetActive(false);
        }
        else if (f == 1)
        {
            yield return new WaitForSeconds(1f);
            btns[5].transform.parent.gameObject.SetActive(false);
        }
        else if (f == 2)
        {
            yield return new WaitForSeconds(0.7f);
            erv[0].gameObject.SetActive(false);
        }
        else if (f == 3)
        {
            yield return new WaitForSeconds(0.7f);
            erv[3].gameObject.SetActive(false);
            // Resets children 0 to 5, so the next showChildren reveals them again one by one.
            for (int i = 0; i < 6; i++)
            {
                erv[3].GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
            // Stops the shine on the same three children (1, 4, 5) whose shine showChildren
            // starts.
            erv[3].GetChild(0).GetChild(4).GetChild(3).GetComponent<myspa>().stopShine();
            erv[3].GetChild(0).GetChild(1).GetChild(3).GetComponent<myspa>().stopShine();
            erv[3].GetChild(0).GetChild(5).GetChild(3).GetComponent<myspa>().stopShine();
        }
        else if (f == 51)
        {
            yield return new WaitForSeconds(0.3f);
            erv[9].gameObject.SetActive(true);
            StartCoroutine(delayedHide(52));
        }
        else if (f == 52)
        {
            yield return new WaitForSeconds(1.4f);
            erv[9].gameObject.SetActive(false);
        }
        else if (f == 53)
        {
            yield return new WaitForSeconds(0.6f);
            btns[9].gameObject.SetActive(false);
        }
        else if (f == 961)
        {
            yield return new WaitForSeconds(2f);
            erv[6].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// true opens the store details page through dua(). false continues the path that lkmm or nlv
    /// paused on panel 11, chosen by isDaily.
    /// </summary>
    public void unjma(bool update)
    {
        if (update)
        {
            dua();
        }
        else
        {
            if (isDaily)
            {
                erv[11].gameObject.SetActive(false);
                openDaily();
            }
            else
            {
                erv[4].gameObject.SetActive(true);
                erv[4].GetChild(0).GetComponent<Animator>().Play("dokfa");
                SecurePlayerPrefs.DeleteKey("ncuknu");
                SecurePlayerPrefs.DeleteKey("nsyudnnchs7dh39jd7cjs");
                StartCoroutine(delayedAction(17));
            }
        }
    }
    /// <summary>
    /// Opens the store comment page. The 18-coin bonus follows only if startActivity returned
    /// without throwing, because it sits inside the same try.
    /// </summary>
    public void sbhisa()
    {
        try
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
            intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "myket://comment?id=com.example.wordgame"));
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
            // The key is set before the coins are saved, so the bonus is paid at most once.
            // loas(true) also reads this key.
            if (!SecurePlayerPrefs.HasKey("kasoncyiasnoc"))
            {
                SecurePlayerPrefs.SetString("kasoncyiasnoc", "askdoxcsd");
                erv[2].gameObject.SetActive(true);
                erv[2].parent.SetAsLastSibling();
                erv[2].GetChild(0).GetComponent<Text>().text = "ﺪﯾﺍ ﻩﺩﺮﮐ ﺖﻓﺎﯾﺭﺩ ﻪﮑﺳ ۱۸ ، ﮏﯾﺮﺒﺗ";
                // Here the coin holder is found by the "ntg" tag. Indices 0, 1 and 3 are written
                // back as loaded, and index 2 gains 18.
                kdomcj player = GameObject.FindGameObjectWithTag("ntg").GetComponent<kdomcj>();
                int[] values = SaveSystem.LoadValues();
                player.qazhy = values[0];
                player.trspz = values[1];
                player.wnc = values[3];
                player.lcnjks = values[2] + 18;
                SaveSystem.Save(player);
                StartCoroutine(delayedHide(2));
            }
        }
        catch
        {
        }
    }
    public void kkdcc()
    {
        note.text = "ﻎﯿﻠﺒﺗ ﻩﺪﻫﺎﺸﻣ";
        btns[7].transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// Closes the btns[5] panel: plays "mund", then delayedHide(1) disables its parent after 1
    /// second.
    /// </summary>
    public void loas()
    {
        note.text = "ﻎﯿﻠﺒﺗ ﻩﺪﻫﺎﺸﻣ";
        btns[5].GetComponent<Animator>().Play("mund");
        StartCoroutine(delayedHide(1));
    }
    /// <summary>
    /// Codes: 0 hides erv[2], 1 animates erv[3] closed and resets it through delayedHide(3), and 11
    /// hides the confirmation panel. Other codes do nothing.
    /// </summary>
    public void loas(int k)
    {
        if (k == 0)
        {
            erv[2].gameObject.SetActive(false);
        }
        else if (k == 1)
        {
            erv[3].GetChild(0).GetComponent<Animator>().Play("jmkbs");
            StartCoroutine(delayedHide(3));
        }
        else if (k == 11)
        {
            erv[11].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Brings the box's parent in front of its siblings before showing it, then reveals the box's
    /// children in sequence.
    /// </summary>
    public void nkkdc(Animator box)
    {
        box.transform.parent.SetAsLastSibling();
        box.transform.parent.gameObject.SetActive(true);
        StartCoroutine(showChildren(box.transform));
    }
    /// <summary>
    /// Downloads today's puzzle. A reply with "its" = 1 is cached in SecurePlayerPrefs and opens
    /// the daily scene, and "its" = 9 shows status child 4.
    /// </summary>
    IEnumerator fetchDailyPuzzle()
    {
        string url = "http://game-server.example/kodmxais/yoma.php";
        WWWForm form = new WWWForm();
        form.AddField("votdekis", "YOUR_DAILY_TOKEN_1");
        form.AddField("cvfmiiyscb", "YOUR_DAILY_TOKEN_2");
        WWW dataResult = new WWW(url, form);
        yield return dataResult;
        // The loading indicator is removed before the reply is examined, so it also goes away when
        // nothing matches.
        erv[7].gameObject.SetActive(false);
        if (dataResult != null && dataResult.text.Length > 0)
        {
            try
            {
                JSONNode json = JSON.Parse(dataResult.text);
                if (json["its"].AsInt == 1)
                {
                    SecurePlayerPrefs.SetString("ques", json["dgolasn"]);
                    SecurePlayerPrefs.SetString("answ", json["sdiaosn"]);
                    SecurePlayerPrefs.SetString("moax", json["csoxsmd"]);
                    SecurePlayerPrefs.SetInt("sptxjsomxsps", 1);
                    SecurePlayerPrefs.SetString("ollrollsnjs", json["rpoidomc"]);
                    SecurePlayerPrefs.SetString("iundkcjsxfd", json["datkdmox"]);
                    SecurePlayerPrefs.SetString("duncysdpsdw", json["todmxyoo"]);
                    // Writing this stamp only on success lets openDaily skip the download for the
                    // rest of the day and retry on failure.
                    DateTime today = Convert.ToDateTime(DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day);
                    SecurePlayerPrefs.SetString("nuikdjmxoismxsbj", Convert.ToString(today));
                    // All ten answer slots are reset to "#" so that answers from the previous
                    // puzzle are not carried over.
                    DailyAnswers answers = new DailyAnswers();
                    answers.first = "#";
                    answers.second = "#";
                    answers.third = "#";
                    answers.fourth = "#";
                    SaveSystem.SaveDailyAnswers(answers, "154588861264781");
                    SaveSystem.SaveDailyAnswers(answers, "154588861264782");
                    SaveSystem.SaveDailyAnswers(answers, "154588861264783");
                    SaveSystem.SaveDailyAnswers(answers, "154588861264784");
                    SaveSystem.SaveDailyAnswers(answers, "154588861264785");
                    SaveSystem.SaveDailyAnswers(answers, "154588861264786");
                    SaveSystem.SaveDailyAnswers(answers, "154588861264787");
                    SaveSystem.SaveDailyAnswers(answers, "154588861264788");
                    SaveSystem.SaveDailyAnswers(answers, "154588861264789");
                    SaveSystem.SaveDailyAnswers(answers, "1545888612647810");
                    erv[4].gameObject.SetActive(true);
                    erv[4].GetChild(0).GetComponent<Animator>().Play("dokfa");
                    StartCoroutine(delayedAction(48));
                }
                else if (json["its"].AsInt == 9)
                {
                    btns[7].transform.GetChild(0).gameObject.SetActive(false);
                    btns[7].transform.GetChild(1).gameObject.SetActive(false);
                    btns[7].transform.GetChild(2).gameObject.SetActive(false);
                    btns[7].transform.GetChild(3).gameObject.SetActive(false);
                    btns[7].transform.GetChild(4).gameObject.SetActive(true);
                    btns[7].transform.parent.gameObject.SetActive(true);
                }
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Expects at least seven children. It waits 0.1 seconds, then reveals one child every 0.05
    /// seconds, so the last appears at 0.45 seconds before the three shines start.
    /// </summary>
    IEnumerator showChildren(Transform items)
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < 7; i++)
        {
            yield return new WaitForSeconds(0.05f);
            items.GetChild(i).gameObject.SetActive(true);
        }
        items.GetChild(1).GetChild(3).GetComponent<myspa>().startShine();
        items.GetChild(4).GetChild(3).GetComponent<myspa>().startShine();
        items.GetChild(5).GetChild(3).GetComponent<myspa>().startShine();
    }
}
