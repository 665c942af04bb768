/*
 * Runs the main menu and options screens and stores settings in PlayerPrefs. The control mode is
 * kept under "acc" (1 touch, 2 tilt, 0 not yet chosen), and Play1 asks for it before loading the
 * Game scene if none is set. The volume toggle stores 0 for sound on and 1 for muted, which
 * CarController reads when it starts. Reset deletes every stored preference and returns the
 * displayed state to its defaults.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;


public class MenuScript : MonoBehaviour
{
    public static MenuScript instance;
    public GameObject panelM;
    public GameObject panelO;
    public GameObject panelReset;
    public GameObject menuM;
    public GameObject menuO;
    public GameObject volumeOn;
    public GameObject volumeOff;
    public int volume;
    public Text record;
    private int carControl;
    private int maxScore;
    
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
    void Start()
    {
        maxScore = PlayerPrefs.GetInt("MaxScore");
        volume = PlayerPrefs.GetInt("Volume");
        // Start touches the menu panels only when both are assigned.
        if (menuM != null && menuO != null)
        {
            menuM.SetActive(true);
            menuO.SetActive(false);
            if(volume == 0){
                volumeOn.SetActive(true);
                volumeOff.SetActive(false);
            }else{
                volumeOff.SetActive(true);
                volumeOn.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (record != null)
        {
            // maxScore is read only in Start, so while the menu is open the shown record changes
            // only through Reset.
            record.text = "Record: " + maxScore.ToString();
        }
    }
    public void Play1()
    {
        carControl = PlayerPrefs.GetInt("acc");
        Debug.Log(carControl);
        if (carControl == 0)
        {
            panelM.SetActive(true);
        }
        else
        {
            SceneManager.LoadScene("Game");
        }
    }
    public void TouchDrive(){
        PlayerPrefs.SetInt("acc",1);
        SceneManager.LoadScene("Game");
    }
    public void TiltDevide(){
        PlayerPrefs.SetInt("acc",2);
        SceneManager.LoadScene("Game");
    }
    public void ShopOpen(){
        SceneManager.LoadScene("Shop");
    }

    public void OpenReset(){
        panelReset.SetActive(true);
    }
    public void NoReset(){
        panelReset.SetActive(false);
    }
    public void Reset(){
        AD.ads = 0;
        // DeleteAll removes every key, including the best score, money, car choice, control mode,
        // ad count and volume. AD.ads is zeroed as well because it holds the ad count in memory.
        PlayerPrefs.DeleteAll();
        maxScore = 0;
        volume = 0;
        volumeOn.SetActive(true);
        volumeOff.SetActive(false);
        panelReset.SetActive(false);
    }
    public void Menu()
    {
        SceneManager.LoadScene("Menu");
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void CarControll()
    {
        panelO.SetActive(true);
    }
    public void Options()
    {
        menuM.SetActive(false);
        menuO.SetActive(true);
    }
    public void BackMenu(){
        menuM.SetActive(true);
        menuO.SetActive(false);
    }
    public void CarConTouch()
    {
        PlayerPrefs.SetInt("acc",1);
        panelO.SetActive(false);
    }
    public void CarConTilt()
    {

        PlayerPrefs.SetInt("acc",2);
        panelO.SetActive(false);
    }
    public void Volume(){
        // Any value other than 0 or 1 leaves the toggle unchanged.
        if(volume == 0){
            volume = 1;
            PlayerPrefs.SetInt("Volume",volume);
            volumeOn.SetActive(false);
            volumeOff.SetActive(true);
        }else if(volume == 1){
            volume = 0;
            PlayerPrefs.SetInt("Volume",volume);
            volumeOn.SetActive(true);
            volumeOff.SetActive(false);
        }
    }
}
