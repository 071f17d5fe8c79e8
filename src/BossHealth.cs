/*
 * Plays a boss intro once Boss has been assigned: each frame a fake health slider fills by amount,
 * and every frame of that fill reruns BossEntry. BossEntry swaps the backgrounds, shows the boss
 * health and images, hides the enemy health, and schedules BossUIClose to hide the intro images
 * 3.5 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BossHealth : MonoBehaviour
{
    public GameObject Boss;
    public GameObject bossHealth;
    public GameObject EnemyHealth;
    public GameObject PulseImage;
    public GameObject BossImage;
    public GameObject FakeHealthBar;
    public GameObject firstBg;
    public GameObject secondBg;

    bool BossIsActive;
    public Slider FakeHealth;
    public float amount = 0.005f;
    // Start is called before the first frame update
    void Start()
    {
        FakeHealth.value = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // BossScript's Start assigns Boss, and until then Update does nothing.
        if (Boss != null)
        {

            FakeHealthBar.SetActive(true);
           

            if (FakeHealth.value != 1)
            {
                // With amount at 0.005 and the value starting at 0 from Start, the bar needs about
                // 200 frames to reach 1.
                FakeHealth.value += amount;
                BossEntry();
            }

            if (FakeHealth.value == 1)
            {
                FakeHealthBar.SetActive(false);
            }
        }
    }
    void BossEntry()
    {
        BossIsActive = false;
        firstBg.SetActive(false);
        secondBg.SetActive(true);
        bossHealth.SetActive(true);
        FakeHealth.enabled = false;
        EnemyHealth.SetActive(false);
        PulseImage.SetActive(true);
        BossImage.SetActive(true);
        // Invoke looks up the method by name, so renaming BossUIClose needs this string changed
        // too.
        Invoke("BossUIClose", 3.5f);
    }
    void BossUIClose()
    {
        PulseImage.GetComponent<Image>().enabled = false;
        BossImage.SetActive(false);
    }

}
