using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;
    public GameObject panelOver;
    public GameObject panelPause;
    public Text moneyText;
    public Text addMoneyText;
    /// <summary>
    /// True while the run can still end; the revive sets it back to true.
    /// </summary>
    public bool gameOver = true;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Ends the run once: shows the game-over panel, stops the run and the car's sounds.
    /// </summary>
    public void GameOverActivate()
    {
        if (gameOver)
        {
            gameOver = false;
            panelOver.SetActive(true);
            GameManager.instance.merge = false;
            CarController.instance.SoundStop();
        }
    }

    public void updateMoney()
    {
        moneyText.text = GameManager.instance.money.ToString();
    }

    /// <summary>
    /// Shows the coins the next section pays.
    /// </summary>
    public void UpdateAddMoneyText()
    {
        addMoneyText.text = "+" + GameManager.instance.comboMoney.ToString();
    }
}
