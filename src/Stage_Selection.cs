using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Stage_Selection : MonoBehaviour
{
    private int coinCount;
    public GameObject LockedPanel;
    public Text coins;
    public GameObject select_Btn;
    public GameObject Selector;
    private Stage_Data Data;
    // Start is called before the first frame update
    void Start()
    {
        coinCount = PlayerPrefs.GetInt("CoinPref");
        coins.text = coinCount.ToString();
    }
    public void city()
    {
        PlayerPrefs.SetInt("Village", 0);
        // Must be called from a UI button click, so that the selected object is the pressed button
        // the selector moves onto.
        Selector.transform.position = EventSystem.current.currentSelectedGameObject.transform.position;
        Selector.SetActive(true);
        select_Btn.GetComponent<Button>().interactable = true;
    }

    public void village()
    {
        PlayerPrefs.SetInt("Village", 1);
        Selector.transform.position = EventSystem.current.currentSelectedGameObject.transform.position;
        Selector.SetActive(true);

        // Village stays locked until key "10" is 1; until then selecting is disabled and the
        // locked panel opens.
        if(PlayerPrefs.GetInt("10") == 1)
        {
            select_Btn.GetComponent<Button>().interactable = true;
        }
        else
        {
            select_Btn.GetComponent<Button>().interactable = false;
            LockedPanel.SetActive(true);
        }

    }

    public void Unlock()
    {
        if(coinCount <= 5000)
        {
            // Do nothing
        }
        // At 5000 or more coins, key "10" is set, the key that the stage lock reads, so exactly
        // 5000 is enough; coinCount is read only once in Start.
        if(coinCount >= 5000)
        {
            PlayerPrefs.SetInt("10", 1);
        }
    }

    public void Select_Button()
    {
        Application.LoadLevel("Level_Selection");
    }
    public void Close()
    {
        LockedPanel.SetActive(false);
    }

    public void Back()
    {
        SceneManager.LoadScene("Character_Selection");
    }
}
