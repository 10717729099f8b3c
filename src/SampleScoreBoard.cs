/*
 * Shows the QuickRanking ranking text as soon as the scene starts, then asks for the stored player
 * count. The counter label is filled only when the fetch calls SetPlayerCounter back.
 * BackToMainGame loads the scene named SampleGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SampleScoreBoard : MonoBehaviour
{
  public Text scoreBoardText;
  public Text playerCounter;

  void Start()
  {
    // set the scoreboard when the game is started.
    scoreBoardText.text = QuickRanking.Instance.GetRankingByText();

    // fetch the player count of the stored entries on the quick ranking server
    QuickRanking.Instance.FetchPlayerCount(SetPlayerCounter);
  }


  void SetPlayerCounter()
  {
    // player count has been fetched from the server and now displaying it. 
    playerCounter.text = "Total Player Count: " + QuickRanking.Instance.PlayerCount;
  }

  public void BackToMainGame()
  {
    // transition to back to maingame.
    SceneManager.LoadScene("SampleGame");
  }
}
