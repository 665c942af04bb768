/*
 * Singleton camera that follows the player car: each frame it keeps the x it had at Start and sits
 * ten units behind the car in z and three units above it in y.
 */
using UnityEngine;

public class CameraPosition : MonoBehaviour
{
    public static CameraPosition instance;
    private Vector3 position;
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
        position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        position.z = CarController.instance.transform.position.z - 10;
        position.y = CarController.instance.transform.position.y + 3;
        transform.position = position;
    }
}
