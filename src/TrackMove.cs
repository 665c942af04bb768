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
        // Moves speed units per frame, so the scroll rate depends on frame rate.
        position.y += -1f * speed;
        transform.position = position;
    }
}
