using UnityEngine;

public class EnemyCarLeft : MonoBehaviour
{
    public float speed = 1f;
    private Vector2 position;
    // Start is called before the first frame update
    void Start()
    {
        // Traffic speeds up with the combo; at a combo of 20 it crosses at 6.5 units per second.
        speed = 4.5f + GameManager.instance.comboMoney/10f;
        position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.merge == true)
        {
            position.x += speed * Time.deltaTime;
            transform.position = position;
        }
    }
}
