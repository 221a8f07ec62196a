/*
 * Drives the main menu's buttons. Each public method fires a trigger on this object's Animator,
 * forwards to shared singletons for game flow, score, store items and gifts, and logs a screen or
 * event through Ads. PlayGame counts plays: the first one goes through WaitAndPlay, which shows
 * the tutorial and starts the game but holds back Generator and the score reset for three seconds.
 * Later plays start all three at once. EndGame reads the same count to decide on gifts.
 */
using UnityEngine;
using System.Collections;
using Soomla.Profile;

public class MenuLinks : MonoBehaviour 
{
		public static MenuLinks instance;
		Animator anim;
		public Animator hud;
		bool extra;
		bool leftApp;
		/// <summary>
		/// Number of PlayGame calls so far; 0 means the next play is the first and takes the
		/// tutorial path.
		/// </summary>
		int playCount = 0;

		void Awake()
		{
				instance = this;
		}
	
		// Use this for initialization
		void Start()
		{
				anim = GetComponent<Animator> ();
				Ads.instance.LogScreen ("Main Menu");
		}

			public void PlayGame()
		{
				anim.SetTrigger ("Start");
			// The count is raised only after this check, so the first call sees 0 and takes the
			// delayed path.
			if(playCount > 0)
			{
				Generator.instance.Begin ();
				GUIManager.instance.UpdateScore (0);
				GM.instance.StartGame ();
			} else StartCoroutine("WaitAndPlay");

			playCount++;


				GUIManager.instance.SetBikeButtonBlink (false);
				Ads.instance.LogScreen ("Playing");
		}

		IEnumerator WaitAndPlay()
		{
			GUIManager.instance.ShowTutorial();
			GM.instance.StartGame ();
			// Generator.Begin and the score reset wait three seconds after StartGame, leaving the
			// tutorial on screen first.
			yield return new WaitForSeconds(3);
			Generator.instance.Begin ();
			GUIManager.instance.UpdateScore (0);
		}

		public void SelectBike()
		{
				anim.SetTrigger ("Selection");
				GUIManager.instance.SelectionScreen ();
				Ads.instance.LogScreen ("Selection");
		}

		public void EndGame()
		{
			// playCount equals the number of plays so far, so a gift is set up after the 1st, 10th
			// and 30th plays only.
			if (playCount == 1 || playCount == 10 || playCount == 30)
			{
				GUIManager.instance.SetUpGift();
			}
				anim.SetTrigger ("Restart");
				GUIManager.instance.HideScore ();
		}

		public void GoHome()
		{
				anim.SetTrigger ("Begin");
				GUIManager.instance.SaveGear ();
		}

		public void RestartGame()
		{
				anim.SetTrigger ("Begin");
				GM.instance.RestartGame ();
				GUIManager.instance.SetBikeButtonBlink(true);
				Ads.instance.LogScreen("Restarting");
		}

		public void ShowExtra()
		{
				// The flag flips on each call, so repeated presses alternate between the ExtraOn
				// and ExtraOff triggers.
				if (!extra) {
						extra = true;
						anim.SetTrigger ("ExtraOn");
				} else {
						extra = false;
						anim.SetTrigger ("ExtraOff");
				}
		}

		public void Info()
		{
				Ads.instance.LogEvent ("Social", "Info", "Lorbetro.com", 1);
				Application.OpenURL ("http://bramedor.example/apps/motor-robber/");
		}

		public void GetNewItem()
		{
				SoomEvents.instance.GetRandomItem ();
				Ads.instance.LogEvent("Customization", "Get new item", "Buying item", 1);
		}

		public void RestoreNoAds()
		{
				SoomEvents.instance.RestoreNoAds ();
		}

		public void BuyNoAds()
		{
				SoomEvents.instance.BuyNoAds ();
		}

		public void Share()
		{
				Ads.instance.LogEvent ("Social", "Share", "MultiShare", 1);
				SoomlaProfile.MultiShare ("Yeah! I got a score of " + SocialManager.instance.m_highScore + " in #mind&swipe. Get it: bit.ly/mindswipe_g",null);
		}

		public void SocialLink(int id)
		{
				// An id of 0 opens the first social profile; any other id opens the second.
				StartCoroutine (openApplication (id));
		}

		public void Rate()
		{
				Ads.instance.LogEvent ("Social", "Rate", "Rate", 1);
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.bramedorinc.projecto");
		}

		public void GiveCoins()
		{
				SoomEvents.instance.GiveGift ();
				Ads.instance.LogEvent ("Social", "Gift Button", "Gift", 1);
		}

		IEnumerator openApplication(int id)
		{
				// Tries the app link first and waits 0.1 s. It then opens the web page, unless
				// leftApp is set, in which case it only clears the flag.
				if (id == 0) {
						Ads.instance.LogEvent ("Social", "Like", "Facebook", 1);
						Application.OpenURL ("fb://profile/YOUR_FACEBOOK_PAGE_ID/");
						yield return new WaitForSeconds (0.1f);
						if (leftApp)
								leftApp = false;
						else
								Application.OpenURL ("http://www.facebook.com/bramedorinc");
				} else {
						Ads.instance.LogEvent ("Social", "Follow", "Twitter", 1);
						Application.OpenURL ("twitter://user?screen_name=BramedorInc");
						yield return new WaitForSeconds (0.1f);
						if (leftApp)
								leftApp = false;
						else
								Application.OpenURL ("http://www.twitter.com/BramedorInc");
				}
				StopCoroutine ("openApplication");
		}

		void Update()
		{

		}
}
