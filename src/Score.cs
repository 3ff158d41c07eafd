/*
 * Awards points per hit, using a combo multiplier that grows with the running hit count, and
 * stores both the round score and the lifetime total in Preferences. MakeScore raises hits and
 * adds 1 to 4 points to both values. Update copies the stored values into the labels each frame
 * while the score panel is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public static Score instance;
    public GameObject scorePanel;
    public GameObject scoreCombo;

    public Text score;
    public Text totalScore;
    /// <summary>
    /// Only MakeScore changes this in this class, so the multiplier tier depends on every hit
    /// counted since the component started.
    /// </summary>
    public int hits; // globales

    Text combo;

    void MakeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Instance is assigned here rather than in Awake, so objects that read Score.instance before
    /// this Start runs get null. Only the first Score to start becomes the instance.
    /// </summary>
    void Start()
    {
        totalScore.text = Preferences.instance.GetInt(Preferences.instance.TOTAL_SCORE).ToString();
        combo = scoreCombo.GetComponent<Text>();
        MakeInstance();
    }

    void Update()
    {
        if (scorePanel.activeSelf == true) {
            score.text = Preferences.instance.GetInt(Preferences.instance.SCORE).ToString();
            totalScore.text = Preferences.instance.GetInt(Preferences.instance.TOTAL_SCORE).ToString();
        }
    }

    /// <summary>
    /// Tiers are checked after incrementing: hits 1–15 add 1, 16–60 add 2, 61–120 add 3, and above
    /// 120 add 4. For example, the 16th hit shows x2 and raises both SCORE and TOTAL_SCORE by 2.
    /// </summary>
    public void MakeScore()
    {
        hits += 1;
        if (hits <= 15)
        {
            scoreCombo.SetActive(false);
            Preferences.instance.SetInt(Preferences.instance.SCORE, Preferences.instance.GetInt(Preferences.instance.SCORE) + 1);
            Preferences.instance.SetInt(Preferences.instance.TOTAL_SCORE, Preferences.instance.GetInt(Preferences.instance.TOTAL_SCORE) + 1);
        }
        else if ((hits > 15) && (hits <= 60))
        {
            scoreCombo.SetActive(true);
            combo.text = "x2";
            Preferences.instance.SetInt(Preferences.instance.SCORE, Preferences.instance.GetInt(Preferences.instance.SCORE) + 2);
            Preferences.instance.SetInt(Preferences.instance.TOTAL_SCORE, Preferences.instance.GetInt(Preferences.instance.TOTAL_SCORE) + 2);
        }
        else if ((hits > 60) && (hits <= 120))
        {
            // The x3 and x4 branches do not activate scoreCombo, so the label is only visible if
            // the x2 tier showed it and nothing has hidden it since.
            combo.text = "x3";
            Preferences.instance.SetInt(Preferences.instance.SCORE, Preferences.instance.GetInt(Preferences.instance.SCORE) + 3);
            Preferences.instance.SetInt(Preferences.instance.TOTAL_SCORE, Preferences.instance.GetInt(Preferences.instance.TOTAL_SCORE) + 3);
        }
        else if (hits > 120)
        {
            combo.text = "x4";
            Preferences.instance.SetInt(Preferences.instance.SCORE, Preferences.instance.GetInt(Preferences.instance.SCORE) + 4);
            Preferences.instance.SetInt(Preferences.instance.TOTAL_SCORE, Preferences.instance.GetInt(Preferences.instance.TOTAL_SCORE) + 4);
        }

    }

    /// <summary>
    /// Only hides the combo label. Hits is not reset, so the current multiplier tier carries on.
    /// </summary>
    public void ScoreComboMissed()
    {
        scoreCombo.SetActive(false);
    }
}
