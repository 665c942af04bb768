/*
 * When the car enters after passing at least two DuplicateTrack triggers, adds comboMoney to money
 * (for example 3), then raises comboMoney and score by one.
 */
using UnityEngine;

public class ComboMoney : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Car"){
            if(GameManager.instance.noDuplicate >= 2){
                GameManager.instance.money += GameManager.instance.comboMoney;
                GameManager.instance.comboMoney++;
                GameManager.instance.score++;
            }
            UIManager.instance.UpdateAddMoneyText();
        }
    }
}
