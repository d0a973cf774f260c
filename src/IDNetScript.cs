/*
 * Wraps the Idnet SDK for one Unity component. Awake initializes it with appID and attempts an
 * automatic login. The public instance methods Login, Logout, SaveData, LoadData, SubmitScore and
 * ShowLeaderboard each forward to a static helper that issues one asynchronous call and logs the
 * outcome in its callback. Loading is the only call that leaves state behind: its callback fills
 * the static loadKey, loadValue and bLoaded fields, so callers poll bLoaded after LoadData instead
 * of receiving a return value. Save, load and delete all work on the single key saveKey.
 */
using System;
using UnityEngine;

public class IDNetScript : MonoBehaviour
{

    /// <summary>
    /// Passed as the last argument of the auto-login request. It is read when AutoLogin runs from
    /// Awake, so it must be set before then to affect that attempt.
    /// </summary>
    public static bool AutoLoginDisplayWindow { get; set; }

    /// <summary>
    /// Runs when the component loads, so auto-login is attempted before any other script can call
    /// Login.
    /// </summary>
    void Awake()
    {
        Idnet.I.Initialize(appID, false);
        AutoLogin();
    }

    #region Methods Example Code

    /// <summary>
    /// Skips the request entirely when a user is already logged in. A callback with no exception
    /// but no logged-in user is treated as the user cancelling.
    /// </summary>
    static void AutoLogin()
    {

        if (!Idnet.User.LoggedIn())
        {
            Idnet.I.AutoLogin((user, autoLoginException) =>
            {
                if (autoLoginException != null)
                {
                    Debug.LogError("Auto login failed.");
                    Debug.LogException(autoLoginException);
                }
                else
                {
                    if (Idnet.User.LoggedIn())
                    {
                        Debug.Log("Auto login success. " + DisplayUser());
                    }
                    else
                    {
                        Debug.Log("User cancelled AutoLogin.");
                    }
                }

            }, AutoLoginDisplayWindow);
        }
    }

    static void LoginRegisterExampleCode()
    {
        // Success without a logged-in user means the user chose not to log in, so only the log
        // message separates the two non-error outcomes.
        Idnet.I.LoginRegister((loginRegisterException) =>
       {
           if (loginRegisterException != null) {
               Debug.LogError("Login / Register failed.");
               Debug.LogException(loginRegisterException);
           }
           else {
               if (Idnet.User.LoggedIn()) {
                   Debug.Log("User logged in: " + DisplayUser());
               }
               else {
                   Debug.Log("User decided not to login.");
               }                        
           }
       });
    }

    static void ProfileExampleCode()
    {
        Idnet.I.Profile((profileException) =>
        {
            if (profileException != null)
            {
                Debug.LogError("Unable to display IDNET Profile.");
                Debug.LogException(profileException);
            }
            else
            {
                Debug.Log("User closed the IDNET Profile window after viewing.");
            }
        });
    }

    static void LogoutExampleCode()
    {
        Idnet.I.Logout((logoutException) =>
       {
           if (logoutException != null)
           {
               Debug.LogError("Something went wrong when logging out.");
               Debug.LogException(logoutException);
           }
           else
           {
               Debug.Log("User logged out successfully.");
           }
       });
    }

    static void PostScoreExampleCode(int userScore)
    {
        // On success the score handed back to the callback is logged.
        Idnet.I.PostHighscore(userScore, (score, postHighscoreException) =>
        {
            if (postHighscoreException != null)
            {
                Debug.Log("Posting highscore failed.");
                Debug.LogException(postHighscoreException);
            }
            else
            {
                Debug.Log("Posted highscore successfully: " + score);
            }
        });
    }

    static void LeaderboardExampleCode()
    {
        Idnet.I.Leaderboard((leaderboard, leaderboardException) =>
        {
            if (leaderboardException != null)
            {
                Debug.LogError("Leaderboard was unable to load.");
                Debug.LogException(leaderboardException);
            }
            else
            {
                Debug.Log("User has seen and closed Leaderboard.");
            }
        });
    }

    /// <summary>
    /// Shared by save, load and delete, so all three act on the same stored value.
    /// </summary>
    static string saveKey = "UphillSaveData";

    static void GetUserDataExampleCode()
    {
        // The result arrives asynchronously: loadKey, loadValue and bLoaded change only inside
        // this callback, so LoadData returns before they are written.
        Idnet.I.Get<string>(saveKey, (keyValuePair, getException) =>
        {
            if (getException != null)
            {
                Debug.LogError($"Get failed for '{keyValuePair.Key}'");
                Debug.LogException(getException);
                // A missing key is detected by matching the exception message text. In that case a
                // default comma-separated value is stored and bLoaded is set, so a first load
                // still completes. Any other failure leaves bLoaded unchanged.
                if(getException.Message.Contains("Key not found"))
                {
                    loadValue = "0,1,0,0,0,0,";
                    bLoaded = true;
                }
            }
            else
            {
                Debug.Log($"Retrieved '{keyValuePair.Key}' with value '{keyValuePair.Value}'.");
                loadKey = keyValuePair.Key;
                loadValue = keyValuePair.Value;
                bLoaded = true;
            }
        });
    }

    static void SaveUserDataExampleCode(string saveValue)
    {
        // Nothing is stored locally, so a later LoadData is needed for loadValue to reflect what
        // was saved.
        Idnet.I.Post(saveKey, saveValue, (value, postException) =>
       {
           if (postException != null)
           {
               Debug.LogError($"Posting '{value}' failed.");
               Debug.LogException(postException);
           }
           else
           {
               Debug.Log($"Posting '{value}' succeeded.");
           }
       });
    }

    static void DeleteUserDataExampleCode()
    {
        Idnet.I.DeleteKey(saveKey, (key, deleteKeyException) =>
        {
            if (deleteKeyException != null)
            {
                Debug.Log($"Delete operation on '{key}' failed.");
                Debug.LogException(deleteKeyException);
            }
            else
            {
                Debug.Log($"'{key}' key deleted from server.");
            }
        });
    }
    #endregion

    #region Extension Methods
    internal class UserDataExampleClass {
        public string FirstName;
        public string Surname;
        public int Life;
        public bool IsAwesome;
        /// <summary>
        /// Copies each argument into the matching public field.
        /// </summary>
        public UserDataExampleClass(string firstName, string surname, int life, bool isAwesome) {
            FirstName = firstName;
            Surname = surname;
            Life = life;
            IsAwesome = isAwesome;
        }
    }

    /// <summary>
    /// Reads Idnet.User.Current, and both callers call it only inside branches where LoggedIn()
    /// returned true.
    /// </summary>
    static string DisplayUser()
    {
        return "Nickname: " + Idnet.User.Current.Nickname + " Email: " + Idnet.User.Current.Email + " Logged In: " + Idnet.User.LoggedIn();
    }

    #endregion



    #region Properties
    const int BORDER = 10;
    const int BORDER_X2 = 20;
    const int BOX_WIDTH = 600;
    const int BOX_WIDTH_SMALL = 400;
    const int BOX_HEIGHT_SMALL = 90;
    const float BUTTON_HEIGHT = 30f;
    /// <summary>
    /// Passed to Initialize in Awake.
    /// </summary>
    const string appID = "YOUR_APP_ID";

    bool _allowErroneousApiCalls;
    bool _minimized;
    PlayerLevel _testLevel;
    #endregion	
    /// <summary>
    /// Set true by the load callback on success or on a missing key. It is not reset anywhere in
    /// this class.
    /// </summary>
    public static bool  bLoaded = false;
    public void Login()
    {
        LoginRegisterExampleCode();
    }
    public void Logout()
    {
        LogoutExampleCode();
    }
    public void SaveData(string saveValue)
    {
        SaveUserDataExampleCode(saveValue);
    }
    public void LoadData()
    {
        GetUserDataExampleCode();
    }
    public static bool bLocal = true;

    public void SubmitScore(int userScore)
    {
        PostScoreExampleCode(userScore);
    }
    public void ShowLeaderboard() {
        LeaderboardExampleCode();
    }
    /// <summary>
    /// Empty until a load callback writes them. On a missing key only loadValue gets the default,
    /// and loadKey keeps its previous value.
    /// </summary>
    public static string loadKey = "", loadValue = "";
}
