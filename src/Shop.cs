/*
 * Runs a car shop screen that keeps the coin balance, ad count, owned cars and chosen car in
 * PlayerPrefs. Start loads those values, fills the price labels and hides every numbered select
 * button. Each frame, Update reloads the ad count, works out every car's buy and select buttons
 * from the balance, owned flags and ad count, and then calls SelectedCar to grey out the button of
 * the car stored under "Cars". Eight cars are bought with coins through BuyCarN, which saves the
 * new balance, the owned flag and the new choice at once. Cars 3, 7 and 11 unlock once the ad
 * count reaches their threshold, and exitShop or Play save the balance before loading another
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Shop : MonoBehaviour
{
    /// <summary>
    /// Set by Awake: the first Shop to wake is kept here, and any later copy destroys its own
    /// GameObject.
    /// </summary>
    public static Shop instance;

    /// <summary>
    /// Coin prices are compared with money only for cars 1, 2, 4, 5, 6, 8, 9 and 10.
    /// </summary>
    private int car1Price = 500;
    private int car2Price = 1000;
    /// <summary>
    /// An ad count, not coins: ValidButtonCar3 and TextCarPriceADS compare it with ads.
    /// </summary>
    private int car3Price = 10;
    private int car4Price = 1500;
    private int car5Price = 3000;
    private int car6Price = 5000;
    /// <summary>
    /// Ad threshold for car 7, used the same way as car3Price.
    /// </summary>
    private int car7Price = 25;
    private int car8Price = 10000;
    private int car9Price = 20000;
    private int car10Price = 30000;
    /// <summary>
    /// Ad threshold for car 11; TextCarPrice still writes it once as a plain number before
    /// TextCarPriceADS replaces that text.
    /// </summary>
    private int car11Price = 50;

    /// <summary>
    /// Loaded from "Money" in Start; each BuyCarN subtracts a price from it and saves it back right
    /// away.
    /// </summary>
    private int money = 0;
    /// <summary>
    /// Mirror of the "Cars" key, reread every frame by SelectedCar; 0 stands for the car behind
    /// selectCar, and 1 to 11 stand for the numbered cars.
    /// </summary>
    private int selected = 0;
    public Text moneyText;

    /// <summary>
    /// Loaded once in Start. For the coin cars, 1 makes ValidButtonCarN show the select button and
    /// 0 lets the buy button turn on. Any other stored value leaves the car neither buyable nor
    /// shown as owned. BuyCarN writes the key but not these fields, so they keep their Start values
    /// for the rest of the scene.
    /// </summary>
    private int isCar1Sold = 0;
    private int isCar2Sold = 0;
    private int isCar3Sold = 0;
    private int isCar4Sold = 0;
    private int isCar5Sold = 0;
    private int isCar6Sold = 0;
    private int isCar7Sold = 0;
    private int isCar8Sold = 0;
    private int isCar9Sold = 0;
    private int isCar10Sold = 0;
    private int isCar11Sold = 0;

    /// <summary>
    /// Price labels; TextCarPrice fills them in Start, and ActiveCarN hides a coin car's label once
    /// that car is owned.
    /// </summary>
    public Text car1TextPrice;
    public Text car2TextPrice;
    public Text car3TextPrice;
    public Text car4TextPrice;
    public Text car5TextPrice;
    public Text car6TextPrice;
    public Text car7TextPrice;
    public Text car8TextPrice;
    public Text car9TextPrice;
    public Text car10TextPrice;
    public Text car11TextPrice;

    public Button buyButtonCar1;
    public Button buyButtonCar2;
    public Button buyButtonCar3;
    public Button buyButtonCar4;
    public Button buyButtonCar5;
    public Button buyButtonCar6;
    public Button buyButtonCar7;
    public Button buyButtonCar8;
    public Button buyButtonCar9;
    public Button buyButtonCar10;
    public Button buyButtonCar11;

    /// <summary>
    /// selectCar picks car 0, and selectCar1 to selectCar11 pick the numbered cars. Their
    /// visibility comes from Start, ValidButtonCarN and ActiveCarN, and their interactable state
    /// from SelectedCar.
    /// </summary>
    public Button selectCar;
    public Button selectCar1;
    public Button selectCar2;
    public Button selectCar3;
    public Button selectCar4;
    public Button selectCar5;
    public Button selectCar6;
    public Button selectCar7;
    public Button selectCar8;
    public Button selectCar9;
    public Button selectCar10;
    public Button selectCar11;

    /// <summary>
    /// Read from "ADs" in Start and again every frame; this class only ever assigns it from
    /// PlayerPrefs.
    /// </summary>
    public int ads = 0;



    void Awake()
    {
        // The first Shop to wake claims instance; a later one finds it already set and removes
        // itself.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first launch starts with 0 coins, 0
        // ads and no cars owned, and "Cars" reads as 0.
        money = PlayerPrefs.GetInt("Money");
        ads = PlayerPrefs.GetInt("ADs");
        // Needs ads loaded on the line above, because TextCarPriceADS subtracts it from the ad
        // thresholds.
        TextCarPrice();

        // Only the coin-car flags are ever read again; the ad cars are judged by ads instead.
        isCar1Sold = PlayerPrefs.GetInt("Car1");
        isCar2Sold = PlayerPrefs.GetInt("Car2");
        isCar3Sold = PlayerPrefs.GetInt("Car3");
        isCar4Sold = PlayerPrefs.GetInt("Car4");
        isCar5Sold = PlayerPrefs.GetInt("Car5");
        isCar6Sold = PlayerPrefs.GetInt("Car6");
        isCar7Sold = PlayerPrefs.GetInt("Car7");
        isCar8Sold = PlayerPrefs.GetInt("Car8");
        isCar9Sold = PlayerPrefs.GetInt("Car9");
        isCar10Sold = PlayerPrefs.GetInt("Car10");
        isCar11Sold = PlayerPrefs.GetInt("Car11");

        // Car 1's select button starts disabled; SelectedCar sets all of them each frame.
        selectCar1.interactable = false;
        // This also hides again any ad-car select button that TextCarPrice turned on above. On the
        // first Update, ValidButtonCarN shows the buttons of owned coin cars again, and
        // ValidButtonCar3, 7 and 11 show those of unlocked ad cars.
        selectCar1.gameObject.SetActive(false);
        selectCar2.gameObject.SetActive(false);
        selectCar3.gameObject.SetActive(false);
        selectCar4.gameObject.SetActive(false);
        selectCar5.gameObject.SetActive(false);
        selectCar6.gameObject.SetActive(false);
        selectCar7.gameObject.SetActive(false);
        selectCar8.gameObject.SetActive(false);
        selectCar9.gameObject.SetActive(false);
        selectCar10.gameObject.SetActive(false);
        selectCar11.gameObject.SetActive(false);

        // SelectedCar overwrites this from "Cars" on the first Update, so the reset only matters
        // before then.
        selected = 0;
    }

    void Update()
    {
        // This shows the in-memory balance. Purchases save it to "Money" at once, and exitShop and
        // Play save it again.
        moneyText.text = money.ToString();
        // Reread every frame, so an ad count saved to "ADs" elsewhere shows up without reloading
        // the scene.
        ads = PlayerPrefs.GetInt("ADs");

        // Each call works out its car's buttons again from the current money and flags, so a
        // purchase or a new ad count shows on the next frame.
        ValidButtonCar1();
        ValidButtonCar2();
        ValidButtonCar3();
        ValidButtonCar4();
        ValidButtonCar5();
        ValidButtonCar6();
        ValidButtonCar7();
        ValidButtonCar8();
        ValidButtonCar9();
        ValidButtonCar10();
        ValidButtonCar11();


        // Runs last each frame and sets only the interactable flags of the select buttons, not
        // whether they are visible.
        SelectedCar();
    }

    /// <summary>
    /// Greys out the select button of the car stored under "Cars" and enables all the others, so
    /// the current choice cannot be picked again. For example, "Cars" = 4 leaves selectCar4
    /// disabled and selectCar plus the other ten buttons clickable. A stored value outside 0 to 11
    /// matches no branch, and every button keeps its state from the last frame.
    /// </summary>
    public void SelectedCar()
    {
        selected = PlayerPrefs.GetInt("Cars");

        // 0 is handled by this separate if; the else-if chain below starts at 1, so 0 matches only
        // here.
        if (selected == 0)
        {
            selectCar.interactable = false;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;
        }
        if (selected == 1)
        {
            selectCar.interactable = true;

            selectCar1.interactable = false;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;

        }
        else if (selected == 2)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = false;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;
        }
        else if (selected == 3)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = false;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;
        }
        else if (selected == 4)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = false;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;

        }
        else if (selected == 5)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = false;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;

        }
        else if (selected == 6)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = false;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;

        }
        else if (selected == 7)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = false;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;

        }
        else if (selected == 8)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = false;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = true;

        }
        else if (selected == 9)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = false;
            selectCar10.interactable = true;
            selectCar11.interactable = true;

        }
        else if (selected == 10)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = false;
            selectCar11.interactable = true;

        }
        else if (selected == 11)
        {
            selectCar.interactable = true;

            selectCar1.interactable = true;
            selectCar2.interactable = true;
            selectCar3.interactable = true;
            selectCar4.interactable = true;
            selectCar5.interactable = true;
            selectCar6.interactable = true;
            selectCar7.interactable = true;
            selectCar8.interactable = true;
            selectCar9.interactable = true;
            selectCar10.interactable = true;
            selectCar11.interactable = false;

        }
    }

    /// <summary>
    /// Turns the buy button on only when the balance covers car1Price and the car was unsold at
    /// load time; the price check for BuyCar1 happens here. For example, money 499 against price
    /// 500 leaves it disabled, and 500 enables it.
    /// </summary>
    public void ValidButtonCar1()
    {
        if (money >= car1Price && isCar1Sold == 0)
        {
            buyButtonCar1.interactable = true;
        }
        else
        {
            buyButtonCar1.interactable = false;
        }

        // Owned at load time, so the price and buy button are hidden and the select button shown
        // again every frame.
        if (isCar1Sold == 1)
        {
            ActiveCar1();
        }
    }

    /// <summary>
    /// Same rule as car 1 with car2Price; for example, money 1000 is exactly enough.
    /// </summary>
    public void ValidButtonCar2()
    {
        if (money >= car2Price && isCar2Sold == 0)
        {
            buyButtonCar2.interactable = true;
        }
        else
        {
            buyButtonCar2.interactable = false;
        }

        if (isCar2Sold == 1)
        {
            ActiveCar2();
        }
    }

    /// <summary>
    /// Car 3 is unlocked by ad count, not coins. At car3Price or more it becomes selectable. Below
    /// that, its button is clickable only while AD.videoOn is 1.
    /// </summary>
    public void ValidButtonCar3()
    {
        // Uses >=, so ads 10 against car3Price 10 already shows the select button, and ads 9 takes
        // the else branch.
        if (ads >= car3Price)
        {
            selectCar3.gameObject.SetActive(true);
            buyButtonCar3.gameObject.SetActive(false);
        }
        else
        {
            // Runs every frame while the car is locked, showing the buy button again and
            // refreshing the remaining-count labels of all three ad cars.
            buyButtonCar3.gameObject.SetActive(true);

            if (AD.videoOn == 1)
            {
                buyButtonCar3.interactable = true;
            }
            else
            {
                buyButtonCar3.interactable = false;
            }
            selectCar3.gameObject.SetActive(false);

            // TextCarPriceADS also handles cars 7 and 11, so their labels are refreshed from here
            // as well.
            TextCarPriceADS();
        }
    }

    /// <summary>
    /// Same rule as car 1 with car4Price; for example, money 1499 leaves the button disabled.
    /// </summary>
    public void ValidButtonCar4()
    {
        if (money >= car4Price && isCar4Sold == 0)
        {
            buyButtonCar4.interactable = true;
        }
        else
        {
            buyButtonCar4.interactable = false;
        }

        if (isCar4Sold == 1)
        {
            ActiveCar4();
        }
    }

    /// <summary>
    /// Same rule as car 1 with car5Price.
    /// </summary>
    public void ValidButtonCar5()
    {
        if (money >= car5Price && isCar5Sold == 0)
        {
            buyButtonCar5.interactable = true;
        }
        else
        {
            buyButtonCar5.interactable = false;
        }

        if (isCar5Sold == 1)
        {
            ActiveCar5();
        }
    }

    /// <summary>
    /// Same rule as car 1 with car6Price.
    /// </summary>
    public void ValidButtonCar6()
    {
        if (money >= car6Price && isCar6Sold == 0)
        {
            buyButtonCar6.interactable = true;
        }
        else
        {
            buyButtonCar6.interactable = false;
        }

        if (isCar6Sold == 1)
        {
            ActiveCar6();
        }
    }

    /// <summary>
    /// Same as car 3, but the unlock threshold is car7Price.
    /// </summary>
    public void ValidButtonCar7()
    {
        // For example, with ads 24 the buy button stays and TextCarPriceADS labels it "1x "; at 25
        // the select button replaces it.
        if (ads >= car7Price)
        {
            selectCar7.gameObject.SetActive(true);
            buyButtonCar7.gameObject.SetActive(false);
        }
        else
        {
            buyButtonCar7.gameObject.SetActive(true);
            
            if(AD.videoOn == 1)
            {
                buyButtonCar7.interactable = true;
            }
            else
            {
                buyButtonCar7.interactable = false;
            }
            selectCar7.gameObject.SetActive(false);
            TextCarPriceADS();
        }
    }

    /// <summary>
    /// Same rule as car 1 with car8Price.
    /// </summary>
    public void ValidButtonCar8()
    {
        if (money >= car8Price && isCar8Sold == 0)
        {
            buyButtonCar8.interactable = true;
        }
        else
        {
            buyButtonCar8.interactable = false;
        }

        if (isCar8Sold == 1)
        {
            ActiveCar8();
        }
    }

    /// <summary>
    /// Same rule as car 1 with car9Price.
    /// </summary>
    public void ValidButtonCar9()
    {
        if (money >= car9Price && isCar9Sold == 0)
        {
            buyButtonCar9.interactable = true;
        }
        else
        {
            buyButtonCar9.interactable = false;
        }

        if (isCar9Sold == 1)
        {
            ActiveCar9();
        }
    }

    /// <summary>
    /// Same rule as car 1 with car10Price; for example, money 29999 leaves it disabled.
    /// </summary>
    public void ValidButtonCar10()
    {
        if (money >= car10Price && isCar10Sold == 0)
        {
            buyButtonCar10.interactable = true;
        }
        else
        {
            buyButtonCar10.interactable = false;
        }

        if (isCar10Sold == 1)
        {
            ActiveCar10();
        }
    }

    /// <summary>
    /// Same as car 3, but the unlock threshold is car11Price.
    /// </summary>
    public void ValidButtonCar11()
    {
        // For example, with ads 30 the buy button stays visible and its label reads "20x ".
        if (ads >= car11Price)
        {
            selectCar11.gameObject.SetActive(true);
            buyButtonCar11.gameObject.SetActive(false);
        }
        else
        {
            buyButtonCar11.gameObject.SetActive(true);

            if (AD.videoOn == 1)
            {
                buyButtonCar11.interactable = true;
            }
            else
            {
                buyButtonCar11.interactable = false;
            }
            selectCar11.gameObject.SetActive(false);
            TextCarPriceADS();
        }
    }

    /// <summary>
    /// Subtracts the price, then saves the balance, the owned flag and the new choice, so car 1 is
    /// selected at once. For example, money 1200 becomes 700 under "Money", with "Car1" = 1 and
    /// "Cars" = 1. isCar1Sold stays 0 in memory, so the buy button stays hidden only because
    /// ActiveCar1 hid it here.
    /// </summary>
    public void BuyCar1()
    {
        money -= car1Price;
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt("Car1", 1);
        PlayerPrefs.SetInt("Cars", 1);
        ActiveCar1();
    }

    /// <summary>
    /// Same purchase steps as BuyCar1 for car 2, storing 2 under "Cars".
    /// </summary>
    public void BuyCar2()
    {
        money -= car2Price;
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt("Car2", 1);
        PlayerPrefs.SetInt("Cars", 2);
        ActiveCar2();
    }

    /// <summary>
    /// Same purchase steps for car 4; for example, money 2000 leaves 500.
    /// </summary>
    public void BuyCar4()
    {
        money -= car4Price;
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt("Car4", 1);
        PlayerPrefs.SetInt("Cars", 4);
        ActiveCar4();
    }

    /// <summary>
    /// Same purchase steps for car 5.
    /// </summary>
    public void BuyCar5()
    {
        money -= car5Price;
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt("Car5", 1);
        PlayerPrefs.SetInt("Cars", 5);
        ActiveCar5();
    }

    /// <summary>
    /// Same purchase steps for car 6.
    /// </summary>
    public void BuyCar6()
    {
        money -= car6Price;
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt("Car6", 1);
        PlayerPrefs.SetInt("Cars", 6);
        ActiveCar6();
    }

    /// <summary>
    /// Same purchase steps for car 8.
    /// </summary>
    public void BuyCar8()
    {
        money -= car8Price;
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt("Car8", 1);
        PlayerPrefs.SetInt("Cars", 8);
        ActiveCar8();
    }

    /// <summary>
    /// Same purchase steps for car 9.
    /// </summary>
    public void BuyCar9()
    {
        money -= car9Price;
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt("Car9", 1);
        PlayerPrefs.SetInt("Cars", 9);
        ActiveCar9();
    }

    /// <summary>
    /// Same purchase steps for car 10; for example, money 30000 leaves 0.
    /// </summary>
    public void BuyCar10()
    {
        money -= car10Price;
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt("Car10", 1);
        PlayerPrefs.SetInt("Cars", 10);
        ActiveCar10();
    }


    /// <summary>
    /// Saves the balance before leaving; SceneManager.LoadScene needs "Menu" to be in the build's
    /// scene list.
    /// </summary>
    public void exitShop()
    {
        PlayerPrefs.SetInt("Money", money);
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Same as exitShop but loads "Game"; that scene can read the chosen car from "Cars", which the
    /// shop has already saved.
    /// </summary>
    public void Play()
    {
        PlayerPrefs.SetInt("Money", money);
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// Writes the coin prices once, in Start; cars 3 and 7 get text only from TextCarPriceADS.
    /// While car 11 is still locked, TextCarPriceADS replaces the plain number written here with
    /// the remaining-ad form.
    /// </summary>
    private void TextCarPrice()
    {
        car1TextPrice.text = car1Price.ToString();
        car2TextPrice.text = car2Price.ToString();
        car4TextPrice.text = car4Price.ToString();
        car5TextPrice.text = car5Price.ToString();
        car6TextPrice.text = car6Price.ToString();
        car8TextPrice.text = car8Price.ToString();
        car9TextPrice.text = car9Price.ToString();
        car10TextPrice.text = car10Price.ToString();
        car11TextPrice.text = car11Price.ToString();

        TextCarPriceADS();
    }

    /// <summary>
    /// For each ad car it takes threshold minus ads; at 0 or below the buy button is hidden and the
    /// select button shown, and otherwise the label shows the remainder followed by "x ". For
    /// example, with ads 12, car 3 gives -2 and unlocks, car 7 shows "13x " and car 11 shows "38x
    /// ".
    /// </summary>
    private void TextCarPriceADS()
    {
        // Once unlocked the label is not touched again, so it keeps the last remaining count it
        // showed.
        if ((car3Price - ads) <= 0)
        {
            buyButtonCar3.gameObject.SetActive(false);
            selectCar3.gameObject.SetActive(true);
        }
        else
        {
            car3TextPrice.text = (car3Price - ads).ToString() + "x ";
        }

        if ((car7Price - ads) <= 0)
        {
            buyButtonCar7.gameObject.SetActive(false);
            selectCar7.gameObject.SetActive(true);
        }
        else
        {
            car7TextPrice.text = (car7Price - ads).ToString() + "x ";
        }

        if ((car11Price - ads) <= 0)
        {
            buyButtonCar11.gameObject.SetActive(false);
            selectCar11.gameObject.SetActive(true);
        }
        else
        {
            car11TextPrice.text = (car11Price - ads).ToString() + "x ";
        }
    }

    /// <summary>
    /// The select handlers only store a choice; SelectedCar reads it on the next frame and greys
    /// out the matching button. This one stores 0, the car behind selectCar.
    /// </summary>
    public void SelectCar()
    {
        PlayerPrefs.SetInt("Cars", 0);
    }

    /// <summary>
    /// Stores car 1 as the choice; the button is visible only once car 1 is owned.
    /// </summary>
    public void SelectCar1()
    {
        PlayerPrefs.SetInt("Cars", 1);
    }

    public void SelectCar2()
    {
        PlayerPrefs.SetInt("Cars", 2);
    }

    /// <summary>
    /// Car 3's button is shown only once ads reach car3Price.
    /// </summary>
    public void SelectCar3()
    {
        PlayerPrefs.SetInt("Cars", 3);
    }

    public void SelectCar4()
    {
        PlayerPrefs.SetInt("Cars", 4);
    }

    public void SelectCar5()
    {
        PlayerPrefs.SetInt("Cars", 5);
    }

    public void SelectCar6()
    {
        PlayerPrefs.SetInt("Cars", 6);
    }

    public void SelectCar7()
    {
        PlayerPrefs.SetInt("Cars", 7);
    }

    public void SelectCar8()
    {
        PlayerPrefs.SetInt("Cars", 8);
    }

    public void SelectCar9()
    {
        PlayerPrefs.SetInt("Cars", 9);
    }

    public void SelectCar10()
    {
        PlayerPrefs.SetInt("Cars", 10);
    }

    public void SelectCar11()
    {
        PlayerPrefs.SetInt("Cars", 11);
    }

    /// <summary>
    /// Shows the car-0 select button; unlike the numbered versions, it hides no price label or buy
    /// button.
    /// </summary>
    public void ActiveCar()
    {
        selectCar.gameObject.SetActive(true);
    }

    /// <summary>
    /// Swaps a coin car's price label and buy button for its select button. It is called by BuyCar1
    /// right after a purchase and every frame by ValidButtonCar1 when the car was owned at load
    /// time.
    /// </summary>
    public void ActiveCar1()
    {
        car1TextPrice.gameObject.SetActive(false);
        buyButtonCar1.gameObject.SetActive(false);
        selectCar1.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same swap for car 2.
    /// </summary>
    public void ActiveCar2()
    {
        car2TextPrice.gameObject.SetActive(false);
        buyButtonCar2.gameObject.SetActive(false);
        selectCar2.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same swap for car 4.
    /// </summary>
    public void ActiveCar4()
    {
        car4TextPrice.gameObject.SetActive(false);
        buyButtonCar4.gameObject.SetActive(false);
        selectCar4.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same swap for car 5.
    /// </summary>
    public void ActiveCar5()
    {
        car5TextPrice.gameObject.SetActive(false);
        buyButtonCar5.gameObject.SetActive(false);
        selectCar5.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same swap for car 6.
    /// </summary>
    public void ActiveCar6()
    {
        car6TextPrice.gameObject.SetActive(false);
        buyButtonCar6.gameObject.SetActive(false);
        selectCar6.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same swap for car 8.
    /// </summary>
    public void ActiveCar8()
    {
        car8TextPrice.gameObject.SetActive(false);
        buyButtonCar8.gameObject.SetActive(false);
        selectCar8.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same swap for car 9.
    /// </summary>
    public void ActiveCar9()
    {
        car9TextPrice.gameObject.SetActive(false);
        buyButtonCar9.gameObject.SetActive(false);
        selectCar9.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same swap for car 10.
    /// </summary>
    public void ActiveCar10()
    {
        car10TextPrice.gameObject.SetActive(false);
        buyButtonCar10.gameObject.SetActive(false);
        selectCar10.gameObject.SetActive(true);
    }
}
