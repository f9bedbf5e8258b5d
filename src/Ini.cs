/*
 * Drives the start menu. On start it initializes Idnet, tries an automatic login that greets the
 * user in Txt, and runs the protection check that shows the Pro object on a blacklisted site.
 * Online and Local pick the save mode and set the shared Check.Ch flag. They start a login when no
 * user is logged in, then load scene index 1. The Delete key logs out the current user.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class Ini : MonoBehaviour
{

    public GameObject Pro;
    public GameObject Pro1;
    public GameObject Pro2;
    public GameObject Pro3;
    public GameObject Pro4;
    public GameObject i1;
    public GameObject i2;
    public GameObject i3;

   public Text Txt;



    [DllImport("__Internal")]
    private static extern void openWindow(string url);

    private void Start()
    {
        Idnet.I.Initialize("YOUR_IDNET_APP_ID", false);
        Idnet.I.AutoLogin((user, autoLoginException) =>
        {
            if (autoLoginException != null)
            {
                Debug.Log("Autologin failed,probably user not logged-in to https://www.id.net");
            }
            else if (Idnet.User.LoggedIn())
            {
                Debug.Log("Auto login success. Nickname " + Idnet.User.Current.Nickname);
                Txt.text = "Welcome,\n " + Idnet.User.Current.Nickname;
            }
        });
        Idnet.I.Protection((protectionException) =>
        {
            if (protectionException == null)
            {
                if (Idnet.I.IsBlacklisted)
                {
                    Pro.SetActive(true);
                    Debug.Log("Website is blacklisted,load blacklisted game scene here.");
                }
            }
        });
        Debug.Log(Idnet.I.CurrentMode);


    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            if (!Idnet.User.LoggedIn())
            {
                return;
            }
            Idnet.I.Logout(null);
        }
    }

    public void MoreGamesButton() {
		// Sponsored sites get no outbound link. Otherwise the page host is passed along in the
		// link's utm_source parameter.
		if (Idnet.I.IsSponsor) { return; }
		Application.OpenURL("http://www.y8.com/?utm_source=" + ResolvePageHost() + "&utm_medium=g_iglogo&utm_campaign=defender_of_tower_attack_of_war_machines");
    }

    public string ResolvePageHost()
    {
        // Application.absoluteURL must parse as an absolute URI, and only its host part is
        // returned.
        var uri = new Uri(Application.absoluteURL);
        return uri.Host;
    }

    public void IdNetButton() {
        Application.OpenURL("https://www.id.net/");
    }

   public void Online()
   {
       Check.Ch = true;
       Idnet.I.CurrentMode = Idnet.GameMode.OnlineSave;
       if (!Idnet.User.LoggedIn())
       {
           LoginRegisterExampleCode();
       }
       // The scene load is issued right after Login is called, not from the login callback.
       Application.LoadLevel(1);
   }

   public void Local()
   {
       Check.Ch = true;
       Idnet.I.CurrentMode = Idnet.GameMode.LocalSave;
       if (!Idnet.User.LoggedIn())
       {
           LoginRegisterExampleCode();
       }
       Application.LoadLevel(1);
   }

   private static void LoginRegisterExampleCode()
   {
       // The callback logs only when a user ended up logged in. The exception argument is never
       // inspected.
       Idnet.I.Login((loginRegisterException) =>
       {

           if (Idnet.User.LoggedIn())
           {
               Debug.Log("User logged in: Nickname " + Idnet.User.Current.Nickname);
           }
       });
   }

}
