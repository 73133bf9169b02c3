/*
 * Tracks life and score. Trigger contacts and other scripts change them through TakeDmg and
 * TakePoint, and Update redraws the health bar and score text every frame. At zero life the final
 * score is shown and a timer is armed, which Update checks before loading GameOver; a score of
 * 10000 loads the end scene at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class damageTake : MonoBehaviour {
    private int minPoint = 0;

    public const int maxLife = 150;
    public int currentLife = maxLife;
    public int point;

    public RectTransform healthBar;
    public Text pointBar;

    public GameObject holderPT;
    public Text textPT;
    /// <summary>
    /// MaxValue means no game over is pending, because Time.time never reaches it.
    /// </summary>
    private float timer = float.MaxValue;

    /// <summary>
    /// A negative amount heals. For example, 130 minus -50 gives 180, which is clamped to maxLife,
    /// 150.
    /// </summary>
    public void TakeDmg(int amount)
    {
        currentLife -= amount;
        if (currentLife >= maxLife)
        {
            currentLife = maxLife;
        }
        if (currentLife <= 0)
        {
            // GameOver loads 20 seconds after health first reaches zero.
            timer = System.Math.Min(timer, Time.time + 20f);
            holderPT.SetActive(true);
            textPT.text = point.ToString();
        }
        
    }
    public void TakePoint(int ajout)
    {
        point += ajout;

        // Clamped below at zero: 30 plus -50 gives 0.
        if (point <= minPoint)
        {
            point = minPoint;
        }
        if (point >= 10000)
        {
            SceneManager.LoadScene("scene de fin");
        }
    }

    void Start() {
        point = minPoint;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "PointBoost")
        {
            TakePoint(200);
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "LifeBoost")
        {
            TakeDmg(-50);
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Sboule")
        {
            TakeDmg(50);
            Destroy(other.gameObject);
        }
        if(other.gameObject.tag == "Meteor")
        {
            TakeDmg(25);
            Destroy(other.gameObject);
        }
        if(other.gameObject.tag == "Astronot")
        {
            TakePoint(100);
            Destroy(other.gameObject);
        }
    }
    void Update()
    {
        // Bar width equals current life, so full life is 150 units wide.
        healthBar.sizeDelta = new Vector2(currentLife, healthBar.sizeDelta.y);
        pointBar.text = point.ToString();
        if (Time.time >= timer)
        {
            SceneManager.LoadScene("GameOver");
        }
    }
}
