using UnityEngine;
using System.Collections;


public class HSController: MonoBehaviour {
 
   private string secretKey = "YOUR_SECRET_KEY"; 
   public string addScoreURL = "http://www.scores-host.example/highscores/addscore.php?"; 
   public string highscoreURL = "http://www.scores-host.example/highscores/displayScore.php";
 
    // Use this for initialization
    void Start()
    {
        StartCoroutine(GetScores());
 
    }
 
    IEnumerator PostScores(string name, int score)
    {
        // Changing the key or the concatenation order changes the hash that is sent.
        string hash = StaticUtilities.Md5Sum(name + score + secretKey);
        // Only the name needs escaping; the score is an int.
        string post_url = addScoreURL + "name=" + WWW.EscapeURL(name) + "&score=" + score + "&hash=" + hash;
 
        // Post the URL to the site and create a download object to get the result.
        WWW hs_post = new WWW(post_url);
        // Yielding a WWW suspends the coroutine until the request finishes.
        yield return hs_post; // Wait until the download is done
 
        if (hs_post.error != null)
        {
            print("There was an error posting the high score: " + hs_post.error  );
        }
    }
 
    // Get the scores to display in a GUIText.
    // remember to use StartCoroutine when calling this function!
    IEnumerator GetScores()
    {
        // Requires a GUIText on this object.
        gameObject.guiText.text = "Loading Scores";
        WWW hs_get = new WWW(highscoreURL);
        yield return hs_get;
 
        // On error "Loading Scores" stays on screen.
        if (hs_get.error != null)
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            gameObject.guiText.text = hs_get.text; // this is a GUIText that will display the scores in game.
        }
    }
}
