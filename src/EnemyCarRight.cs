using UnityEngine;

public class EnemyCarRight : MonoBehaviour
{
    public static EnemyCarRight instance;
    public float speed = 1f;
    private Vector2 position;
    // Start is called before the first frame update
    void Start()
    {
        // Same speed formula as the left-hand cars; both freeze while the game is paused.
        speed = 4.5f + GameManager.instance.comboMoney/10f;
        position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.merge == true)
        {
            position.x -= speed * Time.deltaTime;
            transform.position = position;
        }
    }
}
