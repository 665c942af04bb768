/*
 * Holds the run state that other scripts read through the static instance: steering and pedal
 * flags, counters, money and score. Start loads the saved control mode, car choice and money, then
 * spawns the chosen car prefab. Update writes score and money to PlayerPrefs every frame, keeps
 * the best score and refreshes the money display. The brake and acceleration methods change their
 * flags only while merge is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public GameObject[] cars;
    public GameObject car;
    public GameObject arrow;
    private int selectedCar;
    /// <summary>
    /// Starts at 1 and grows by one with each ComboMoney pickup. It sets the value of the next
    /// pickup, and a higher value makes enemy cars faster and spawns more frequent.
    /// </summary>
    public int comboMoney = 1;
    public int money;

    /// <summary>
    /// Slot of the last spawned track section; DuplicateTrack raises it to place the next one.
    /// </summary>
    public int x = 1;
    public int noDuplicate;
    public int score;
    public int maxScore;
    /// <summary>
    /// Main run switch: while it is true, the car, enemy cars and spawners move. MergeCar toggles
    /// it and Resume sets it back to true.
    /// </summary>
    public bool merge = true;
    public bool brake;
    public bool acceleration;
    public bool accelereometer;
    public float speedMin = 3f;
    public float speedMax = 4f;
    public bool moveLeft;
    public bool moveRight;

    void Awake(){
        if(instance == null){
            instance = this;
        }
        else{
            Destroy(gameObject);
        }
        moveLeft = false;
        moveRight = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        maxScore = PlayerPrefs.GetInt("MaxScore");
        score = 0;
        selectedCar = PlayerPrefs.GetInt("Cars");
        Debug.Log("Is car:" + selectedCar);
        int carControl = PlayerPrefs.GetInt("acc");
        // A saved acc of 1 means touch with on-screen arrows and 2 means tilt; any other value
        // leaves the inspector settings unchanged.
        if(carControl == 1){
            accelereometer = false;
            arrow.SetActive(true);
        }
        else if( carControl == 2){
            accelereometer = true;
            arrow.SetActive(false);
        }
        // Saved ids 1 to 11 pick that index of cars, and any other value, including an unset 0,
        // uses cars[0]; cars needs 12 entries for every id to work.
        if(selectedCar == 1){
            car = cars[1];
        }
        else if(selectedCar == 2){
            car = cars[2];
        }

        else if(selectedCar == 3){
            car = cars[3];
        }
        else if(selectedCar == 4){
            car = cars[4];
        }
        else if(selectedCar == 5){
            car = cars[5];
        }
        else if(selectedCar == 6){
            car = cars[6];
        }
        else if(selectedCar == 7){
            car = cars[7];
        }
        else if(selectedCar == 8){
            car = cars[8];
        }
        else if(selectedCar == 9){
            car = cars[9];
        }
        else if(selectedCar == 10){
            car = cars[10];
        }
        else if(selectedCar == 11){
            car = cars[11];
        }
        else{
            car = cars[0];
        }
        money = PlayerPrefs.GetInt("Money");
        // The prefab is placed at its own stored position with no rotation; CarController.Start
        // then turns it to 180 degrees.
        Instantiate(car,new Vector3(car.transform.position.x,car.transform.position.y,car.transform.position.z),Quaternion.identity);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Saving every frame keeps the stored score and money current without a separate save
        // step.
        PlayerPrefs.SetInt("Score",score);
        PlayerPrefs.SetInt("Money",money);
        if(score > maxScore){
            maxScore = score;
            PlayerPrefs.SetInt("MaxScore",maxScore);
        }
        UIManager.instance.updateMoney();
    }
    public void MergeCar()
    {
        if (merge == true)
        {
            merge = false;
        }
        else
        {
            merge = true;
        }
    }
    public void Shop(){
        SceneManager.LoadScene("Shop");
    }

    public void Accelereometer()
    {
        if (accelereometer == true)
        {
            accelereometer = false;
        }
        else if(accelereometer == false)
        {
            accelereometer = true;
        }

    }
    public void BrakeTrue()
    {
        if (merge == true)
        {
            brake = true;
            CarController.instance.SoundBrake();
            CarController.instance.SoundBreakeDown();
        }
    }
    public void BrakeFalse()
    {
        if (merge == true)
        {
            brake = false;
            CarController.instance.SoundRelanti();
            CarController.instance.SoundBreakeUp();
        }
    }
    public void AccelerationTrue()
    {
        if (merge == true)
        {
            acceleration = true;
            CarController.instance.SoundAcceleration();
        }
    }
    public void AccelerationFalse()
    {
        if (merge == true)
        {
            acceleration = false;
            CarController.instance.SoundRelanti();
        }
    }

    public void MoveLeft()
    {
        moveLeft = true;
    }

    public void MoveRight()
    {
        moveRight = true;
    }

    /// <summary>
    /// Clears both steering flags and straightens the car. It is called on release, inside the tilt
    /// dead zone and on non-enemy collisions.
    /// </summary>
    public void SetVelocityZero()
    {
        moveLeft = false;
        moveRight = false;
        CarController.instance.transform.rotation = Quaternion.Euler(0, 0, 180);
    }

    /// <summary>
    /// Ends a pause: hides the pause panel and restores time and movement.
    /// </summary>
    public void Resume()
    {
        UIManager.instance.panelPause.SetActive(false);
        Time.timeScale = 1;
        merge = true;
    }
}
