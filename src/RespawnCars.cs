/*
 * Spawns enemy cars at this object's position at random intervals while the run is active. Each
 * spawn picks a random prefab, makes the clone a child of this spawner, and draws the next delay
 * from a range that shrinks as comboMoney rises.
 */
using UnityEngine;

public class RespawnCars : MonoBehaviour
{
    public GameObject[] cars;
    public float delayTimer = 0.5f;
    private int carNo;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        // The first spawn comes after a random delay of 0 to 2 seconds.
        timer = Random.Range(0f,2);
    }

    // Update is called once per frame
    void Update()
    {
        // The timer keeps counting down while merge is false, so a spawn that is due fires on the
        // first frame after movement resumes.
        timer -= Time.deltaTime;
        if(timer <= 0 &&GameManager.instance.merge == true){
            carNo = Random.Range(0,cars.Length);
            GameObject clone = Instantiate(cars[carNo],transform.position,cars[carNo].transform.rotation);
            clone.transform.parent = transform;
            // For example, a comboMoney of 12 falls in the up-to-15 band, so the next spawn comes
            // 2 to 6.5 s later; above 90 it comes 1 to 3 s later. The float Random.Range includes
            // both ends.
            if(GameManager.instance.comboMoney <= 2){
                timer = Random.Range(2f,8f);
            }else if(GameManager.instance.comboMoney <= 5){
                timer = Random.Range(2f,7f);
            }else if(GameManager.instance.comboMoney <= 15){
                timer = Random.Range(2f,6.5f);
            }else if(GameManager.instance.comboMoney <= 25){
                timer = Random.Range(2f,6f);
            }else if(GameManager.instance.comboMoney <= 30){
                timer = Random.Range(2f,5.8f);
            }else if(GameManager.instance.comboMoney <= 40){
                timer = Random.Range(2f,5.5f);
            }else if(GameManager.instance.comboMoney <= 50){
                timer = Random.Range(2f,5f);
            }else if(GameManager.instance.comboMoney <= 60){
                timer = Random.Range(1.5f,4.5f);
            }else if(GameManager.instance.comboMoney <= 70){
                timer = Random.Range(1.5f,4.2f);
            }else if(GameManager.instance.comboMoney <= 80){
                timer = Random.Range(1.5f,4f);
            }else if(GameManager.instance.comboMoney <= 90){
                timer = Random.Range(1f,3.5f);
            }else if(GameManager.instance.comboMoney > 90){
                timer = Random.Range(1f,3f);
            }
        }
    }
}
