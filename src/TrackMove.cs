using UnityEngine;

public class TrackMove : MonoBehaviour
{
    public static TrackMove instance;
    Vector2 position;
    Vector2 offset;
    public float speed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        position.y += -1f * speed * Time.deltaTime;
        transform.position = position;
    }
}
