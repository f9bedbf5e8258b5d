/*
 * Unlocks score and coin achievements through the Idnet service by polling the shared Scores
 * values every frame. A milestone fires when Scores.MyScore or Scores.MyGold equals its value
 * exactly on some frame, so a value that is skipped between two frames does not fire. One private
 * field holds the last score milestone unlocked and another holds the last coin milestone, so a
 * score resting on a milestone across many frames sends one unlock request.
 */
using UnityEngine;

public class AchivmentsNewBehaviourScript : MonoBehaviour {

   /// <summary>
   /// Last score milestone unlocked; it only stops the same milestone firing on consecutive frames.
   /// </summary>
   private int _scoreCount;

   /// <summary>
   /// Last coin milestone unlocked, the same guard for the coin checks.
   /// </summary>
   private int _goldCount;

    private void Start()
    {

    }
	
	// Update is called once per frame
	private void Update ()
	{
	    // For example, when MyScore becomes 50 this block sends the unlock and records 50. On
	    // later frames with MyScore still 50 the second test is false, so nothing is sent again.
	    if (Scores.MyScore == 50 && _scoreCount != 50)
	    {
	        // The callback argument is null, so this script never observes the result of the
	        // unlock request and does not repeat a request that fails.
	        Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("The First Blood",
	            "ACHIEVEMENT_KEY_FIRST_BLOOD"), null);
	        _scoreCount = 50;
	    }
        if (Scores.MyScore == 250 && _scoreCount != 250)
        {
            Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Soldier",
                "ACHIEVEMENT_KEY_SOLDIER"), null);
            _scoreCount = 250;
            Debug.Log("Killer of Zombies");
        }



        if (Scores.MyScore == 500 && _scoreCount != 500)
	    {
	        Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Small Shield",
	            "ACHIEVEMENT_KEY_SMALL_SHIELD"), null);
	        _scoreCount = 500;
	        Debug.Log("Killer");
	    }
	    if (Scores.MyScore == 750 && _scoreCount != 750)
	    {
	        Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Shield",
	            "ACHIEVEMENT_KEY_SHIELD"), null);
	        _scoreCount = 750;
	        Debug.Log("Sniper");
	    }



	    // Every score test compares against a different value, so at most one score block can fire
	    // in a frame, and reordering the blocks would not change behaviour.
	    if (Scores.MyScore == 1000 && _scoreCount != 1000)
	    {
	        Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Swordman",
	            "ACHIEVEMENT_KEY_SWORDMAN"), null);
	        _scoreCount = 1000;
	        Debug.Log("Sniper");
	    }

	    if (Scores.MyScore == 1500 && _scoreCount != 1500)
	    {
	        Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Elite Swordman",
	            "ACHIEVEMENT_KEY_ELITE_SWORDMAN"), null);
	        _scoreCount = 1500;
	        Debug.Log("Sniper");
	    }




	    if (Scores.MyScore == 2000 && _scoreCount != 2000)
	    {
	        Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Shooter",
	            "ACHIEVEMENT_KEY_SHOOTER"), null);
	        _scoreCount = 2000;
	        Debug.Log("Sniper");
	    }
	    if (Scores.MyScore == 2500 && _scoreCount != 2500)
	    {
	        Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("War Hammer",
	            "ACHIEVEMENT_KEY_WAR_HAMMER"), null);
	        _scoreCount = 2500;
	        Debug.Log("Sniper");
	    }
        if (Scores.MyScore == 3000 && _scoreCount != 3000)
        {
            Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Defender",
                "ACHIEVEMENT_KEY_DEFENDER"), null);
            _scoreCount = 3000;
            Debug.Log("Sniper");
        }
        if (Scores.MyScore == 3500 && _scoreCount != 3500)
        {
            Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Commandor",
                "ACHIEVEMENT_KEY_COMMANDOR"), null);
            _scoreCount = 3500;
            Debug.Log("Sniper");
        }
        if (Scores.MyScore == 5000 && _scoreCount != 5000)
        {
            Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Defender of Tower",
                "ACHIEVEMENT_KEY_DEFENDER_OF_TOWER"), null);
            _scoreCount = 5000;
            Debug.Log("Sniper");
        }


        // Coin milestones have their own guard field, so a coin unlock and a score unlock can both
        // fire in the same frame. The coin checks are out of ascending order, but each is an
        // equality test, so only one of them can match.
        if (Scores.MyGold == 4000 && _goldCount != 4000)
        {
            Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Earn 4000 coins",
                "ACHIEVEMENT_KEY_COINS_4000"), null);
            _goldCount = 4000;
            Debug.Log("Sniper");
        }
        if (Scores.MyGold == 2000 && _goldCount != 2000)
        {
            Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Earn 2000 coins",
                "ACHIEVEMENT_KEY_COINS_2000"), null);
            _goldCount = 2000;
            Debug.Log("Sniper");
        }
        if (Scores.MyGold == 6000 && _goldCount != 6000)
        {
            Idnet.I.UnlockAchievement(new Idnet.AchievementUnlocker("Earn 6000 coins",
                "ACHIEVEMENT_KEY_COINS_6000"), null);
            _goldCount = 6000;
            Debug.Log("Sniper");
        }
    }

}
