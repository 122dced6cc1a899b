/*
 * Fills the No1 to No3 labels with the first three entries of DataManager's high-score list.
 * Escape or Back returns to the Start scene. Start reads entries 0 to 2 directly, so the list
 * needs at least three items.
 */
using UnityEngine;

public class LoadingHighScore : MonoBehaviour 
{
    DataManager data;

	// Use this for initialization
	void Start () 
    {
        data = GameObject.Find("DataManager").GetComponent<DataManager>();
        Debug.Log(data.getHighScore()[0].Score);
        HighScoreNo1();
        HighScoreNo2();
        HighScoreNo3();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Start");
        }
	}

    /// <summary>
    /// Returns the top score, or 0 when that score is not positive.
    /// </summary>
    public int GetHighScore()
    {
        if (data.getHighScore()[0].Score > 0)
        {
            return data.getHighScore()[0].Score;
        }
        
        return 0;
    }

    public void HighScoreNo1()
    {
        // A score of zero or less leaves the label's existing text in place.
        if (data.getHighScore()[0].Score > 0)
        {
            GameObject.Find("No1").GetComponent<UILabel>().text = string.Empty + data.getHighScore()[0].Score;
        }
    }

    public void HighScoreNo2()
    {
        if (data.getHighScore()[1].Score > 0)
        {
            GameObject.Find("No2").GetComponent<UILabel>().text = string.Empty + data.getHighScore()[1].Score;
        }
    }
    public void HighScoreNo3()
    {
        if (data.getHighScore()[2].Score > 0)
        {
            GameObject.Find("No3").GetComponent<UILabel>().text = string.Empty + data.getHighScore()[2].Score;
        }
    }

    public void Back()
    {
        Application.LoadLevel("Start");
    }

    public void ShareFacebook()
    {
        Debug.Log("SHHHH");
    }
}
