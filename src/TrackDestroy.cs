using UnityEngine;

public class TrackDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The trigger is on a child, so the whole parent track piece is removed when a "Car"-tagged
    /// object enters.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Car")
        {
            // Destroys the parent object, the track prefab.
            Destroy(transform.parent.gameObject);
        }
    }
}
