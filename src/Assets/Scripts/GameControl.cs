/*
 * Keeps the kill count and score for one stage, turns quick kills into combo bonuses, and runs the
 * stage-clear screen and the move to the next scene. Enemy code calls SetEnemyInStage once, then
 * setPosition and UpdateEnemyKilled for each kill, and UpdatePoint for base points. Once kills
 * reach the stage total, Update clears bombs, freezes the player and schedules PopUp. NextLevel
 * and TryAgain write progress into PlayerPrefs, which the loading and upgrade scenes read.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Both counters start at zero, so the stage counts as cleared until SetEnemyInStage sets a
    /// non-zero total. Clearing needs exact equality, so kills beyond the total do not count.
    /// </summary>
    private int enemyKilled;
    private int enemyInStage;
    private int point;
	private TempleController templeControl;
    private BossController boss;
	private GameObject character;
    public SimpleSQL.SimpleSQLManager dbManager;

    public GUISkin skin;
    public Texture table; 
    public Texture[] killBonus; 
    private bool displayPopup;
	/// <summary>
	/// Combo state: counter is the kill number within the current chain, inTime marks a chain as
	/// open, and timer counts down the 1.5 s window.
	/// </summary>
	private int counter;
	private bool inTime;
	public GameObject[] effect;
	private float timer = 1.5f;
    /// <summary>
    /// UpdateCounter spawns effects at the last value stored here, so setPosition should come
    /// before UpdateEnemyKilled.
    /// </summary>
    private Vector2 position;
    private AudioSource[] audios;
    private AudioSource buttonPress;
    private AudioSource popup;
    private AudioSource pointCount;
    private bool playIntro;
    private bool playPopup;
    private int pointDisplay;
    private float temp;
    private int doublekillCount;
    private int multikillCount;
    private int megakillCount;
    private int ultrakillcount;
    DataManager data;

    void Awake()
    {
        data = GameObject.Find("DataManager").GetComponent<DataManager>();
        Time.timeScale = 1;
        templeControl = GameObject.Find("target").GetComponent<TempleController>();
        character = GameObject.Find("GLOBAL_Control");
        if (Application.loadedLevel == 21)
        {  
            boss = GameObject.Find("Boss").GetComponent<BossController>();
        }
        // Needs at least three AudioSource components in this order: button press, popup, point
        // count.
        audios = gameObject.GetComponents<AudioSource>();
        buttonPress = audios[0];
        popup = audios[1];
        pointCount = audios[2]; 
    }
    // Use this for initialization
    void Start()
  	{
        // Stores this scene's build index so LoadingCurrent can resume it. Setting Stage to 1
        // makes Loadingprogress load CurrentLevel + 1 instead of Stage1.
        PlayerPrefs.SetInt("CurrentLevel", Application.loadedLevel);
        PlayerPrefs.SetInt("Stage", 1);
    }
   
    void Update()
    {
        // Once the last enemy dies, this branch repeats every frame. Scene 21 skips the check.
        if (Application.loadedLevel != 21 && enemyKilled==enemyInStage)
        {
            
            GameObject[] bombs = GameObject.FindGameObjectsWithTag("bomb");
            foreach (GameObject t in bombs)
            {
                Destroy(t);
            }
            
            character.GetComponent<CharacterController>().enabled = false;
          
            Invoke("PopUp", 3);
            if (playIntro == false && displayPopup == true)
            {
                popup.Play();
                playIntro = true;
            }
            
        }
        // Later kills in a chain do not reset timer, so the window counts from the chain's first
        // kill. At zero the chain closes and counter drops to 0.
        timer -= Time.deltaTime;

        if(timer <= 0)
        {
            inTime = false;
            counter = 0;
        }
    }

    /// <summary>
    /// Sets NextLevel to the current scene so LoadingNext reloads it. Scene 2 reloads directly;
    /// other scenes go through Upgrade first.
    /// </summary>
    public void TryAgain()
    {
        buttonPress.Play();
        PlayerPrefs.SetInt("NextLevel", PlayerPrefs.GetInt("CurrentLevel"));
        if (Application.loadedLevel == 2)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            Application.LoadLevel("Upgrade");
        }
        PlayerPrefs.SetInt("WinOrLose", 0);
    }
    
    /// <summary>
    /// Adds the stage's experience to UpgradePoint and copies the current upgrade levels and points
    /// into the Prev keys. It then adds this stage's score to TotalScore, saves it, and loads
    /// Upgrade with NextLevel one past the current scene.
    /// </summary>
    public void NextLevel()
    {
        buttonPress.Play();
        PlayerPrefs.SetInt("NextLevel", (PlayerPrefs.GetInt("CurrentLevel") + 1));
        // Example: CurrentLevel 5 gives NextLevel 6 and reads the first record of
        // data.getPoint(4). getExp uses the same lookup, so the XP shown in PopUp matches the XP
        // awarded.
        int exp = data.getPoint(PlayerPrefs.GetInt("CurrentLevel")-1)[0].point; 
        int prev = PlayerPrefs.GetInt("UpgradePoint");
        PlayerPrefs.SetInt("UpgradePoint", prev + exp);
        PlayerPrefs.SetInt("PrevWeaponLevel", PlayerPrefs.GetInt("CurrentWeaponLevel"));
        PlayerPrefs.SetInt("PrevStrengthLevel", PlayerPrefs.GetInt("CurrentStrengthLevel"));
        PlayerPrefs.SetInt("PrevCriticalLevel", PlayerPrefs.GetInt("CurrentCriticalLevel"));
        PlayerPrefs.SetInt("PrevStaminaRegenLevel", PlayerPrefs.GetInt("CurrentStaminaRegenLevel"));
        PlayerPrefs.SetInt("PrevTempleLevel", PlayerPrefs.GetInt("CurrentTempleLevel"));
        PlayerPrefs.SetInt("PrevPower1Level", PlayerPrefs.GetInt("CurrentPower1Level"));
        PlayerPrefs.SetInt("PrevPower2Level", PlayerPrefs.GetInt("CurrentPower2Level"));
        PlayerPrefs.SetInt("PrevUpgradePoint",PlayerPrefs.GetInt("UpgradePoint"));
        PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + getPoint()));
        data.SavePoint(PlayerPrefs.GetInt("TotalScore"));
        Debug.Log("TOTAL SCORE: " + PlayerPrefs.GetInt("TotalScore"));
        Application.LoadLevel("Upgrade");
        PlayerPrefs.SetInt("WinOrLose", 1);
    }

    public void Menu()
    {
        buttonPress.Play();
        Application.LoadLevel("Start");
    }
    

    /// <summary>
    /// The first kill, or a kill after the window has closed, opens a chain at count 1. Any kill
    /// while the window is open advances the chain.
    /// </summary>
    public void UpdateEnemyKilled()
    {
        enemyKilled++;
		
		if(!inTime)
		{
			StartTimer ();
            StartCounter();
		}
        else
        {
            UpdateCounter();
        }
    }

    public void SetEnemyInStage(int StageEnemy)
    {
        enemyInStage = StageEnemy;
    }

    public void UpdatePoint(int gain_point)
    { 
        point += gain_point;
    }
	
	/// <summary>
	/// Trace within one window: kill 2 adds 100 (double), kill 3 adds nothing, kill 4 adds 150
	/// (multi), kill 5 adds 400 (mega), and kill 6 and each later kill add 500 (ultra). Each bonus
	/// spawns an effect that is destroyed after 1.2 s, so effect needs four entries.
	/// </summary>
	private void UpdateCounter()
	{
        counter++;

        Debug.Log("Counter: " + counter);
	
		if(counter == 2)
		{
			GameObject e = Instantiate(effect[0],position,Quaternion.identity);
            point += 100;
            doublekillCount += 1;
			Destroy (e,1.2f);
			
		}
		if(counter == 4)
		{
			GameObject e = Instantiate(effect[1],position,Quaternion.identity);
			Destroy (e,1.2f);
            point += 150;
            multikillCount += 1;
		}
        if (counter == 5)
        {
			GameObject e = Instantiate(effect[2],position,Quaternion.identity);
			Destroy (e,1.2f);
            point += 400;
            megakillCount += 1;
        }
		if(counter >= 6)
		{
			GameObject e = Instantiate(effect[3],position,Quaternion.identity);
			Destroy (e,1.2f);
            ultrakillcount += 1;
            point += 500;
		}
	}

	public void StartCounter()
	{
		counter = 1;
	}

	public void StartTimer()
	{
		inTime = true;
		timer = 1.5f;
	}

    public void setPosition(Vector3 enemyPosition)
    {
        position = enemyPosition;
    }

    public bool EndStage()
    {
        if (enemyKilled == enemyInStage)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Returns a new array in the order double, multi, mega, ultra, matching the label indexes used
    /// in PopUp and GameOver.
    /// </summary>
    public int[] getKillBonus()
    {
        int[] kBonus = { doublekillCount, multikillCount, megakillCount, ultrakillcount };
        return kBonus;
    }
    public int getExp()
    {
        return data.getPoint(PlayerPrefs.GetInt("CurrentLevel") - 1)[0].point; 
    }

    /// <summary>
    /// Slides in the stage_clear panel, disables the pause button and copies kill counts, score and
    /// XP into its labels. playPopup limits the sound to one play.
    /// </summary>
    private void  PopUp()
    {
        GameObject.Find("stage_clear").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("pause_button").GetComponent<UIButton>().enabled = false;
        GameObject.Find("doublekill_label").GetComponent<UILabel>().text = string.Empty + getKillBonus()[0];
        GameObject.Find("multikill_label").GetComponent<UILabel>().text = string.Empty + getKillBonus()[1];
        GameObject.Find("megakill_label").GetComponent<UILabel>().text = string.Empty + getKillBonus()[2];
        GameObject.Find("ultrakill_label").GetComponent<UILabel>().text = string.Empty + getKillBonus()[3];
        GameObject.Find("score_label").GetComponent<UILabel>().text = string.Empty + getPoint();
        GameObject.Find("xp_label").GetComponent<UILabel>().text = string.Empty + getExp();
        if (!popup.isPlaying && playPopup==false)
        {
            popup.Play();
            playPopup = true;
        }
    }

    public void ShareFacebook()
    {
        Debug.Log("SHHHH");
    }

    public int getPoint()
    {
        return point;
    }
}
