/*
 * Drives the on-screen UI: score and coin text with GoKitLite tweens, best-score and reward-video
 * buttons, the gear selection screen and a blinking bike button. Selection methods read item state
 * from the SoomEvents singleton, which is cached in Start. After each change, ChangeArrows
 * rescales six arrow buttons so only the usable directions show. Whether each reward button
 * appears depends on Ads.instance reporting a ready reward ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Prime31.GoKitLite;

public class GUIManager : MonoBehaviour {

	public static GUIManager instance;

	public Text scoreText;
    public Text bestScoreText;
	public Text highScoreText;
	public Text coinText;
    public Transform[] selButtons;
    public Text itemText;
    public Button vButton_s;
    public Button vButton_r;
    public Button bikeButton;
    public Button giftButton;
    public Image tutorial;
    public Image audioButton;
    public Sprite[] audioImgs;
    /// <summary>
    /// Setting this to true makes a running BlinkButton loop exit at its next check. It is cleared
    /// before a new blink starts.
    /// </summary>
    private bool done = false;

    /// <summary>
    /// Null until Start runs, so Select, RandomGear and ChangeArrows need Start to have run first.
    /// </summary>
    private SoomEvents soom;



	void Awake(){ 
		
		instance = this;

	}
	
	void Start(){

        soom = SoomEvents.instance;

	}


	public void UpdateScore(int num){

		// Pops the score: it grows to 1.2 times its current scale over 0.1 s, then eases back to
		// scale one over another 0.1 s.
		GoKitLite.instance.scaleTo(scoreText.transform,0.1f,scoreText.transform.localScale*1.2f).setEaseType(EaseType.CircOut)
			.next(GoKitLite.TweenType.Scale,0.1f,Vector3.one,false);

		// The "0,0" format groups thousands and keeps at least two digits, so 5 shows as 05 and
		// 1234 as 1,234.
		scoreText.text = num.ToString("0,0");
	}

	public void HideScore(){
		// After this, UpdateScore's first step scales zero by 1.2, which stays zero, and its
		// second step brings the text back to full size.
		GoKitLite.instance.scaleTo(scoreText.transform,0.3f,Vector3.zero);
	}

    public void UpdateBestScore()
    {
        highScoreText.text = ScoreManager.instance.GetScore().ToString("0");
		// The best score comes from SocialManager's m_highScore, while the current run's score
		// comes from ScoreManager.
		bestScoreText.text = "BEST " + SocialManager.instance.m_highScore.ToString("0");

        // The game-over reward button is shown only while Ads reports a reward ready.
        if (Ads.instance.isRewardReady())
        {
            vButton_r.gameObject.SetActive(true);
        }
        else
        {
            vButton_r.gameObject.SetActive(false);
        }

    }

	public void UpdateCoins(int num){

		// Shakes the score text 0.3 right, then to 0.3 left of where it started, then back.
		Vector3 startPos = scoreText.transform.position;
		Vector3 startPos_add = startPos;
		Vector3 startPos_back = startPos;
		startPos_back.x -= 0.3f;
		startPos_add.x += 0.3f; 

		// Three chained 0.2 s QuadOut moves, 0.6 s in all, ending at the position read when the
		// call started.
		GoKitLite.instance.positionTo(scoreText.transform,0.2f,startPos_add).setEaseType(EaseType.QuadOut)
			.next(GoKitLite.TweenType.Position,0.2f,startPos_back).setEaseType(EaseType.QuadOut)
			.next(GoKitLite.TweenType.Position,0.2f,startPos).setEaseType(EaseType.QuadOut);
		
		


		coinText.text = num.ToString("0");
	}

    /// <summary>
    /// for Selection Screen activated when toggled
    /// </summary>
    public void UpdateItemNum()
    {
        //get items possession lv from [0] = owned fully. [1] = total number of items
        int[] itemCounts = SoomEvents.instance.GetItemsNum(); 

        // For example, counts {4, 9} make the label read 4/9.
        itemText.text = itemCounts[0] + "/" + itemCounts[1];
    }

    public void UpdateVolume(int id)
    {
        // id indexes audioImgs directly, so it must lie within that array.
        audioButton.sprite = audioImgs[id];
    }

    public void UpdateSelection()
    {
        ChangeArrows();
        UpdateItemNum();
    }

    /// <summary>
    /// Function for button calls
    /// </summary>
    /// <param name="id">the index of arrows</param>
    public void Select(int id)
    {

        PlayerGear gear = Player.instance.GetPlayerGear();

        // Only i = id + 2 can match, so ids run from -2 to 3. Ids -2 to 0 use category id + 2 with
        // the default second argument. Ids 1 to 3 use category id - 1 and pass false. For example,
        // id -1 gives i 1 and category 1, and id 2 gives i 4 and category 1. Any other id changes
        // nothing and only plays the sound.
        for(int i = 0 ; i < 6 ; i++)
        {
            // The sprite is not stepped when GetEdge reports the category at its edge for that
            // argument.
            if(id == i - 2 && id <= 0 && !soom.GetEdge(i%3))
            {
                gear.SetSprite(soom.GetNext(i%3));
            }
            else if(id == i - 2 && id > 0 && !soom.GetEdge(i%3, false))
            {
                gear.SetSprite(soom.GetNext(i % 3,false));
            }
        }

        AudioManager.instance.Select();
        ChangeArrows();
    }

    public void RandomGear()
    {
        // Gear changes only when the first count from GetItemsNum is neither 0 nor exactly 3.
        if (SoomEvents.instance.GetItemsNum()[0] != 0 && SoomEvents.instance.GetItemsNum()[0] != 3)
        {
            PlayerGear gear = Player.instance.GetPlayerGear();

            // Indices 0, 1 and 2 are the same category numbers that Select and ChangeArrows use.
            gear.SetHelmet(soom.GetRandom(0));
            gear.SetBike(soom.GetRandom(1));
            gear.SetTires(soom.GetRandom(2));
            AudioManager.instance.Random();
            ChangeArrows();
        }
    }

    public void ShowTutorial()
    {
        // Waits 2 s, bounces the tutorial in over 0.3 s, then shrinks it back to zero over 0.3 s.
        GoKitLite.instance.scaleTo(tutorial.transform, 0.3f,Vector3.one).setEaseType(EaseType.BounceOut).setDelay(2)
            .next(GoKitLite.TweenType.Scale, 0.3f, Vector3.zero).setEaseType(EaseType.BackIn);
    }

    /// <summary>
    /// to appear only where you can change
    /// </summary>
    private void ChangeArrows()
    {
        // Category c owns buttons 2c and 2c+1. Scale zero hides a button, minus one shows it
        // mirrored and one shows it normally. An empty category hides both.
        if (!soom.IsEmpty(0))
        {

            if (soom.GetEdge(0, true)) selButtons[0].localScale = Vector3.zero;

            // If both edges are true, the first button is first hidden and then set to minus one
            // here. It therefore ends up shown mirrored, with only the second button hidden.
            if (soom.GetEdge(0, false))
            {
                selButtons[1].localScale = Vector3.zero;
                selButtons[0].localScale = -Vector3.one;
            }
            else
            {
                if (!soom.GetEdge(0, true)) selButtons[0].localScale = -Vector3.one;
                selButtons[1].localScale = Vector3.one;
            }
        }
        else
        {
            selButtons[0].localScale = Vector3.zero;
            selButtons[1].localScale = Vector3.zero;
        }

        if (!soom.IsEmpty(1))
        {
            if (soom.GetEdge(1, true)) selButtons[2].localScale = Vector3.zero;

            if (SoomEvents.instance.GetEdge(1, false))
            {
                selButtons[3].localScale = Vector3.zero;
                selButtons[2].localScale = -Vector3.one;
            }
            else
            {
                if (!soom.GetEdge(1, true)) selButtons[2].localScale = -Vector3.one;
                selButtons[3].localScale = Vector3.one;
            }
        }
        else
        {
            selButtons[2].localScale = Vector3.zero;
            selButtons[3].localScale = Vector3.zero;
        }

        if (!soom.IsEmpty(2))
        {
            if (soom.GetEdge(2, true)) selButtons[4].localScale = Vector3.zero;

            // Assigns in the other order from categories 0 and 1 but gives the same result.
            if (SoomEvents.instance.GetEdge(2, false))
            {

                selButtons[4].localScale = -Vector3.one;
                selButtons[5].localScale = Vector3.zero;
            }
            else
            {
                if (!soom.GetEdge(2, true)) selButtons[4].localScale = -Vector3.one;
                selButtons[5].localScale = Vector3.one;
            }
        }
        else
        {
            selButtons[4].localScale = Vector3.zero;
            selButtons[5].localScale = Vector3.zero;
        }

    }

    public void SelectionScreen()
    {
        // RefreshItems runs before the counts and arrows are read from SoomEvents.
        SoomEvents.instance.RefreshItems();
        UpdateItemNum();
        ChangeArrows();
        // The selection screen's reward button appears only while a reward ad is ready.
        if(Ads.instance.isRewardReady())
        {
            vButton_s.gameObject.SetActive(true);
        }
        else
        {
            vButton_s.gameObject.SetActive(false);
        }

    }

    public void SaveGear()
    {
        SoomEvents.instance.SaveIndex();
        // After saving, vButton_s stays hidden until SelectionScreen checks ad readiness again.
        vButton_s.gameObject.SetActive(false);
    }

    public void SetUpGift()
    {
        // Shows the button if hidden, then writes "+" and the amount into its child named Text, so
        // 50 shows as +50.
        if (!giftButton.gameObject.activeSelf) giftButton.gameObject.SetActive(true);

        giftButton.transform.FindChild("Text").GetComponent<Text>().text = "+" + SoomEvents.instance.GetGiftAmount();
    }

    public void SetBikeButtonBlink(bool blink)
    {
        if (blink)
        {
            // Blinking starts only with at least 100 coins. With fewer, a true request does
            // nothing and any blink already running continues.
            if (SoomEvents.instance.coins >= 100)
            {
                done = false;
                // Stopping by name before starting leaves only one blink loop running.
                StopCoroutine("BlinkButton");
                StartCoroutine("BlinkButton");
            }
        }
        else
        {
            // Stopping by name ends every blink loop at once, so the button is set back to white.
            done = true;
            StopCoroutine("BlinkButton");
            bikeButton.image.color = Color.white;
        }
    }

    IEnumerator BlinkButton()
    {
        bool allDone = false;

        // When the owned count equals the total, the loop never runs and the button keeps its
        // colour.
        if (SoomEvents.instance.GetItemsNum()[0] == SoomEvents.instance.GetItemsNum()[1]) allDone = true;
        else allDone = false;
        Debug.Log(done);
        // Each cycle lasts 1 s: after 0.5 s the green channel drops to 0.8, and after another 0.5
        // s the colour resets to white.
        while (!allDone && !done)
        {

            yield return new WaitForSeconds(0.5f);

            Color newColor = bikeButton.image.color;
            newColor.g = 0.8f;
            bikeButton.image.color = newColor;

            yield return new WaitForSeconds(0.5f);

            bikeButton.image.color = Color.white;
        }

    }


}
